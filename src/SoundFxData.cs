using System;

/// <summary>
/// A sound of an effect: its path under "Assets/Resources/" with extension, and when it plays.
/// </summary>
[Serializable]
public class SoundFxData
{
    public enum eSoundFxPlayStartType
    {
        Start,
        OnHit,
    }

    public string m_soundPath;
    public eSoundFxPlayStartType m_playStartType;
}
