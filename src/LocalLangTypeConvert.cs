/*
 * Maps localisation languages to short code strings and holds one text-image UIAtlas per language,
 * exposing the selected one through TextImageAtlas. The per-language atlases come from the
 * Inspector or the two-argument SetTextImageAtlas, and the selection changes only when a
 * SetTextImageAtlas overload or the setter runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalLangTypeConvert : MonoBehaviour
{
    /// <summary>
    /// Not serialized, so it is null after loading until a language is selected or the setter is
    /// used.
    /// </summary>
    private UIAtlas m_textImageAtlas;
    [SerializeField]
    private UIAtlas m_krTextImageAtlas;
    [SerializeField]
    private UIAtlas m_jpTextImageAtlas;
    [SerializeField]
    private UIAtlas m_enTextImageAtlas;
    /// <summary>
    /// Shared by all instances and filled lazily by autoBuild.
    /// </summary>
    private static Dictionary<LocalizationLangType, string> m_dict = new Dictionary<LocalizationLangType, string>();

    public UIAtlas TextImageAtlas
    {
        get
        {
            return m_textImageAtlas;
        }
        set
        {
            m_textImageAtlas = value;
        }
    }

    private static void autoBuild()
    {
        // The Count check makes the fill happen once; later calls leave the three entries as they
        // are.
        if (m_dict.Count == 0)
        {
            m_dict.Add(LocalizationLangType.English, "en");
            m_dict.Add(LocalizationLangType.Japan, "jp");
            m_dict.Add(LocalizationLangType.Korea, "kr");
        }
    }

    public static string GetInitial(LocalizationLangType langType)
    {
        autoBuild();
        if (m_dict.ContainsKey(langType))
        {
            return m_dict[langType];
        }
        // Unmapped languages get the name of LocalizationLangType.None, not their own:
        // GetInitial(Korea) gives "kr", but GetInitial(None) gives "None".
        return LocalizationLangType.None.ToString();
    }

    public void SetTextImageAtlas(LocalizationLangType type)
    {
        switch (type)
        {
            case LocalizationLangType.English:
                {
                    this.m_textImageAtlas = this.m_enTextImageAtlas;
                    break;
                }
            case LocalizationLangType.Japan:
                {
                    this.m_textImageAtlas = this.m_jpTextImageAtlas;
                    break;
                }
            case LocalizationLangType.Korea:
                {
                    this.m_textImageAtlas = this.m_krTextImageAtlas;
                    break;
                }
            // An unknown type only logs; the previously selected atlas stays in place.
            default:
                {
                    UnityEngine.Debug.Log("No LocalizationLangType : " + type.ToString());
                    break;
                }
        }
    }

    public void SetTextImageAtlas(UIAtlas textImageAtlas, LocalizationLangType type)
    {
        switch (type)
        {
            case LocalizationLangType.English:
                {
                    // Stores the atlas for later single-argument calls and also selects it
                    // immediately.
                    this.m_enTextImageAtlas = textImageAtlas;
                    this.m_textImageAtlas = this.m_enTextImageAtlas;
                    break;
                }
            case LocalizationLangType.Japan:
                {
                    this.m_jpTextImageAtlas = textImageAtlas;
                    this.m_textImageAtlas = this.m_jpTextImageAtlas;
                    break;
                }
            case LocalizationLangType.Korea:
                {
                    this.m_krTextImageAtlas = textImageAtlas;
                    this.m_textImageAtlas = this.m_krTextImageAtlas;
                    break;
                }
            default:
                {
                    UnityEngine.Debug.Log("No LocalizationLangType : " + type.ToString());
                    break;
                }
        }
    }
}
