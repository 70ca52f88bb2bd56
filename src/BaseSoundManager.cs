using UnityEngine;

/// <summary>
/// Plays the game's sounds. One stands in the scene; effects reach it through instance.
/// </summary>
public class BaseSoundManager : MonoBehaviour
{
    private static BaseSoundManager s_instance;

    public static BaseSoundManager instance
    {
        get { return s_instance; }
    }

    protected virtual void Awake()
    {
        s_instance = this;
    }

    /// <summary>
    /// Plays the clip at path (under Resources, without extension) where owner is.
    /// </summary>
    public virtual void PlaySound(SOUND_FX_TYPE type, GameObject owner, string path, float delay)
    {
        AudioClip clip = Resources.Load(path, typeof(AudioClip)) as AudioClip;
        if (clip == null)
        {
            DebugUtil.Error("PlaySound error! path = " + path, false);
            return;
        }
        AudioSource.PlayClipAtPoint(clip, (owner != null) ? owner.transform.position : transform.position);
    }
}
