/// <summary>
/// Wraps Unity's Social.localUser sign-in behind ISocialNetworkService and reports each outcome
/// through a stored LogInSocialNetworkResultDelegate. LogIn starts Authenticate, and
/// OnAuthenticated copies the result into both flags before invoking the callback. AutoLogIn skips
/// Authenticate when localUser already has a usable id and reports success at once.
/// </summary>
public class BaseSocialNetworkService : ISocialNetworkService
{
	protected LogInSocialNetworkResultDelegate m_logInResultDelegate;

	private string m_stateString;

	public bool authenticated
	{
		get;
		protected set;
	}

	public bool authenticationState
	{
		get;
		protected set;
	}

	public string authID
	{
		get
		{
			return UnityEngine.Social.localUser.id;
		}
	}

	public bool authIDValid
	{
		get
		{
			// Treats an empty id and the literal "0" as no signed-in user; AutoLogIn applies the
			// same test.
			return !string.IsNullOrEmpty(this.authID) && !(this.authID == "0");
		}
	}

	public string stateString
	{
		get
		{
			return this.m_stateString;
		}
		protected set
		{
			this.m_stateString = value;
		}
	}

	public virtual void Init()
	{
		this.authenticated = false;
		this.authenticationState = false;
	}

	public virtual void LogIn(LogInSocialNetworkResultDelegate logInResultDelegate)
	{
		this.m_logInResultDelegate = logInResultDelegate;
		// Authenticate later calls OnAuthenticated with the outcome; until then both flags keep
		// their earlier values.
		UnityEngine.Social.localUser.Authenticate(this.OnAuthenticated);
	}

	protected virtual void OnAuthenticated(bool success)
	{
		this.authenticated = success;
		this.authenticationState = success;
		if (this.m_logInResultDelegate != null)
		{
			this.m_logInResultDelegate(success);
		}
	}

	public void AutoLogIn(LogInSocialNetworkResultDelegate logInResultDelegate)
	{
		this.m_logInResultDelegate = logInResultDelegate;
		if (string.IsNullOrEmpty(this.authID) || this.authID == "0")
		{
			UnityEngine.Debug.Log("AutoLogIn: New Login");
			this.LogIn(this.m_logInResultDelegate);
		}
		else
		{
			UnityEngine.Debug.Log("AutoLogIn: aleady have authID = " + this.authID);
			// Both flags are set before the callback runs, so the callback sees an authenticated
			// service.
			this.authenticated = true;
			this.authenticationState = true;
			logInResultDelegate(true);
		}
	}

	public void SetDelegate(LogInSocialNetworkResultDelegate logInResultDelegate)
	{
		this.m_logInResultDelegate = logInResultDelegate;
	}
}
