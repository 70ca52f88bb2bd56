/*
 * Turns text into Base64 cipher text and back with one key and IV, kept as UTF-8 bytes from the
 * constructor; each call builds a fresh DES object, so calls share no cipher state.
 */
using System;
using System.Text;

namespace Common.Security
{
    /// <summary>
    /// DES (CBC, PKCS7) over UTF-8 text; the cipher text is Base64.
    /// </summary>
    public class DES
    {
        private byte[] m_key;
        private byte[] m_iv;

        public DES(string key, string iv)
        {
            // Both strings must encode to exactly 8 UTF-8 bytes, or CreateEncryptor and
            // CreateDecryptor throw when a call is made.
            m_key = Encoding.UTF8.GetBytes(key);
            m_iv = Encoding.UTF8.GetBytes(iv);
        }

        public string Encrypt(string text)
        {
            using (System.Security.Cryptography.DES des = System.Security.Cryptography.DES.Create())
            {
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(des.CreateEncryptor(m_key, m_iv).TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        public string Decrypt(string text)
        {
            using (System.Security.Cryptography.DES des = System.Security.Cryptography.DES.Create())
            {
                // Input that is not valid Base64 throws FormatException here, before any
                // decryption.
                byte[] bytes = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(des.CreateDecryptor(m_key, m_iv).TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }
    }
}
