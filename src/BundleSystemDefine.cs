/*
 * Builds the absolute folder paths for downloaded asset bundles under
 * Application.persistentDataPath, plus bundle names and a reversible file-name encoding. Each
 * *_Root getter joins bundleRootPath with the matching relative *_Path, so roots are recomputed on
 * every read and follow SystemDefine.PLATFORM_FOLDER. The relative paths end in "/" so they can be
 * concatenated without adding separators.
 */
using System;

public class BundleSystemDefine
{
    public static string bundleRootPath
    {
        get
        {
            // Example: with PLATFORM_FOLDER returning "android", this yields persistentDataPath +
            // "/android/", and actorRoot becomes persistentDataPath + "/android/Actor/".
            return (BundleSystemDefine.rootPath + SystemDefine.PLATFORM_FOLDER + "/");
        }
    }

    public static string bundleLoadPath
    {
        get
        {
            // Bundles are read from the same folder they are stored in.
            return BundleSystemDefine.bundleRootPath;
        }
    }

    public static string actorRoot
    {
        get
        {
            return (BundleSystemDefine.bundleRootPath + BundleSystemDefine.actorPath);
        }
    }

    public static string charRoot
    {
        get
        {
            return (BundleSystemDefine.bundleRootPath + BundleSystemDefine.charPath);
        }
    }

    public static string backGroundRoot
    {
        get
        {
            return (BundleSystemDefine.bundleRootPath + BundleSystemDefine.backGroundPath);
        }
    }

    public static string UI_Resource_Root
    {
        get
        {
            return (BundleSystemDefine.bundleRootPath + BundleSystemDefine.UI_Resource_Path);
        }
    }

    public static string Atlas_Resource_Root
    {
        get
        {
            return (BundleSystemDefine.bundleRootPath + BundleSystemDefine.Atlas_Resource_Path);
        }
    }

    public static string Table_Resource_Root
    {
        get
        {
            return (BundleSystemDefine.bundleRootPath + BundleSystemDefine.Table_Resource_Path);
        }
    }

    public static string Sound_Resource_Root
    {
        get
        {
            return (BundleSystemDefine.bundleRootPath + BundleSystemDefine.Sound_Resource_Path);
        }
    }

    public static string BGM_Resource_Root
    {
        get
        {
            // The sound sub-roots nest under Sound_Resource_Root, so BGM_Resource_Root ends in
            // "/android/Sound/BGM/".
            return (BundleSystemDefine.Sound_Resource_Root + "BGM/");
        }
    }

    public static string SE_Resource_Root
    {
        get
        {
            return (BundleSystemDefine.Sound_Resource_Root + "SE/");
        }
    }

    public static string Voice_Resource_Root
    {
        get
        {
            return (BundleSystemDefine.Sound_Resource_Root + "voice/");
        }
    }

    public static string UI_Snd_Resource_Root
    {
        get
        {
            return (BundleSystemDefine.Sound_Resource_Root + "UI/");
        }
    }

    public static string UI_CommonSound_Resource_BundleName
    {
        get
        {
            // Unlike the neighbouring properties, this is relative with no root prefix and
            // evaluates to "Sound/UI_Common".
            return (BundleSystemDefine.Sound_Resource_Path + "UI_Common");
        }
    }

    public static string FX_Resource_Root
    {
        get
        {
            return (BundleSystemDefine.bundleRootPath + BundleSystemDefine.FX_Resource_Path);
        }
    }

    public static string GetUIBundleFilePath(string filePath)
    {
        // Flattens a resource path into a bundle name: "UI/" becomes "UI_", the
        // "Assets/Resources/Data/Texture/Icon/" prefix is removed before
        // BaseFileSystemUtil.GetDirectory takes the folder part, and "_" plus the extension-less
        // name of the full path is appended. A path without that prefix passes its whole text to
        // GetDirectory.
        return (BundleSystemDefine.UI_Resource_Path.Replace("/", "_") + BaseFileSystemUtil.GetDirectory(filePath.Replace(ResourceDefine.resourcePath + ResourceDefine.iconResourcePath, string.Empty)) + "_" + BaseFileSystemUtil.GetFileNameNoExtension(filePath));
    }

    public static string GetEncFileName(string value)
    {
        // Reverses the characters, encodes them as UTF-8 and Base64-encodes the bytes; for example
        // "ab" becomes "ba", bytes 0x62 0x61, then "YmE=".
        return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(BaseStringUtil.Reverse(value)));
    }

    public static string GetDecFileName(string value)
    {
        // Undoes GetEncFileName in reverse order: Base64-decode, read as UTF-8, then reverse, so
        // "YmE=" returns "ab". Convert.FromBase64String throws FormatException on input that is
        // not valid Base64.
        return BaseStringUtil.Reverse(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(value)));
    }

    public static string rootPath
    {
        get
        {
            return (UnityEngine.Application.persistentDataPath + "/");
        }
    }

    public static string actorPath
    {
        get
        {
            return "Actor/";
        }
    }

    public static string charPath
    {
        get
        {
            return "Char/";
        }
    }

    public static string backGroundPath
    {
        get
        {
            return "BG/";
        }
    }

    public static string UI_Resource_Path
    {
        get
        {
            return "UI/";
        }
    }

    public static string Atlas_Resource_Path
    {
        get
        {
            return "Atlas/";
        }
    }

    public static string Table_Resource_Path
    {
        get
        {
            return "Table/";
        }
    }

    public static string Sound_Resource_Path
    {
        get
        {
            return "Sound/";
        }
    }

    public static string BGM_Resource_Path
    {
        get
        {
            return (BundleSystemDefine.Sound_Resource_Path + "BGM/");
        }
    }

    public static string SE_Resource_Path
    {
        get
        {
            return (BundleSystemDefine.Sound_Resource_Path + "SE/");
        }
    }

    public static string Voice_Resource_Path
    {
        get
        {
            return (BundleSystemDefine.Sound_Resource_Path + "voice/");
        }
    }

    public static string UI_Snd_Resource_Path
    {
        get
        {
            return (BundleSystemDefine.Sound_Resource_Path + "UI/");
        }
    }

    public static string FX_Resource_Path
    {
        get
        {
            return "FX/";
        }
    }

    // Fields
    public static string BundleExt = ".unity3d";
    /// <summary>
    /// These bundle-name values are public static fields rather than properties, so they can be
    /// reassigned at run time.
    /// </summary>
    public static string TableBundleName = "tbl";
    public static string LanguageTBLFolderName = "lang/";
    public static string SeBundleName = "SE";
    public static string UiBundleName = "UI_";
}
