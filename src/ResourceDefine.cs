/*
 * Holds relative folder and file paths for project resources, grouped by asset kind. The fixed
 * segments are public static fields that can be reassigned, and the getters join them on every
 * read, so a changed field shows up in every composed path.
 */
using System;
using UnityEngine;

public class ResourceDefine
{
    /// <summary>
    /// BundleSystemDefine.GetUIBundleFilePath strips this prefix, together with iconResourcePath,
    /// from full asset paths.
    /// </summary>
    private static string m_resourcePath = "Assets/Resources/";

    public static string projectAbsolutePath
    {
        get
        {
            // Logs an error on every read and returns an empty string instead of a path.
            UnityEngine.Debug.LogError("This call is error!");
            return string.Empty;
        }
    }

    public static string resourcePath
    {
        get
        {
            return m_resourcePath;
        }
    }

    public static string pcActorModelRootPath
    {
        get
        {
            // Evaluates to "Data/Mecha/pc/" with the default field values.
            return (actorModelRootPath + pcActorModelPath);
        }
    }

    public static string iconResourcePath
    {
        get
        {
            // Yields "Data/Texture/Icon/", the same text as iconPath, but follows
            // textureResourcePath if that field changes.
            return (textureResourcePath + "Icon/");
        }
    }

    public static string bgmResourcePath
    {
        get
        {
            // The sound sub-paths derive from soundResourcePath, for example "Data/Sound/BGM/".
            return (soundResourcePath + "BGM/");
        }
    }

    public static string voiceResourcePath
    {
        get
        {
            return (soundResourcePath + "voice/");
        }
    }

    public static string uiSoundResourcePath
    {
        get
        {
            return (soundResourcePath + "UI/");
        }
    }

    // Fields
    public static string actorModelRootPath = "Data/Mecha/";
    public static string pcActorModelPath = "pc/";
    public static string npcActorModelPath = "npc/";
    public static string pilotModelRootPath = "Data/Char/";
    public static string backgroundResourcePath = "Data/BG/";
    public static string textureResourcePath = "Data/Texture/";
    public static string iconPath = "Data/Texture/Icon/";
    public static string mapImgPath = "Data/Texture/Map/";
    public static string bgImgPath = "BackGroundImage/";
    public static string unpackIconPath = "UI/Texture/";
    public static string questionMarkPath = "UI/Texture/QuestionMark_Pink";
    public static string atlasResourcePath = "UI/Atlases/";
    public static string tablePackResourcePath = "Data/Text/Table/";
    public static string unPackTextResourcePath = "Text/";
    public static string gameConfigJsonFileName = "GameConfig.json";
    public static string xmlResourcePath = "Text/Xml/";
    public static string fxResourcePath = "Data/Fx/";
    public static string cameraCutsceneResourcePath = "Data/Cutscene/";
    public static string soundResourcePath = "Data/Sound/";
}
