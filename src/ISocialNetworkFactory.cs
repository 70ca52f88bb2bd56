/*
 * Creates the platform's social-network service and hands it, with its SNS_TYPE, to the caller's
 * OnSNS_CreateDelegate. Android and iPhone both route to BuildCommonSNS through virtual hooks that
 * a subclass can override.
 */
using UnityEngine;

public class ISocialNetworkFactory
{
	public void BuildSNS(OnSNS_CreateDelegate createDelegate)
	{
	    // Any other platform, such as the editor, matches no case, so the delegate is never called
	    // and nothing is created.
	    switch (Application.platform)
	    {
	        case RuntimePlatform.Android:
	            this.BuildAndroidSNS(createDelegate);
	            break;

	        case RuntimePlatform.IPhonePlayer:
	            this.BuildIPhonePlayerSNS(createDelegate);
	            break;
	    }
	}

	private void BuildCommonSNS(OnSNS_CreateDelegate createDelegate)
	{
		// The platform's own sign-in (Social.localUser) backs the common service.
		SNS_TYPE snsType = (Application.platform == RuntimePlatform.IPhonePlayer) ? SNS_TYPE.GameCenter : SNS_TYPE.GooglePlay;
		createDelegate(snsType, new BaseSocialNetworkService());
	}

	protected virtual void BuildAndroidSNS(OnSNS_CreateDelegate createDelegate)
	{
		this.BuildCommonSNS(createDelegate);
	}

	protected virtual void BuildIPhonePlayerSNS(OnSNS_CreateDelegate createDelegate)
	{
		this.BuildCommonSNS(createDelegate);
	}
}
