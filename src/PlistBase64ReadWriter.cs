/*
 * Stores preferences as Base64 text of their UTF-8 bytes; Decode throws on input that is not valid
 * Base64.
 */
using UnityEngine;
using System.Text;

public class PlistBase64ReadWriter : PlistBaseReadWriter
{
    public override string Encode( string value )
    {
        return System.Convert.ToBase64String( UTF8Encoding.UTF8.GetBytes( value ) );
    }
    public override string Decode( string value )
    {
        return System.Text.Encoding.UTF8.GetString( System.Convert.FromBase64String( value ) );
    }
}
