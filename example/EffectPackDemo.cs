// Demo: an effect created by BaseFxManager from the prefab the host registered under "Data/Fx/",
// shown, hidden and sped up in the host's frames; then two downloaded files packed by BinaryPacker,
// read back and unpacked into the bundle root. What is printed is what the scripts gave.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static class EffectPackDemo
{
	public static void Run()
	{
		// The prefab carries a BaseFX with a single sound that is set to play at its start.
		GameObject prefab = EngineHost.CreatePrefab("Spark");
		prefab.AddComponent<BaseFX>().SoundPathDataList.Add(new SoundFxData {
			m_soundPath = "Assets/Resources/Data/Sound/spark.wav", m_playStartType = SoundFxData.eSoundFxPlayStartType.Start });
		// Both resources must be registered before CreateFxObject, which receives only the name
		// "Spark".
		EngineHost.RegisterResource("Data/Fx/Spark", prefab);
		EngineHost.RegisterResource("Data/Sound/spark", new AudioClip { name = "spark" });

		// Counting the clips already played lets Skip(played) below list only the sounds started
		// by this effect.
		int played = EngineHost.playedClips.Count;
		GameObject effect = BaseFxManager.instance.CreateFxObject("Spark", new Vector3(1f, 0f, 2f), new Vector3(0f, 90f, 0f));
		// One host frame runs before the effect's state and its sounds are read.
		UnityHost.Frames(1);
		Console.WriteLine("effect: " + effect.name + " at " + effect.transform.position + ", shown " + effect.activeInHierarchy
			+ ", sounds played at its start: " + string.Join(", ", EngineHost.playedClips.Skip(played).Select(c => c.name)));
		BaseFxManager.instance.SetVisibleAll(false);
		UnityHost.Frames(1);
		// The hidden state is read after a frame and before SetVisibleAll(true) shows the effect
		// again.
		bool hidden = !effect.activeInHierarchy;
		BaseFxManager.instance.SetVisibleAll(true);
		BaseFxManager.instance.SetPlaySpeedAll(2f);
		UnityHost.Frames(1);
		Console.WriteLine("effect hidden " + hidden + ", shown again " + effect.activeInHierarchy + ", play speed " + effect.GetComponent<BaseFX>().PlaySpeed);

		string bundle = BundleSystemDefine.bundleRootPath, pack = Application.persistentDataPath + "/data.pack";
		Dictionary<string, string> files = new Dictionary<string, string> {
			{ "tbl/item.json", "{\"id\":1,\"name\":\"Potion\"}" }, { "lang/en.txt", "Hello" } };
		foreach (KeyValuePair<string, string> file in files)
		{
			BaseFileSystemUtil.MakeFolder(bundle + file.Key);
			File.WriteAllText(bundle + file.Key, file.Value);
		}
		// The pack receives full paths under the bundle root, together with the root itself.
		BinaryPacker.Pack(pack, files.Keys.Select(f => bundle + f).ToList(), bundle);
		List<PackDataInfo> infos = new List<PackDataInfo>();
		// Fills infos through the ref argument with each packed file's path and size.
		BinaryPacker.ReadPackedFilesInfo(pack, ref infos);
		Console.WriteLine("pack: " + new FileInfo(pack).Length + " bytes, " + string.Join(", ", infos.Select(i => i.dataFilePath + " (" + i.dataFileSize + " bytes)")));
		// The originals are deleted so that the contents printed after UnPack come only from the
		// pack.
		foreach (string file in files.Keys) File.Delete(bundle + file);
		UnityHost.Frames(1);

		bool unpacked = BinaryPacker.UnPack(pack);
		Console.WriteLine("unpacked " + unpacked + " into " + bundle + ": " + string.Join(", ", files.Keys.Select(f => f + " = " + File.ReadAllText(bundle + f)))
			+ "; pack left " + File.Exists(pack));
	}
}
