/// <summary>
/// SNS_TYPE runs from 0 to 7 (Max); the delegates report a created service or a login result.
/// </summary>
public enum SNS_TYPE
{
    None,
    GooglePlay,
    GameCenter,
    Facebook,
    Twitter,
    Line,
    KakaoTalk,
    Max,
}

public delegate void OnSNS_CreateDelegate(SNS_TYPE snsType, ISocialNetworkService sns);

public delegate void LogInSocialNetworkResultDelegate(bool success);
