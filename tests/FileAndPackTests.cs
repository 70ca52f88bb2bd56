/*
 * Exercises file, path, resource, pack and byte helpers against a fresh temporary folder per test.
 * Folders makes that folder, points the host's asset and persistent data folders into it, and
 * builds the scene so a BaseFileSystemUtil exists for coroutines and async loads. Write makes
 * missing folders and then writes text. Pack tests write files under the bundle root, pack them,
 * delete the sources, check the index and header layout, and unpack. The last test turns a packed
 * struct and Korean text into bytes and back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using UnityEngine;
using Xunit;

// Files, packs and bytes, with the data folders the host sets.
public class FileAndPackTests
{
	static string Folders()
	{
		// A new GUID per call keeps tests from sharing or clearing each other's files.
		string root = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(root);
		EngineHost.Reset();
		EngineHost.SetDataFolder(root + "/Assets", root + "/persistent");
		UnityHost.CreateScene();
		// Backslashes become forward slashes, so paths joined with "/" stay uniform on Windows.
		return root.Replace("\\", "/");
	}

	[Fact]
	public void FoldersAndFilesAreMadeCopiedComparedAndCleanedUp()
	{
		string root = Folders();
		BaseFileSystemUtil.MakeFolder(root + "/src/a/b/");
		// The third argument is a count of leading zero bytes: 3 puts 0, 0, 0 before 1, 2.
		BaseFileSystemUtil.WriteAllBytesExt(root + "/src/a/b/x.bin", new byte[] { 1, 2 }, 3);
		Assert.Equal(new byte[] { 0, 0, 0, 1, 2 }, File.ReadAllBytes(root + "/src/a/b/x.bin"));
		// The copy/ folder does not exist yet, so the copy creates it.
		BaseFileSystemUtil.FileCopy(root + "/src/a/b/x.bin", root + "/copy/x.bin");
		Assert.True(BaseFileSystemUtil.FileCompare(root + "/src/a/b/x.bin", root + "/copy/x.bin"));
		// The files have the same length but differ in one byte, so the compare checks content and
		// not only size.
		BaseFileSystemUtil.WriteAllBytes(root + "/copy/x.bin", new byte[] { 0, 0, 0, 1, 3 });
		Assert.False(BaseFileSystemUtil.FileCompare(root + "/src/a/b/x.bin", root + "/copy/x.bin"));

		// The folders a/b under src/ are rebuilt under out/.
		BaseFileSystemUtil.CopyFolderStruct(root + "/out/", root + "/src/", root + "/src/");
		Assert.True(Directory.Exists(root + "/out/a/b"));
		Assert.Equal("b", BaseFileSystemUtil.GetLastDirectory(root + "/src/a/b/x.bin"));

		// With true, the folders stay, so src/a/b still exists, now empty.
		BaseFileSystemUtil.ClearFolder(root + "/src", true);
		Assert.True(Directory.Exists(root + "/src/a/b"));
		// A tree of empty folders is removed and true returned; copy/ still holds x.bin, so it
		// stays and false comes back.
		Assert.True(BaseFileSystemUtil.CleanupEmptyDirectory(root + "/src"));
		Assert.False(Directory.Exists(root + "/src"));
		Assert.False(BaseFileSystemUtil.CleanupEmptyDirectory(root + "/copy"));
	}

	[Fact]
	public void SteppedWriterWritesOneChunkAFrameFromTheReadOffsetAndTheOffsetWriterTheSameBytes()
	{
		string root = Folders();
		// The length is 2 × binaryWriteSize + 7. Written from offset 5, that leaves 2 ×
		// binaryWriteSize + 2 bytes, three chunks of at most binaryWriteSize. The byte cast wraps
		// i × 7 so the content varies.
		byte[] bytes = Enumerable.Range(0, BaseFileSystemUtil.binaryWriteSize * 2 + 7).Select(i => (byte)(i * 7)).ToArray();
		List<float> progress = new List<float>();
		BaseFileSystemUtil host = UnityEngine.Object.FindObjectOfType<BaseFileSystemUtil>();
		host.StartCoroutine(BaseFileSystemUtil.WriteAllBytesCo(root + "/co.bin", bytes, p => progress.Add(p), FileMode.Create, 5));
		// StartCoroutine runs the writer up to its first yield, so one progress value exists
		// before any frame.
		Assert.Single(progress);
		for (int i = 0; i < 3; i++) EngineHost.Step(0.02f);
		Assert.Equal(3, progress.Count);
		// The third report is 1, and the file holds exactly the bytes after offset 5.
		Assert.Equal(1f, progress[2]);
		Assert.Equal(bytes.Skip(5), File.ReadAllBytes(root + "/co.bin"));

		// The same offset and length are given in one call, and the result is checked against the
		// same bytes.
		BaseFileSystemUtil.WriteAllBytesOffset(root + "/off.bin", bytes, null, FileMode.Create, 5, bytes.Length - 5);
		Assert.Equal(bytes.Skip(5), File.ReadAllBytes(root + "/off.bin"));
	}

	[Fact]
	public void PathHelpersSplitNamesExtensionsAndFoldersAndTellTheDataType()
	{
		// GetFileNameWithoutExtension and the Nocast form keep case, while GetFileName lowercases
		// and drops the extension.
		Assert.Equal("Tank", BaseFileSystemUtil.GetFileNameWithoutExtension("Data/Mecha/Tank.Prefab"));
		Assert.Equal("Tank", BaseFileSystemUtil.GetFileNameNocastWithoutExtension("Data/Tank.Prefab"));
		Assert.Equal("tank", BaseFileSystemUtil.GetFileName("Data/Mecha/Tank.Prefab"));
		Assert.Equal("Tank", BaseFileSystemUtil.GetFileNameNoExtension("Data/Mecha/Tank"));
		Assert.Equal((".prefab", ".Prefab"), (BaseFileSystemUtil.GetExtension("a/Tank.Prefab"), BaseFileSystemUtil.GetExtensionNocast("a/Tank.Prefab")));
		Assert.Equal("", BaseFileSystemUtil.GetExtension("a/Tank"));
		// No extension, or a dot in a folder name only.
		Assert.Equal(("", "tank", "tank", "Tank"), (BaseFileSystemUtil.GetExtensionNocast("a/Tank"), BaseFileSystemUtil.GetFileName("Data/Tank"),
			BaseFileSystemUtil.GetFileName("Data/v1.2/Tank"), BaseFileSystemUtil.GetFileNameNoExtension("Data/v1.2/Tank")));
		// GetDirectory accepts backslashes and returns forward slashes.
		Assert.Equal(("Data/Mecha/Tank", "Data/Mecha"), (BaseFileSystemUtil.RemoveExtension("Data/Mecha/Tank.fbx"), BaseFileSystemUtil.GetDirectory("Data\\Mecha\\Tank.fbx")));
		// The extension is matched regardless of case. An unknown one gives EDT_UNKNOWN, and one
		// with no system type gives null.
		Assert.Equal(ENUM_DATA_TYPE.EDT_MODEL, BaseFileSystemUtil.GetDataTypeByExtension("Tank.FBX"));
		Assert.Equal(ENUM_DATA_TYPE.EDT_UNKNOWN, BaseFileSystemUtil.GetDataTypeByExtension("Tank.exr"));
		Assert.Equal(typeof(AudioClip), BaseFileSystemUtil.GetSystemTypeByExtension("a.ogg"));
		Assert.Null(BaseFileSystemUtil.GetSystemTypeByExtension("a.ttf"));
	}

	[Fact]
	public void ABundlePathLosesOnlyTheFolderTagInFrontOfTheName()
	{
		string root = BundleSystemDefine.actorRoot;
		foreach (string path in new[] { "Data/Mecha/pc/pc_gun", "Data/Mecha/npc/npc_drone01" })
		{
			// For the pc and npc folders alike, a resource path turned into a bundle path and back
			// must come out unchanged.
			string bundle = FilePathUtil.ResourcePath2BundlePath(root, ResourceDefine.actorModelRootPath, path);
			Assert.Equal(path, FilePathUtil.BundlePath2ResourcePath(root, ResourceDefine.actorModelRootPath, bundle));
		}
	}

	[Fact]
	public void ResourcesLoadAtOnceOrAFrameLaterAndAFailedAsyncLoadNeverCallsBack()
	{
		string root = Folders();
		Directory.CreateDirectory(root + "/Assets/Resources/Text");
		File.WriteAllText(root + "/Assets/Resources/Text/hello.txt", "hi");
		// ExistResource takes the name with its extension. Load takes it without, returns a
		// TextAsset even for a type argument that is not an asset type, and gives null when asked
		// for a Texture.
		Assert.True(BaseFileSystemUtil.ExistResource("Text/hello.txt"));
		Assert.Equal("hello", ((TextAsset)BaseFileSystemUtil.Load("Text/hello", typeof(FileAndPackTests))).name);
		Assert.Null(BaseFileSystemUtil.Load("Text/hello", typeof(Texture), null));

		BaseFileSystemUtil host = UnityEngine.Object.FindObjectOfType<BaseFileSystemUtil>();
		List<string> got = new List<string>();
		// A backslash path is accepted, and neither callback runs until frames are stepped.
		host.LoadAsync<TextAsset>("Text\\hello", a => got.Add(a.name));
		host.LoadParamAsync<TextAsset>("Text/none", (a, p) => got.Add("none"), 1);
		Assert.Empty(got);
		EngineHost.Step(0.02f);
		EngineHost.Step(0.02f);
		// Only the found asset calls back; the missing one logs one error and its callback never
		// runs.
		Assert.Equal(new[] { "hello" }, got);
		Assert.Single(EngineHost.errors);
	}

	static void Write(string path, string text)
	{
		BaseFileSystemUtil.MakeFolder(path);
		File.WriteAllText(path, text);
	}

	[Fact]
	public void AFolderPackedIsReadBackAndUnpackedIntoTheBundleRoot()
	{
		string root = Folders();
		// Packed paths are stored relative to this root, as tbl/item.json and lang/한글.txt.
		string bundle = BundleSystemDefine.bundleRootPath;
		Write(bundle + "tbl/item.json", "{\"id\":1}");
		Write(bundle + "lang/한글.txt", "안녕");
		List<string> files = new List<string> { bundle + "tbl/item.json", bundle + "lang/한글.txt" };
		BinaryPacker.Pack(root + "/data.pack", files, bundle);
		Directory.Delete(bundle, true);

		List<PackDataInfo> infos = new List<PackDataInfo>();
		Assert.True(BinaryPacker.ReadPackedFilesInfo(root + "/data.pack", ref infos));
		Assert.Equal(new[] { "tbl/item.json", "lang/한글.txt" }, infos.Select(i => i.dataFilePath));
		// Sizes are UTF-8 bytes: {"id":1} is 8, and 안녕 is two three-byte characters, 6.
		Assert.Equal(new long[] { 8, 6 }, infos.Select(i => i.dataFileSize));
		byte[] pack = File.ReadAllBytes(root + "/data.pack");
		PackFileHeader header = new PackFileHeader(pack);
		// The data block is the last 14 bytes (8 + 6), and the header records the file count and
		// the total length. Each entry's offset is the start plus the sizes before it, so the
		// second one is start + 8.
		Assert.Equal((2L, pack.Length - 14L, (long)pack.Length), (header.dataCount, header.dataStartOffset, header.totalDataByteSize));
		Assert.Equal(header.dataStartOffset + 8, infos[1].dataFileOffset);

		// Unpacking writes each file back under the bundle root and deletes the pack.
		Assert.True(BinaryPacker.UnPack(root + "/data.pack"));
		Assert.Equal("안녕", File.ReadAllText(bundle + "lang/한글.txt"));
		Assert.Equal("{\"id\":1}", File.ReadAllText(bundle + "tbl/item.json"));
		Assert.False(File.Exists(root + "/data.pack"));
	}

	[Fact]
	public void UnpackRefusesAPathOutsideTheBundleRoot()
	{
		string root = Folders();
		Write(BundleSystemDefine.bundleRootPath + "ok.txt", "ok");
		Write(Application.persistentDataPath + "/evil.txt", "evil");
		// The second entry's name leads out of the bundle root with "..".
		BinaryPacker.Pack(root + "/bad.pack", new List<string> { "ok.txt", "../evil.txt" }, null);
		File.Delete(Application.persistentDataPath + "/evil.txt");

		// The whole unpack fails: evil.txt is not recreated, the pack is still deleted, and an
		// "outside bundle root" error is logged.
		Assert.False(BinaryPacker.UnPack(root + "/bad.pack"));
		Assert.False(File.Exists(Application.persistentDataPath + "/evil.txt"));
		Assert.False(File.Exists(root + "/bad.pack"));
		Assert.Contains(EngineHost.errors, e => e.Contains("outside bundle root"));
	}

	/// <summary>
	/// Pack = 1 removes padding, giving 2 + 4 + 8 = 14 bytes, where default alignment would give
	/// 16.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	struct Header
	{
		public short id;
		public int value;
		public long time;
	}

	[Fact]
	public void StructsAndStringsTurnIntoBytesAndBack()
	{
		Header h = new Header { id = 7, value = -3, time = 1L << 40 };
		byte[] bytes = StructBinaryConverter.ToByteArray(h);
		Assert.Equal(14, StructBinaryConverter.getByteSize<Header>());
		// Fields are laid out in order and little-endian: id 7 as 07 00, then -3 as FD FF FF FF.
		Assert.Equal(new byte[] { 7, 0, 0xFD, 0xFF, 0xFF, 0xFF }, bytes.Take(6));
		Assert.Equal(h, StructBinaryConverter.fromBytes<Header>(bytes));

		// The instance form needs Init before use and Fini after. It writes into its own
		// writeBuffer and returns the byte count.
		StructBinaryConverter conv = new StructBinaryConverter();
		conv.Init();
		Assert.Equal(14, conv.ToByteArray2(h));
		Assert.Equal(bytes, conv.writeBuffer.Take(14));
		Header back = new Header();
		Assert.Equal(14, conv.fromBytes2(bytes, ref back));
		conv.Fini();
		Assert.Equal(h, back);

		// Each of the two Hangul characters takes three bytes in UTF-8, six in all.
		Assert.Equal(6, BaseStringUtil.StringToByte("한글").Length);
		Assert.Equal("한글", BaseStringUtil.ByteToString(BaseStringUtil.StringToByte("한글")));
		Assert.Equal("cba", BaseStringUtil.Reverse("abc"));
	}
}
