/*
 * Routes Encode and Decode through a DES instance's Encrypt and Decrypt, built once per object
 * from the constant key and vector strings below.
 */
using UnityEngine;

public class PlistDesReadWriter : PlistBaseReadWriter {
    private Common.Security.DES m_des = new Common.Security.DES( m_desKey , m_desVector );

    private const string m_desKey = "<DESKEY>";
    private const string m_desVector = "<DES_IV>";

    public override string Encode( string value ) {
        return m_des.Encrypt(value);
    }
    public override string Decode( string value ) {
        return m_des.Decrypt(value);
    }
}
