/*
 * Static helpers for the asset pipeline: turning "\" into "/" in paths, creating, mirroring,
 * clearing and pruning folder trees, comparing and writing files (whole, padded, or in 1 MiB
 * chunks with progress), slicing file names and extensions, mapping extensions to asset kinds and
 * Unity types, and loading from Resources. Several name-slicing helpers (GetFileName and the
 * GetFileName*WithoutExtension family) search only for '/', so backslash paths are not split
 * there. Only LoadAsync and LoadParamAsync need an instance, since they run coroutines on this
 * MonoBehaviour. Every other member is static and shares no state beyond the fixed chunk size.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public class BaseFileSystemUtil : MonoBehaviour
{
    /// <summary>
    /// Chunk size in bytes, 1048576 (1 MiB), used by the two chunked writers and exposed read-only
    /// through binaryWriteSize.
    /// </summary>
    static int m_binaryWriteSizePerOneStep = 1048576;

    /// <summary>
    /// Callback types for LoadAsync and LoadParamAsync; the param variant hands the caller's object
    /// back unchanged alongside the asset.
    /// </summary>
    public delegate void LoadAssetAsyncCallBack<T>(T asset);
    public delegate void LoadAssetParamAsyncCallBack<T>(T asset, object param);

    //提取目录的首部分
    //path的填分隔符需要统一化，统一为"/"
    //获取"hogehoge/fugafuga/"文件夹
    //"hogehoge/fugafuga/piyo.jpg"
	public static void MakeFolder(string path)
	{
        // Everything after the last '/' is dropped, so "a/b/c.jpg" yields "a/b/". A folder path
        // must end in '/' to be created itself, because "a/b" only yields "a/". A path with no '/'
        // becomes the empty string before the Exists check.
        path = path.Replace("\\", "/");
        int offsetIndex = path.LastIndexOf("/") + 1;
        path = path.Substring(0, offsetIndex);
		// CreateDirectory also makes any missing parent folders, so one call builds the whole
		// chain.
		if (Directory.Exists(path))
		{
			return;
		}
		Directory.CreateDirectory(path);
	}

    /// <summary>
    /// Read-only view of the chunk size; WriteAllBytesCo and WriteAllBytesOffset read it once per
    /// call.
    /// </summary>
    public static int binaryWriteSize
    {
        get
        {
            return m_binaryWriteSizePerOneStep;
        }
    }

    /// <summary>
    /// Deletes the files in path and, if recursive is set, the files in every folder below it. The
    /// folders themselves are kept, so the tree shape survives. A missing path is logged and
    /// nothing is deleted.
    /// </summary>
    public static void ClearFolder(string path, bool recursive)
    {
        if (!Directory.Exists(path))
        {
            UnityEngine.Debug.LogError(path + " is not exist!");
            return;
        }
        // 删除本文件夹中的文件
        foreach (string file in Directory.GetFiles(path))
        {
            File.Delete(file);
        }
        // 如果要删除子文件夹中的文件
        // 就递归调用本方法
        if (recursive)
        {
            foreach (string sFolder in Directory.GetDirectories(path))
            {
                ClearFolder(sFolder, recursive);
            }
        }
    }

    /// <summary>
    /// Depth-first, pre-order walk. Each subfolder is appended with '/' separators and a trailing
    /// '/', and its own subfolders follow it before its next sibling. Entries come in the order
    /// Directory.GetDirectories returns them, and the list is only appended to.
    /// </summary>
    public static void AddSubFolderStruct(string path, ref List<string> rCreepedFolders)
    {
        foreach (string d in Directory.GetDirectories(path))
        {
            string folderPath = d.Replace("\\", "/") + "/";

            rCreepedFolders.Add(folderPath);
            AddSubFolderStruct(folderPath, ref rCreepedFolders);
        }
    }
    /// <summary>
    /// Resets the list, then adds the root as given (backslashes replaced, no '/' appended) ahead
    /// of all its subfolders. For example, "Src" holding A (which holds X) and B gives "Src",
    /// "Src/A/", "Src/A/X/", "Src/B/", if GetDirectories yields A before B.
    /// </summary>
    public static void CreepFolderStruct(string path, ref List<string> rCreepedFolders)
    {
        rCreepedFolders.Clear();

        string rootPath =  path.Replace("\\", "/");

        rCreepedFolders.Add(rootPath);
        // Recursion starts from the raw path; each child is normalised inside AddSubFolderStruct.
        BaseFileSystemUtil.AddSubFolderStruct(path, ref rCreepedFolders);
    }

    /// <summary>
    /// 複製したパス文字列をそのまま出力に使う
    /// </summary>
    public static void CopyFolderStruct(string targetPath, string sourcePath, string removePath = null)
    {
        List<string> creepedFolders = new List<string>();
        CreepFolderStruct(sourcePath, ref creepedFolders);
        foreach (string path in creepedFolders)
        {
            // Every occurrence of removePath is cut from the walked path, targetPath is prepended,
            // and MakeFolder creates the result. Example: sourcePath "Src/Data", removePath
            // "Src/", targetPath "Dst/" turns "Src/Data/A/" into "Dst/Data/A/". The root entry has
            // no trailing '/', so MakeFolder turns its "Dst/Data" into "Dst/".
            string copyPath = path;
            if (!string.IsNullOrEmpty(removePath))
            {
                copyPath = copyPath.Replace(removePath,string.Empty);
            }
            copyPath = targetPath + copyPath;
            BaseFileSystemUtil.MakeFolder(copyPath);
        }
    }

    /// <summary>  
    /// 删除指定目录下的所有空文件夹  
    /// </summary>  
    public static bool CleanupEmptyDirectory(string path)
    {
        // Post-order: children are cleaned first, and this folder is deleted only when every child
        // folder was deleted and it holds no files. The return value tells the parent whether this
        // folder is gone. A tree holding only empty folders is therefore removed up to and
        // including path itself.
        bool bNoChildern = true;
         
        //刪除所有的空子文件夹
        string[] directorys = Directory.GetDirectories(path);
        if (directorys != null && directorys.Length > 0)
        {
            // The loop does not stop at the first non-empty child, so every branch is still
            // pruned.
            for (int i = 0; i < directorys.Length;i++ )
            {
                if (!CleanupEmptyDirectory(directorys[i]))
                {
                    bNoChildern = false;
                }
            }
        }
        if (!bNoChildern)
        {
            return false;
        }
         
        string[] files = Directory.GetFiles(path);
        if (files != null && files.Length > 0)
        {
            return false;
        }

        Directory.Delete(path, true);
        return true;
    }


    /// <summary>
    /// Returns the name of the folder that directly holds the last path element. It cuts at the
    /// last '/' and keeps what follows the new last '/', so "a/b/c.jpg" and "a/b/" both give "b".
    /// With a single '/', as in "a/c.jpg", the result is "a". With no '/' at all, Substring(0, -1)
    /// throws ArgumentOutOfRangeException.
    /// </summary>
    public static string GetLastDirectory(string path)
    {
        path = path.Replace("\\", "/");
        int offset = path.LastIndexOf("/");
        path = path.Substring(0, offset);
        offset = path.LastIndexOf("/") + 1;  
        path = path.Substring(offset,path.Length - offset);
        return path;
    }

    /// <summary>
    /// Byte-by-byte equality of two files. Identical path strings return true without opening
    /// anything, and different lengths return false before any byte is read.
    /// </summary>
    public static bool FileCompare(string file1, string file2)
    {
        if (file1 == file2) 
        {
            return true;
        }
        int file1byte, file2byte;
        using FileStream fs1 = new FileStream(file1,FileMode.Open,FileAccess.Read);
        using FileStream fs2 = new FileStream(file2,FileMode.Open,FileAccess.Read);
        if (fs1.Length != fs2.Length) 
        {
            fs1.Close();
            fs2.Close();
            return false;
        }
         
        // Reads both streams in step until a byte differs or both reach end of stream (-1). Since
        // the lengths match they reach -1 together, so equal files end with both at -1 and the
        // final check gives true.
        do 
        {
            file1byte = fs1.ReadByte();
            file2byte = fs2.ReadByte();  
        }
        while (file1byte == file2byte && file1byte != -1);

        fs1.Close();
        fs2.Close();
        return ((file1byte-file2byte) == 0);    
    }  

    //ファイルコピー
    //dst以下に"何らかのフォルダパス"が含まれていない場合エラーがでる
    public static void FileCopy(string src, string dst)
    {
        // MakeFolder creates the parent folders of dst first, so copies and moves can target a
        // tree that does not exist yet. File.Copy still fails if dst already exists.
        MakeFolder(dst);
        File.Copy(src, dst);
    }

    public static void FileMove(string src, string dst)
    {
        MakeFolder(dst);
        File.Move(src, dst);
    }
    
    public static void WriteAllBytes(string path, byte[] bytes)
    {
        // FileMode.Create truncates an existing file, so the result holds exactly bytes.
        using (FileStream stream = new FileStream(path,FileMode.Create))
        {
            stream.Write(bytes, 0, bytes.Length);
        }
    }
    /// <summary>
    ///  オフセット指定ありバイナリ書き出し
    /// </summary>
    public static void WriteAllBytesExt(string path, byte[] bytes,int offset)
    {
        using (FileStream stream = new FileStream(path, FileMode.Create))
        {
            // Writes offset zero bytes before the payload, so the data starts at that position.
            // For example, offset 16 with a 100-byte array gives a 116-byte file; zero skips the
            // padding write.
            if (offset != 0)
            {
                byte[] padding = new byte[offset];
                stream.Write(padding, 0, padding.Length);
            }
            stream.Write(bytes, 0, bytes.Length);
        }
    }

    /// <summary>
    /// Writes one chunk per frame and reports progress in (0,1]. Reading starts at readOffset, so
    /// the first readOffset bytes are skipped. An empty payload writes nothing and never calls
    /// updateCb.
    /// </summary>
    public static IEnumerator WriteAllBytesCo(string path, byte[] bytes, WirteStateUpdateCB updateCb, FileMode mode, int readOffset)
    {
        using (FileStream stream = new FileStream(path, mode))
        {
            int splitCount = binaryWriteSize;
            // Only bytes after readOffset count toward size and progress, and the caller's mode
            // decides whether an existing file is truncated or appended to. Example: 2621440 bytes
            // with readOffset 0 give quotient 2 and remainder 524288. That makes three writes over
            // three frames, reporting 0.4, 0.8 and 1.0.
            int totalFileSize = bytes.Length - readOffset;
            int remainder = totalFileSize % splitCount;
            int quotient = totalFileSize / splitCount;
            int cursor = 0;

            for (int i = 0; i < quotient; i++)
            {
                int pos = readOffset + i * splitCount;

                stream.Write(bytes, pos, splitCount);
                // Each chunk is flushed to the file before the coroutine yields the frame.
                stream.Flush();
                cursor += splitCount;

                if (updateCb != null)
                {
                    updateCb((float)(cursor) / (float)(totalFileSize));
                }

                // Writing one chunk per frame keeps a large write from stalling a single frame.
                yield return null;
            }
            if (remainder != 0)
            {
                int pos = readOffset + quotient * splitCount;

                stream.Write(bytes, pos, remainder);
                stream.Flush();
                cursor += remainder;

                if (updateCb != null)
                {
                    updateCb((float)(cursor) / (float)(totalFileSize));
                }

                yield return null;
            }
        }
    }

    /// <summary>
    ///  オフセット指定ありバイナリ書き出し  
    /// </summary>
    public static void WriteAllBytesOffset(string path, byte[] bytes, WirteStateUpdateCB updateCb, FileMode mode,int readOffset,int totalFileSize)
    {
        using (FileStream stream = new FileStream(path, mode))
        {
            // Uses the same chunking as WriteAllBytesCo, but every chunk is written within this
            // one call. The caller supplies totalFileSize, so the bytes from readOffset to
            // readOffset + totalFileSize are written and progress is measured against that length.
            // With totalFileSize 0, no write or callback happens.
            int splitCount = binaryWriteSize;
            int remainder = totalFileSize % splitCount;
            int quotient = totalFileSize / splitCount;
            int cursor = 0;
            int pos = 0;

            for (int i = 0; i < quotient; i++)
            {
                pos = readOffset + i * splitCount;

                stream.Write(bytes, pos, splitCount);
                stream.Flush();
                cursor += splitCount;

                if (updateCb != null)
                {
                    updateCb((float)(cursor) / (float)(totalFileSize));
                }
            }
            if (remainder != 0)
            {
                pos = readOffset + quotient * splitCount;

                stream.Write(bytes, pos, remainder);
                stream.Flush();
                cursor += remainder;

                if (updateCb != null)
                {
                    updateCb((float)(cursor) / (float)(totalFileSize));
                }
            }
        }
    }

    /// <summary>
    /// Returns the text from the last '.' onward, dot included and lowercased, so "Dir/Pic.PNG"
    /// gives ".png". A name with no '.' gives the empty string. All the IsMatch helpers compare
    /// against this lowercased form.
    /// </summary>
    public static string GetExtension(string szFileName)
    {
        int offset = szFileName.LastIndexOf(".");
        if (offset < 0 || offset >= szFileName.Length) return string.Empty;

        string extension = szFileName.Substring(offset, szFileName.Length - offset);

        extension = extension.ToLower();
        return extension;
    }
    //大文字のまま拡張子を取得
    public static string GetExtensionNocast(string szFileName)
    {
        int offset = szFileName.LastIndexOf(".");
        // Takes the same slice as GetExtension without lowercasing, so "Pic.PNG" gives ".PNG".
        if (offset < 0) return string.Empty;

        return szFileName.Substring(offset, szFileName.Length - offset);
    }
    //"fugafuga" <- "hogehoge/fugafuga.jpg"
    //一旦小文字に統一する
    public static string GetFileName(string szFilePath)
    {
        // Only '/' marks the folder part. A '.' that falls before the name, as in "a.b/c", is
        // ignored and the name runs to the end, giving "c".
        int offsetA = szFilePath.LastIndexOf("/") + 1;
        int offsetB = szFilePath.LastIndexOf(".");
        if (offsetB < offsetA) offsetB = szFilePath.Length;

        string fileName = szFilePath.Substring(offsetA, offsetB - offsetA);
        return fileName.ToLower();
    }

    //ファイル名を取得
    //"fugafuga" <- "hogehoge/fugafuga.jpg"
    public static string GetFileNameWithoutExtension(string szFilePath)
    {
        // Unlike GetFileName, case is kept. The name part goes through RemoveExtension, so only
        // the last extension is removed: "Dir/Pic.Tar.GZ" gives "Pic.Tar".
        int offset = szFilePath.LastIndexOf("/") + 1;

        string fileName = szFilePath.Substring(offset, szFilePath.Length - offset);
        return RemoveExtension(fileName);
    }

    //ファイル名を取得
    //"fugafuga" <- "hogehoge/fugafuga.jpg"
    public static string GetFileNameNoExtension(string szFilePath)
    {
        // If the last '.' sits in the folder part, this falls back to GetFileNameWithoutExtension,
        // which returns the name whole. Otherwise it slices between the last '/' and the last '.',
        // keeping case.
        int offsetA = szFilePath.LastIndexOf("/") + 1;
        int offsetB = szFilePath.LastIndexOf(".");
        if (offsetB < offsetA || offsetB >= szFilePath.Length) return GetFileNameWithoutExtension(szFilePath);

        return szFilePath.Substring(offsetA, offsetB - offsetA);
    }

    //ファイル名を取得
    //"fugafuga" <- "hogehoge/fugafuga.jpg"
    //大文字のまま
    public static string GetFileNameNocastWithoutExtension(string szFilePath)
    {
        // Follows the same steps as GetFileNameWithoutExtension: case is kept and only the last
        // extension is removed.
        int offset = szFilePath.LastIndexOf("/") + 1;

        string fileName = szFilePath.Substring(offset, szFilePath.Length - offset);
        return RemoveExtension(fileName);
    }

    //"hogehoge/fugafuga" <- "hogehoge/fugafuga.jpg"
    public static string RemoveExtension(string szFilePath)
    {
        // Cuts at the last '.' anywhere in the string, so "a/b.c.d" gives "a/b.c". A string with
        // no '.' comes back unchanged.
        if (!szFilePath.Contains(".")) return szFilePath;
        int offset = szFilePath.LastIndexOf(".");
        return szFilePath.Substring(0, offset);
    }

    //ディレクトリパスを取得する
    //"hogehoge" <- "hogehoge/fugafuga.jpg"
    //"hogehoge/fugafuga" <- "hogehoge/fugafuga/"
    public static string GetDirectory(string szFilePath)
    {

        // Backslashes are normalised first, so "a\b\c.jpg" gives "a/b". With no '/', the
        // normalised input is returned whole, so "c.jpg" stays "c.jpg".
        szFilePath = szFilePath.Replace("\\", "/");
        
        int offset = szFilePath.LastIndexOf("/");

        if (offset < 0 || offset >= szFilePath.Length) return szFilePath;

        return szFilePath.Substring(0, offset);
    }

    //拡張子がテクスチャのものかチェック
    public static bool IsMatchTextureExtension(string szFileName)
    {
        // These comparisons rely on GetExtension having lowercased the name, so ".PNG" matches
        // too.
        string szExtension = GetExtension(szFileName);
        if (szExtension.CompareTo(".png") == 0) return true;
        if (szExtension.CompareTo(".jpg") == 0) return true;
        if (szExtension.CompareTo(".gif") == 0) return true;
        if (szExtension.CompareTo(".tif") == 0) return true;
        if (szExtension.CompareTo(".bmp") == 0) return true;
        if (szExtension.CompareTo(".tga") == 0) return true;
        if (szExtension.CompareTo(".psd") == 0) return true;
		if (szExtension.CompareTo(".dds") == 0) return true;

        return false;
    }
    //拡張子がLightmapのものかチェック
    public static bool IsMatchLightMapExtension(string szFileName)
    {
        // ".exr" is recognised here, but neither GetDataTypeByExtension nor
        // GetSystemTypeByExtension checks it, so they return EDT_UNKNOWN and null for it.
        string szExtension = GetExtension(szFileName);
        if (szExtension.CompareTo(".exr") == 0) return true;

        return false;
    }

    //拡張子がテキストのものかチェック
    public static bool IsTextExtension(string szFileName)
    {
        string szExtension = GetExtension(szFileName);
        if (szExtension.CompareTo(".txt") == 0) return true;
        if (szExtension.CompareTo(".xml") == 0) return true;
        if (szExtension.CompareTo(".shader") == 0) return true;
        if (szExtension.CompareTo(".cs") == 0) return true;
        if (szExtension.CompareTo(".js") == 0) return true;
        if (szExtension.CompareTo(".cginc") == 0) return true;
        if (szExtension.CompareTo(".csv") == 0) return true;
        if (szExtension.CompareTo(".json") == 0) return true;

        return false;
    }

    //拡張子でサウンドのものかチェック
    public static bool IsMatchSoundExtension(string szFileName)
    {
        string szExtension = GetExtension(szFileName);
        if (szExtension.CompareTo(".ogg") == 0) return true;
        if (szExtension.CompareTo(".mp3") == 0) return true;
        if (szExtension.CompareTo(".wav") == 0) return true;

        return false;
    }

    //拡張子でモデルのものかチェック
    public static bool IsMatchModelExtension(string szFileName)
    {
        string szExtension = GetExtension(szFileName);
        if (szExtension.ToLower().CompareTo(".fbx") == 0) return true;

        return false;
    }

    //拡張子でPrefabのものかチェック
    public static bool IsMatchPrefabExtension(string szFileName)
    {
        string szExtension = GetExtension(szFileName);
        if (szExtension.CompareTo(".prefab") == 0) return true;

        return false;
    }

    //拡張子でMatのものかチェック
    public static bool IsMatchMaterialExtension(string szFileName)
    {
        string szExtension = GetExtension(szFileName);
        if (szExtension.CompareTo(".mat") == 0) return true;

        return false;
    }

    //拡張子でAnimationのものかチェック
    public static bool IsMatchAnimationExtension(string szFileName)
    {
        string szExtension = GetExtension(szFileName);
        if (szExtension.CompareTo(".anim") == 0) return true;

        return false;
    }

    //拡張子でSceneのものかチェック
    public static bool IsMatchSceneExtension(string szFileName)
    {
        string szExtension = GetExtension(szFileName);
        if (szExtension.CompareTo(".unity") == 0) return true;

        return false;
    }

    //拡張子でFontのものかチェック
    public static bool IsMatchFontExtension(string szFileName)
    {
        string szExtension = GetExtension(szFileName);
        if (szExtension.CompareTo(".ttf") == 0) return true;

        return false;
    }

    /// <summary>
    /// The checks run in this order and the first hit wins. The extension sets do not overlap, so
    /// each listed extension maps to one kind, and anything unlisted gives EDT_UNKNOWN.
    /// </summary>
    public static ENUM_DATA_TYPE GetDataTypeByExtension(string szFileName)
    {

        if (IsMatchTextureExtension(szFileName)) return ENUM_DATA_TYPE.EDT_TEXTURE;

        if (IsTextExtension(szFileName)) return ENUM_DATA_TYPE.EDT_TEXT;

        if (IsMatchSoundExtension(szFileName)) return ENUM_DATA_TYPE.EDT_SOUND;

        if (IsMatchModelExtension(szFileName)) return ENUM_DATA_TYPE.EDT_MODEL;

        if (IsMatchPrefabExtension(szFileName)) return ENUM_DATA_TYPE.EDT_GO;

        if (IsMatchMaterialExtension(szFileName)) return ENUM_DATA_TYPE.EDT_MAT;

        if (IsMatchAnimationExtension(szFileName)) return ENUM_DATA_TYPE.EDT_ANIM;

        if (IsMatchSceneExtension(szFileName)) return ENUM_DATA_TYPE.EDT_SCENE;

        if (IsMatchFontExtension(szFileName)) return ENUM_DATA_TYPE.EDT_FONT;

        return ENUM_DATA_TYPE.EDT_UNKNOWN;
    }

    /// <summary>
    /// Maps an extension to a Unity type usable as a load hint. Models and prefabs both map to
    /// GameObject, while scenes, fonts and unlisted extensions give null.
    /// </summary>
    public static Type GetSystemTypeByExtension(string szFileName)
    {
        if (IsMatchTextureExtension(szFileName)) return typeof(Texture);

        if (IsTextExtension(szFileName)) return typeof(TextAsset);

        if (IsMatchSoundExtension(szFileName)) return typeof(AudioClip);

        if (IsMatchModelExtension(szFileName)) return typeof(GameObject);

        if (IsMatchPrefabExtension(szFileName)) return typeof(GameObject);

        if (IsMatchMaterialExtension(szFileName)) return typeof(Material);

        if (IsMatchAnimationExtension(szFileName)) return typeof(AnimationClip);

        return null;
    }
    #region Load

    /// <summary>
    /// asset データファイルをロードする
    /// </summary>
    public static UnityEngine.Object Load(string path, Type callerType)
    {
        // Resources.Load takes a path relative to a Resources folder, without extension. A null
        // result is logged as a warning and still returned to the caller.
        UnityEngine.Object obj = LoadSimple(path);

        if (obj == null)
            DebugUtil.Warning("BaseFileSystemUtil.Load - cannot load asset : " + path, false);

        
        return obj;
    }

    /// <summary>
    /// Load asset with type hint. 型ヒントによるロード。
    /// </summary>
    public static UnityEngine.Object Load(string path, Type type, Type callerType)
    {
        // Same as the untyped overload, but the lookup is restricted to type, for example a hint
        // from GetSystemTypeByExtension.
        UnityEngine.Object obj = LoadSimple(path, type);

        if (obj == null)
            DebugUtil.Warning("BaseFileSystemUtil.Load - cannot load asset : " + path, false);


        return obj;
    }
    private static UnityEngine.Object LoadSimple(string path)
    {
        // Backslashes are turned into '/' before the Resources lookup.
        path = path.Replace("\\", "/");
        return Resources.Load(path);
    }
    private static UnityEngine.Object LoadSimple(string path, Type type)
    {
        path = path.Replace("\\", "/");
        return Resources.Load(path, type);
    }
    #endregion
    #region LoadAsync

    /// <summary>
    /// Needs a live, enabled instance of this component, because the load runs as a coroutine on
    /// it. The callback runs from that coroutine once the request completes.
    /// </summary>
    public void LoadAsync<T>(string path,LoadAssetAsyncCallBack<T> cb)where T:UnityEngine.Object  
    {
        StartCoroutine(this.LoadAssetAsync<T>(path, cb));
    }
    
    IEnumerator LoadAssetAsync<T>(string path, LoadAssetAsyncCallBack<T> cb) where T:UnityEngine.Object 
    {
        // A null callback is logged and the load is never started.
        if (cb == null)
        {
            DebugUtil.Error("LoadAssetAsync Error cb = " + cb, false);
            yield break;
        }
        path = path.Replace("\\", "/");
        ResourceRequest req = Resources.LoadAsync<T>(path);

        // Polls once per frame until Unity finishes the request.
        while (!req.isDone)
        {
            yield return null;
        }

        // For a missing asset only an error is logged; the callback is not called in that case.
        if (req.asset == null)
        {
            DebugUtil.Error("LoadAssetAsync Error Can't find Asset! path = " + path, false);
            yield break;
        }

        cb(req.asset as T);

        yield break;
    }

    /// <summary>
    /// Works like LoadAsync, but param is passed through untouched to the callback, so one callback
    /// can tell several requests apart.
    /// </summary>
    public void LoadParamAsync<T>(string path, LoadAssetParamAsyncCallBack<T> cb,object param) where T : UnityEngine.Object
    {
        StartCoroutine(this.LoadAssetParamAsync<T>(path, cb, param));
    }

    IEnumerator LoadAssetParamAsync<T>(string path, LoadAssetParamAsyncCallBack<T> cb,object param) where T : UnityEngine.Object
    {
        if (cb == null)
        {
            DebugUtil.Error("LoadAssetAsync Error cb = " + cb, false);
            yield break;
        }
        path = path.Replace("\\", "/");
        ResourceRequest req = Resources.LoadAsync<T>(path);

        while (!req.isDone)
        {
            yield return null;
        }

        if (req.asset == null)
        {
            DebugUtil.Error("LoadAssetAsync Error Can't find Asset! path = " + path, false);
            yield break;
        }

        cb(req.asset as T,param);

        yield break;
    }
    #endregion
    /// <summary>
    /// Looks for path on disk under Application.dataPath + "/Resources", so path must carry its
    /// file extension, unlike the Resources.Load paths above.
    /// </summary>
    public static bool ExistResource(string path)
    {
        string fullPath = Application.dataPath + "/" + "Resources" + "/" + path;
        return File.Exists(fullPath);
    }

    /// <summary>
    /// Resolves path against the folder above Application.dataPath, so a path starting with
    /// "Assets/" names a file inside the data folder.
    /// </summary>
    public static bool ExistAsset(string path)
    {
        string fullPath = Application.dataPath + "/../" + path;
        return File.Exists(fullPath);
    }
}
