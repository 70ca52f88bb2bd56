/*
 * Tests two things: how asset and resource paths map to bundle file paths under the persistent
 * data folder and back, and how the resource and bundle-object managers count registrations.
 * EngineHost is reset at the start of each manager test and records the assets it unloads and the
 * errors it logs. A nested fake bundle system records each object it is asked to unload, and the
 * scene's system manager hands out that fake.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// Where downloaded bundles go, and the reference counts of loaded resources.
public class ResourceTests
{
	[Fact]
	public void AssetPathsTurnIntoBundlePathsUnderTheBundleRootAndBack()
	{
		// Expected bundle root for every path below: the persistent data folder plus "/android/".
		string root = Application.persistentDataPath + "/android/";

		string fx = BundleSystemDefine.FX_Resource_Root;
		// The folder under Fx ("hit") is kept in the bundle path and is also folded into the file
		// name: Fx/hit/Spark.prefab becomes FX/hit/FX_hit_Spark.unity3d.
		string bundle = FilePathUtil.AssetPath2BundlePath(fx, ResourceDefine.fxResourcePath, "Assets/Resources/Data/Fx/hit/Spark.prefab");
		Assert.Equal(root + "FX/hit/FX_hit_Spark.unity3d", bundle);
		// The bundle name has lost the ".prefab" extension, so the reverse mapping is given it
		// explicitly.
		Assert.Equal("Assets/Resources/Data/Fx/hit/Spark.prefab", FilePathUtil.BundlePath2AssetPath(fx, ResourceDefine.fxResourcePath, bundle, ".prefab"));
		Assert.Equal(root + "FX/FX_Spark.unity3d", FilePathUtil.ResourcePath2BundlePath(fx, ResourceDefine.fxResourcePath, "Data/Fx/Spark"));
		Assert.Equal("Data/Fx/Spark", FilePathUtil.BundlePath2ResourcePath(fx, ResourceDefine.fxResourcePath, root + "FX/FX_Spark.unity3d"));
	}

	sealed class Bundles : IBundleSystem
	{
		/// <summary>
		/// Every object passed to UnloadObject, in call order.
		/// </summary>
		public readonly List<UnityEngine.Object> unloaded = new List<UnityEngine.Object>();
		public bool useBundle { get { return true; } }
		public void UnloadObject(UnityEngine.Object obj) { unloaded.Add(obj); }
	}

	sealed class SystemManager : BaseSystemManager
	{
		public readonly Bundles bundles = new Bundles();
		public override IBundleSystem GetBundleSystem() { return bundles; }
	}

	[Fact]
	public void AResourceIsUnloadedWhenItsLastUserLetsGoAndTheCountsAreReported()
	{
		EngineHost.Reset();
		UnityHost.CreateScene();
		// Puts the system manager in the scene, so the manager under test can reach the fake
		// bundle system checked at the end.
		SystemManager system = new GameObject("Game").AddComponent<SystemManager>();
		GameObject prefab = EngineHost.CreatePrefab("Tank");
		GameObject a = (GameObject)UnityEngine.Object.Instantiate(prefab), b = (GameObject)UnityEngine.Object.Instantiate(prefab);

		ResourceManager manager = ResourceManager.Instance;
		// Instances a and b count against the prefab they were cloned from: the count reaches 2
		// here, drops to 1 when a goes, and reaches 0 when b goes, even though b itself was never
		// registered.
		manager.Regist(typeof(GameObject), prefab);
		manager.Regist(typeof(GameObject), a);
		manager.UnRegist(typeof(GameObject), a);
		Assert.Empty(EngineHost.unloadedAssets);

		TextWriter console = Console.Out;
		StringWriter report = new StringWriter();
		Console.SetOut(report);
		try { manager.Report(); }
		finally { Console.SetOut(console); }
		// The report line reads "Report : type : name : count".
		Assert.Contains("Report : UnityEngine.GameObject : Tank : 1", report.ToString());

		manager.UnRegist(typeof(GameObject), b);
		Assert.Same(prefab, Assert.Single(EngineHost.unloadedAssets));
		Assert.Same(prefab, Assert.Single(system.bundles.unloaded));

		// Unregistering at a count of zero and unregistering under a type that was never
		// registered each log one error.
		manager.UnRegist(typeof(GameObject), b);
		manager.UnRegist(typeof(Texture), prefab);
		Assert.Equal(2, EngineHost.errors.Count);
	}

	[Fact]
	public void ResourceManagersStayOneAndBundleObjectsAreKnownByInstanceUntilUnregistered()
	{
		EngineHost.Reset();
		UnityHost.CreateScene();
		ResourceManager first = ResourceManager.Instance;
		// A second manager component is refused, and Instance keeps returning the first.
		Assert.True(new GameObject("second").AddComponent<ResourceManager>() == null);
		Assert.Same(first, ResourceManager.Instance);
		Assert.True(new GameObject("second").AddComponent<BundleObjectManager>() == null);

		Texture2D icon = new Texture2D(1, 1), copy = (Texture2D)UnityEngine.Object.Instantiate(icon);
		BundleObjectManager bundles = BundleObjectManager.Instance;
		bundles.Regist(icon, typeof(Texture), "UI/UI_icon.unity3d", "Data/Texture/Icon/icon");
		// A second Regist of the same object is an error and leaves the first data in place.
		bundles.Regist(icon, typeof(Texture), "other", "other");
		Assert.Equal("UI/UI_icon.unity3d", bundles.GetData(icon).bundlePath);
		// Lookup goes by object instance, so a copy of the texture is unknown.
		Assert.False(bundles.Exist(copy));
		bundles.UnRegist(icon);
		Assert.False(bundles.Exist(icon));
		Assert.Null(bundles.GetData(icon));
		bundles.UnRegist(icon);
		// The two errors come from the duplicate Regist and the second UnRegist.
		Assert.Equal(2, EngineHost.errors.Count);
	}
}
