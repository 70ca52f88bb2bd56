/*
 * Keeps at most one social-network service per SNS_TYPE. Init asks the factory to build services,
 * and OnSNS_Created initialises each reported service before registering it; GetSNS looks services
 * up later.
 */
using System.Collections.Generic;

public class SocialNetworkManager
{
	private Dictionary<SNS_TYPE, ISocialNetworkService> m_snsDict = new Dictionary<SNS_TYPE, ISocialNetworkService>();

	public void Init(ISocialNetworkFactory factory)
	{
		factory.BuildSNS(new OnSNS_CreateDelegate(this.OnSNS_Created));
	}

	public bool ExistSNS(SNS_TYPE snsType)
	{
		return this.m_snsDict.ContainsKey(snsType);
	}

	private bool AddSNS(SNS_TYPE snsType, ISocialNetworkService sns)
	{
		if (this.ExistSNS(snsType))
		{
			// A duplicate type keeps the first service; the second one has already been
			// initialised but is not stored.
			DebugUtil.Error("AddSNS error! type = " + snsType, false);
			return false;
		}
		this.m_snsDict.Add(snsType, sns);
		return true;
	}

	public void OnSNS_Created(SNS_TYPE snsType, ISocialNetworkService sns)
	{
		sns.Init();
		this.AddSNS(snsType, sns);
	}

	public ISocialNetworkService GetSNS(SNS_TYPE snsType)
	{
		if (!this.ExistSNS(snsType))
		{
			DebugUtil.Error("GetSNS error! type = " + snsType, false);
			return null;
		}
		return this.m_snsDict[snsType];
	}
}
