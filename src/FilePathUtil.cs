/*
 * Converts between project asset paths, resource-relative paths and asset-bundle file paths in
 * both directions. The forward direction strips the resource prefix and extension. It collects
 * directory segments from the bundle root below BundleSystemDefine.bundleRootPath and from the
 * resource sub-path, then prefixes the bundle file name with those segments joined by underscores.
 * The reverse direction strips these prefixes again to recover the resource path.
 */
using UnityEngine;
using System.Collections.Generic;

public class FilePathUtil
{
    /// <summary>
    /// Empty pieces are dropped, so leading, trailing or doubled slashes add no segments.
    /// </summary>
    static void SplitAdd( ref List<string> dirList , string srcString , char splitChar )
    {
        if( string.IsNullOrEmpty( srcString ) == false ) {
            string[] vString = srcString.Split( splitChar );
            for( int index = 0; index < vString.Length; index++ ) {
                if( string.IsNullOrEmpty( vString[ index ] ) == false ) {
                    dirList.Add( vString[ index ] );
                }
            }
        }
    }
    /// <summary>
    /// Each segment gets a trailing separator: [ui, icons] gives "ui/icons/" here and "ui_icons_"
    /// from GetDirTag, and an empty list gives an empty string.
    /// </summary>
    static string GetDirPath( List<string> dirList )
    {
        string strDir = string.Empty;
        for( int index = 0; index < dirList.Count; index++ ) {
            strDir += ( dirList[ index ] + "/" );
        }
        return strDir;
    }
    static string GetDirTag( List<string> dirList )
    {
        string strTag = string.Empty;
        for( int index = 0; index < dirList.Count; index++ ) {
            strTag += ( dirList[ index ] + "_" );
        }
        return strTag;
    }

    public static string AssetPath2BundlePath( string bundleRoot , string ResourceRoot , string assetPath )
    {
        string resourcePath = assetPath.Replace( ResourceDefine.resourcePath , string.Empty );
        resourcePath = BaseFileSystemUtil.RemoveExtension( resourcePath );
        return ResourcePath2BundlePath( bundleRoot , ResourceRoot , resourcePath );
    }
    public static string ResourcePath2BundlePath( string bundleRoot , string ResourceRoot , string path )
    {
        if( string.IsNullOrEmpty( path ) == true ) {
            return path;
        }

        // Backslashes are normalized first so that Windows-style paths split on '/' like the
        // others.
        path = path.Replace( "\\" , "/" );
        List<string> dirList = new List<string>();
        string rootDir = bundleRoot.Replace( BundleSystemDefine.bundleRootPath , string.Empty );
        SplitAdd( ref dirList , rootDir , '/' );

        string subPath = string.Empty;
        // string.Replace throws when ResourceRoot is null or empty; that case is logged and
        // returns an empty path.
        try {
            subPath = path.Replace( ResourceRoot , string.Empty );
        }
        catch {
            Debug.LogWarning( "path = " + path + ", ResourceRoot = " + ResourceRoot + ", subPath = " + subPath );
            return string.Empty;
        }
        string strFileName = subPath;
        int nLast = subPath.LastIndexOf( "/" );
        string strPath = string.Empty;
        // If subPath contains no slash, the whole of it is the file name and no further segments
        // are added.
        if( ( nLast >= 0 ) && ( nLast < subPath.Length ) ) {
            strFileName = subPath.Substring( nLast + 1 , subPath.Length - ( nLast + 1 ) );
            strPath = subPath.Substring( 0 , nLast );
        }
        SplitAdd( ref dirList , strPath , '/' );

        string strDirPath = GetDirPath( dirList );
        string strDirTag = GetDirTag( dirList );

        // Example: bundleRoot = bundleRootPath + "ui", ResourceRoot "Res/" and path "Res/icons/a"
        // give bundleRootPath + "ui/icons/ui_icons_a" + BundleExt.
        return BundleSystemDefine.bundleRootPath + strDirPath + strDirTag + strFileName + BundleSystemDefine.BundleExt;
    }
    public static string BundlePath2AssetPath( string bundleRoot , string ResourceRoot , string bundlePath , string extension )
    {
        string strResource = BundlePath2ResourcePath( bundleRoot , ResourceRoot , bundlePath );
        return ResourceDefine.resourcePath + strResource + extension;
    }
    /// <summary>
    /// Reverses the example above. subPath "/icons/ui_icons_a" plus the extension yields strPath
    /// "/icons" (the empty leading segment is dropped). The root tag "ui_" and the sub tag "icons_"
    /// are stripped, leaving "Res/icons/a".
    /// </summary>
    public static string BundlePath2ResourcePath( string bundleRoot , string ResourceRoot , string bundlePath )
    {
        List<string> dirList = new List<string>();
        string rootDir = bundleRoot.Replace( BundleSystemDefine.bundleRootPath , string.Empty );
        SplitAdd( ref dirList , rootDir , '/' );

        string subPath = bundlePath.Replace( bundleRoot , string.Empty );
        string fileName = subPath;

        int nLast = subPath.LastIndexOf( "/" );
        string strPath = string.Empty;
        if( ( nLast >= 0 ) && ( nLast < subPath.Length ) ) {
            fileName = subPath.Substring( nLast + 1 , subPath.Length - ( nLast + 1 ) );
            strPath = subPath.Substring( 0 , nLast );
        }

        string strDirTag = GetDirTag( dirList );
        // Ordinal prefix check, so the root tag is removed only when the file name begins with it
        // exactly.
        if( string.IsNullOrEmpty( strDirTag ) == false && fileName.StartsWith( strDirTag , System.StringComparison.Ordinal ) ) {
            fileName = fileName.Substring( strDirTag.Length );
        }

        fileName = BaseFileSystemUtil.RemoveExtension( fileName );

        dirList.Clear();
        SplitAdd( ref dirList , strPath , '/' );

        string strDirPath = GetDirPath( dirList );
        strDirTag = GetDirTag( dirList );
        if( string.IsNullOrEmpty( strDirTag ) == false && fileName.StartsWith( strDirTag , System.StringComparison.Ordinal ) ) {
            fileName = fileName.Substring( strDirTag.Length );
        }

        string fullPath = ResourceRoot;
        // Sub-directories are added back only when there are any, so a bundle directly under the
        // root maps to ResourceRoot plus the bare name.
        if( string.IsNullOrEmpty( strDirTag ) == false ) {
            fullPath += strDirPath;
        }

        fullPath += fileName;

        return fullPath;
    }
}
