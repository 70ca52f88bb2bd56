/// <summary>
/// Contract for a social-network sign-in service: status flags, user id, initialisation and login.
/// </summary>
public interface ISocialNetworkService
{
    bool authenticated { get; }
    bool authenticationState { get; }
    string authID { get; }
    bool authIDValid { get; }

    void Init();
    void LogIn(LogInSocialNetworkResultDelegate logInResultDelegate);
}
