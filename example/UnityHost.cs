// The host's part, as the Unity player plays it for the scripts: it sets the data folders, builds the
// scene the scripts expect (the managers on their GameObjects), runs the demos and advances frames.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public static class UnityHost
{
	public const float FrameTime = 1f / 30f;

	/// <summary>
	/// args[0], if given, is the persistent data folder (else one under the system temp folder).
	/// </summary>
	public static void Run(string[] args, Action[] demos)
	{
		string persistent = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "game-example");
		Directory.CreateDirectory(persistent);
		EngineHost.Reset();
		EngineHost.SetDataFolder(SrcFolder(), persistent);
		Console.WriteLine("data folder (Assets): " + Application.dataPath);
		Console.WriteLine("persistent data: " + Application.persistentDataPath);
		CreateScene();
		Frames(1);
		foreach (Action demo in demos) demo();
		Console.WriteLine("end at frame time " + Time.time.ToString("F2") + " s, " + EngineHost.errors.Count + " error(s) logged");
	}

	/// <summary>
	/// The scene objects that the scripts find rather than create.
	/// </summary>
	public static void CreateScene()
	{
		Add<BaseSystemManager>("SystemManager");
		Add<BaseFxManager>("FxManager");
		Add<BaseSoundManager>("SoundManager");
		Add<ResourceManager>("ResourceManager");
		Add<BundleObjectManager>("BundleObjectManager");
		Add<BaseTimeScaleManager>("TimeScaleManager");
		Add<LogDisplayer>("LogDisplayer");
		Add<BaseFileSystemUtil>("FileSystem");
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++) EngineHost.Step(FrameTime);
	}

	/// <summary>
	/// The scene: each manager as the scripts reach it, and what the first frames drew.
	/// </summary>
	public static void ShowScene()
	{
		Frames(2);
		Console.WriteLine("scene: system " + BaseSystemManager.BaseInstance.name + ", fx " + BaseFxManager.instance.name
			+ ", sound " + BaseSoundManager.instance.name + ", resources " + ResourceManager.Instance.name
			+ ", bundles " + BundleObjectManager.Instance.name + ", time scale " + BaseTimeScaleManager.Instance.name
			+ ", log " + LogDisplayer.Instance.name);
		Console.WriteLine("frame " + Time.time.ToString("F2") + " s, GUI drew: " + string.Join(" | ", EngineHost.guiTexts));
	}

	static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	static string SrcFolder([CallerFilePath] string here = "")
	{
		return Path.Combine(Path.GetDirectoryName(here), "..", "src");
	}
}
