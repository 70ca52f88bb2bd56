/*
 * Stores typed values in PlayerPrefs as strings, passing each one through Encode on write and
 * Decode on read; subclasses override the two hooks to transform stored text.
 */
using UnityEngine;


public class PlistBaseReadWriter {
    public virtual string Encode( string value ) {
        return value;
    }
    public virtual string Decode( string value ) {
        return value;
    }

    public void SetString(string szKey , string szString)
    {
        PlayerPrefs.SetString(szKey , Encode(szString));
    }
    public string GetString(string szKey , string szDefault = "")
    {
        string szOriginal = PlayerPrefs.GetString(szKey , szDefault);
        // The default is returned without decoding, and so is a stored value whose encoded text
        // equals the default string.
        if( szOriginal == szDefault ) {
            return szOriginal;
        }
        return Decode(szOriginal);
    }
    public void SetInt(string szKey , int nValue)
    {
         SetString(szKey , nValue.ToString());
    }
    public int GetInt(string szKey , int nDefault = 0)
    {
        // int.Parse throws if the decoded text is not an integer; a missing key parses the
        // default's own text.
        return int.Parse(GetString(szKey , nDefault.ToString()));
    }
    public void SetFloat(string szKey , float fValue)
    {
        // ToString and float.Parse both use the current culture, so a value written under one
        // decimal separator may not parse under another.
        SetString(szKey , fValue.ToString());
    }
    public float GetFloat(string szKey , float fDefault = 0.0f)
    {
        return float.Parse(GetString(szKey , fDefault.ToString()));
    }
    public void SetBoolean(string szKey , bool bValue)
    {
        SetString( szKey , bValue.ToString() );
    }
    public bool GetBoolean(string szKey , bool bDefault = false)
    {
        return bool.Parse(GetString(szKey , bDefault.ToString()));
    }
}
