/*
 * Converts between strings and UTF-8 bytes, which the pack format uses for entry paths, and
 * reverses a string by UTF-16 code unit, passing null through.
 */
using System;
using System.Text;

public class BaseStringUtil
{
    public static string ByteToString(byte[] byteArr)
    {
        return Encoding.UTF8.GetString(byteArr);
    }
    public static byte[] StringToByte(string text)
    {
        return Encoding.UTF8.GetBytes(text);
    }


    public static string Reverse(string text)
    {
        if (text == null)
        {
            return null;
        }
        char[] strArr = text.ToCharArray();
        System.Array.Reverse(strArr);
        return new string(strArr);
    }
}
