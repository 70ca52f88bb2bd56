using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Foot-planted walking, signing in through the platform's social service, and finding
// the named parts of a model.
public class WalkAndSignInTests
{
	static Transform Child(Transform parent, string name, Vector3 localPosition)
	{
		Transform t = new GameObject(name).transform;
		t.parent = parent;
		t.localPosition = localPosition;
		return t;
	}

	[Fact]
	public void TheBodyMovesByThePlantedFootThenByTheOtherOnceItLandsAhead()
	{
		EngineHost.Reset();
		Assert.Null(StepWalkHelper.AutoAddStepWalkHelper(new GameObject("Prop").transform));

		// Away from the world origin, and walking a little downhill.
		Transform body = new GameObject("Mecha").transform;
		body.position = new Vector3(-1000f, 0f, 0f);
		Transform pelvis = Child(body, "Bip001", Vector3.zero);
		Transform left = Child(pelvis, "Bip001 L Toe0", new Vector3(-0.2f, 0f, 0f));
		Transform right = Child(pelvis, "Bip001 R Toe0", new Vector3(0.2f, 0.05f, 0.3f));
		StepWalkHelper walker = StepWalkHelper.AutoAddStepWalkHelper(body);
		EngineHost.Step(0.1f);
		walker.InitTow();
		Vector3 dir = new Vector3(0f, -0.5f, 1f);
		Vector3 start = body.position;

		// The left foot is planted: it slides back 0.1 under the body, so the body goes 0.1 on.
		left.localPosition = new Vector3(-0.2f, 0f, -0.1f);
		walker.UpdateMove(body, dir);
		Assert.Equal(0.1f, Vector3.Distance(start, body.position), 4);
		Assert.Equal(start + dir.normalized * 0.1f, body.position);

		// The right foot lands ahead and lower, then carries the body while the left one swings.
		right.localPosition = new Vector3(0.2f, -0.01f, 0.3f);
		walker.UpdateMove(body, dir);
		right.localPosition = new Vector3(0.2f, -0.01f, 0.2f);
		left.localPosition = new Vector3(-0.2f, 0.05f, 0.1f);
		walker.UpdateMove(body, dir);
		Assert.Equal(0.2f, Vector3.Distance(start, body.position), 4);
	}

	[Fact]
	public void SignInGoesThroughThePlatformsSocialServiceAndCallsBack()
	{
		EngineHost.Reset();
		Application.platform = RuntimePlatform.Android;
		SocialNetworkManager manager = new SocialNetworkManager();
		manager.Init(new ISocialNetworkFactory());
		ISocialNetworkService sns = manager.GetSNS(SNS_TYPE.GooglePlay);
		Assert.Null(manager.GetSNS(SNS_TYPE.Facebook));

		// Nobody signed in: AutoLogIn falls back to LogIn, which fails.
		List<bool> results = new List<bool>();
		((BaseSocialNetworkService)sns).AutoLogIn(results.Add);
		Assert.Equal(new[] { false }, results);
		Assert.False(sns.authenticated);

		EngineHost.userId = "G123";
		sns.LogIn(results.Add);
		Assert.Equal(new[] { false, true }, results);
		Assert.True(sns.authenticated);

		// The iPhone's service is Game Center; elsewhere none is built.
		Application.platform = RuntimePlatform.IPhonePlayer;
		manager = new SocialNetworkManager();
		manager.Init(new ISocialNetworkFactory());
		Assert.True(manager.ExistSNS(SNS_TYPE.GameCenter));
		Application.platform = RuntimePlatform.LinuxPlayer;
		manager = new SocialNetworkManager();
		manager.Init(new ISocialNetworkFactory());
		Assert.False(manager.ExistSNS(SNS_TYPE.GooglePlay) || manager.ExistSNS(SNS_TYPE.GameCenter));
	}

	[Fact]
	public void ModelPartsAreFoundByName()
	{
		EngineHost.Reset();
		Transform root = new GameObject("Mecha01").transform;
		Transform spine = Child(root, "Bip001 Spine", Vector3.zero);
		Transform arm = Child(spine, "fxdum_cannon_01", Vector3.zero);
		Transform rifle = Child(arm, "fxdum_rifle", Vector3.zero);
		Child(spine, "FXDUM_machinegun", Vector3.zero);
		Transform back = Child(root, "fxdum_upcannon", Vector3.zero);
		Assert.Equal(new[] { arm, rifle, back }, CannonDummyFinder.FindCannonDummy(root).ToArray());

		Transform mesh = Child(root, "body", Vector3.zero);
		Transform skinned = Child(mesh, "body", Vector3.zero);
		SkinnedMeshRenderer renderer = skinned.gameObject.AddComponent<SkinnedMeshRenderer>();
		Assert.Same(mesh, AnimationUtil.FindDummy(root, "body"));
		Assert.Same(renderer, AnimationUtil.FindMainSkinnedMeshRenderer(root, "body"));
		Assert.Null(AnimationUtil.FindDummy(root, "Bip001 Head"));
	}
}
