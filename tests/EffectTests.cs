/*
 * Builds effect and bullet prefabs, registers them and their sound clips as resources, and creates
 * instances through the effect manager. It then steps fixed frames to check sound, visibility,
 * speed, flight and cleanup. Scene, Sound, Steps and BulletPrefab are shared setup. Each test
 * calls Scene first, so the host starts empty with a scene built and one frame already stepped.
 * Results are read from the host's lists of played clips and errors and from the objects
 * themselves.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// Effects and bullets in the scene the host builds, with frames stepped.
public class EffectTests
{
	/// <summary>
	/// 1/16 s is exact in binary floating point, so sums of frames give whole times and distances,
	/// for example 8 frames = 0.5 s, with no rounding in comparisons.
	/// </summary>
	const float Frame = 0.0625f;

	/// <summary>
	/// A minimal actor: just the two transforms the bullet reads through the interface.
	/// </summary>
	sealed class Actor : IActor
	{
		public Transform hitTransform { get; set; }
		public GameObject fbxGameObject { get; set; }
	}

	static void Scene()
	{
		EngineHost.Reset();
		UnityHost.CreateScene();
		EngineHost.Step(Frame);
	}

	static void Sound(BaseFX fx, string name, SoundFxData.eSoundFxPlayStartType when)
	{
		// The effect keeps the full asset path with its extension. The clip is registered under
		// the same path with the Assets/Resources/ prefix and the .wav ending removed.
		fx.SoundPathDataList.Add(new SoundFxData { m_soundPath = "Assets/Resources/Data/Sound/" + name + ".wav", m_playStartType = when });
		EngineHost.RegisterResource("Data/Sound/" + name, new AudioClip { name = name });
	}

	static void Steps(int count)
	{
		for (int i = 0; i < count; i++) EngineHost.Step(Frame);
	}

	[Fact]
	public void EffectIsCreatedFromItsPrefabPlaysItsStartSoundAndIsShownHiddenAndSpedUpUntilDestroyed()
	{
		Scene();
		GameObject prefab = EngineHost.CreatePrefab("Spark");
		Sound(prefab.AddComponent<BaseFX>(), "spark", SoundFxData.eSoundFxPlayStartType.Start);
		Sound(prefab.GetComponent<BaseFX>(), "late", SoundFxData.eSoundFxPlayStartType.OnHit);
		EngineHost.RegisterResource("Data/Fx/Spark", prefab);

		GameObject go = BaseFxManager.instance.CreateFxObject("Spark", new Vector3(1f, 2f, 3f), Vector3.zero);
		Assert.Equal(("Spark(Clone)", new Vector3(1f, 2f, 3f)), (go.name, go.transform.position));
		// The Start sound plays after the first frame, not on creation, and the OnHit sound never
		// plays because nothing is hit.
		Assert.Empty(EngineHost.playedClips);
		EngineHost.Step(Frame);
		Assert.Equal("spark", Assert.Single(EngineHost.playedClips).name);

		BaseFxManager.instance.SetVisibleAll(false);
		Assert.False(go.activeInHierarchy);
		BaseFxManager.instance.SetVisibleAll(true);
		Assert.True(go.activeInHierarchy);
		BaseFxManager.instance.SetPlaySpeedAll(2f);
		BaseFxManager.instance.ApplyPlaySpeedTimeScaleAll(1.5f);
		// Speed values multiply: 2 × 1.5 = 3.
		Assert.Equal(3f, go.GetComponent<BaseFX>().PlaySpeed);

		// Destroyed, it leaves the manager: no missing effect is met afterwards.
		Object.Destroy(go);
		// One frame lets the destroyed effect leave the manager before the next call over all
		// effects.
		EngineHost.Step(Frame);
		BaseFxManager.instance.SetVisibleAll(false);
		Assert.Empty(EngineHost.errors);
	}

	[Fact]
	public void OnlyPrefabsWithAnEffectAreTrackedAndAMissingOrWrongResourceGivesNull()
	{
		Scene();
		GameObject plain = EngineHost.CreatePrefab("Plain");
		GameObject nested = EngineHost.CreatePrefab("Nested");
		GameObject child = new GameObject("child");
		child.transform.parent = nested.transform;
		child.AddComponent<BaseBullet>();
		child.SetActive(false);
		// A bullet on an inactive child still marks the prefab both as an effect and as a bullet
		// prefab; Sound below shows that BaseBullet passes as a BaseFX.
		Assert.Equal((false, true, true), (FxUtils.IsFxPrefab(plain), FxUtils.IsFxPrefab(nested), FxUtils.IsBulletPrefab(nested)));

		EngineHost.RegisterResource("Data/Fx/Plain", plain);
		// A prefab without an effect component is still instantiated but not tracked, so hiding
		// all effects leaves it active.
		GameObject untracked = BaseFxManager.instance.CreateFxObject("Plain");
		BaseFxManager.instance.SetVisibleAll(false);
		Assert.True(untracked.activeInHierarchy);

		EngineHost.RegisterResource("Data/Fx/Flat", new Texture2D(1, 1));
		// A resource of the wrong type and a path with no resource both give null.
		Assert.Null(BaseFxManager.instance.CreateFxObject("Flat"));
		Assert.Null(BaseFxManager.instance.CreateFxObject("Missing"));
		Assert.Equal(4, EngineHost.errors.Count);
	}

	static BaseBullet BulletPrefab(float hitDelay)
	{
		GameObject prefab = EngineHost.CreatePrefab("Bullet");
		BaseBullet bullet = prefab.AddComponent<BaseBullet>();
		GameObject model = new GameObject("model"), explosion = new GameObject("explosion");
		model.transform.parent = prefab.transform;
		explosion.transform.parent = prefab.transform;
		model.AddComponent<ParticleSystem>();
		explosion.AddComponent<ParticleSystem>();
		// The explosion starts hidden and is shown on arrival, when the model is hidden.
		explosion.SetActive(false);
		bullet.bulletModel = model.transform;
		bullet.explosion = explosion;
		// The hit delay is a private field, so it is set through reflection on the prefab before
		// registration.
		typeof(BaseBullet).GetField("m_delayHitTime", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(bullet, hitDelay);
		Sound(bullet, "boom", SoundFxData.eSoundFxPlayStartType.OnHit);
		EngineHost.RegisterResource("Data/Fx/Bullet", prefab);
		return bullet;
	}

	[Fact]
	public void BulletFliesToItsTargetExplodesHitsAfterTheDelayThenIsRemoved()
	{
		Scene();
		BulletPrefab(0.2f);
		Actor target = new Actor { fbxGameObject = new GameObject("target"), hitTransform = new GameObject("chest").transform };
		target.fbxGameObject.transform.position = new Vector3(10f, 0f, 0f);
		target.hitTransform.parent = target.fbxGameObject.transform;
		target.hitTransform.localPosition = new Vector3(0f, 1.5f, 0f);

		GameObject go = BaseFxManager.instance.CreateFxObject("Bullet", Vector3.zero, Vector3.zero);
		BaseBullet bullet = go.GetComponent<BaseBullet>();
		List<string> calls = new List<string>();
		bullet.InitShot(new Actor(), target, 7, true, false);
		// No target transform is passed, so the bullet flies to the target actor. The callbacks
		// record the order of attack and remove and whether each gets the right target and bullet.
		bullet.Shot(null, (b, t) => calls.Add("attack " + (t == target)), b => calls.Add("remove " + (b == bullet)));

		// 8 frames × 0.0625 s = 0.5 s, and 0.5 × 20 = 10. The bullet lands on the target object's
		// position (10, 0, 0), not its raised hit transform (10, 1.5, 0).
		Steps(8);	// 10 units at 20 per second
		Assert.Equal(new Vector3(10f, 0f, 0f), go.transform.position);
		Assert.True(bullet.explosion.activeInHierarchy);
		Assert.False(bullet.bulletModel.gameObject.activeInHierarchy);
		Assert.Empty(calls);
		// Three frames (0.1875 s) would fall short of the 0.2 s delay. After four (0.25 s), attack
		// and remove run in that order and the OnHit sound plays once.
		Steps(4);
		Assert.Equal(new[] { "attack True", "remove True" }, calls);
		Assert.Equal("boom", Assert.Single(EngineHost.playedClips).name);

		// The object outlives the callbacks: it is still there 59 frames after firing and gone
		// after 61.
		Steps(47);
		Assert.True(go != null);
		Steps(2);
		Assert.True(go == null);
		Assert.Empty(EngineHost.errors);
	}

	[Fact]
	public void GameSpeedReachesNewBulletsAndTheirParticlesAndShortensTheFlight()
	{
		Scene();
		BulletPrefab(0f);
		// The speed is set before the bullet exists, yet it still reaches the bullet and its
		// particle systems on their first frame.
		BaseTimeScaleManager.Instance.SetPlaySpeedAll(2f);
		BaseBullet bullet = BaseFxManager.instance.CreateFxObject("Bullet").GetComponent<BaseBullet>();
		EngineHost.Step(Frame);
		Assert.Equal(2f, bullet.PlaySpeed);
		Assert.Equal(2f, bullet.bulletModel.GetComponent<ParticleSystem>().playbackSpeed);

		Transform spot = new GameObject("spot").transform;
		spot.position = new Vector3(0f, 0f, 10f);
		bool hit = false;
		// At speed 2 the bullet covers 40 units a second, so 10 units take 0.25 s, four frames.
		// With a zero delay, the hit callback fires on arrival.
		bullet.Shot(spot, null, (b, t) => hit = true, null);
		Steps(4);
		Assert.True(hit);
		Assert.Equal(spot.position, bullet.transform.position);
	}
}
