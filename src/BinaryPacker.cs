/*
 * Packs a list of files into one file and unpacks it again. The layout is a 24-byte header (entry
 * count, absolute data start, total size, each an Int64), then one TOC entry per file (Int64
 * offset, Int64 size, Int16 path byte length, UTF-8 path), then the file contents back to back in
 * TOC order. Pack sizes every file and fixes offsets before WritePack streams it all. UnPack and
 * ReadPackedFilesInfo read the header and TOC through ReadHeaderAndTOC, and UnPack then writes
 * each entry below BundleSystemDefine.bundleRootPath and deletes the pack. Numbers go through
 * BitConverter, so byte order follows the machine.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
///////////////////////////////////////////
/// 表紙 : ファイル全体の管理情報
/// 固定長であること。
/// Ex.
///     データ数
///     データがファイル上のどの位置から始まるか
///     このファイルの合計サイズ
///////////////////////////////////////////
public class PackFileHeader
{
    public long dataCount; // データの数
    public long dataStartOffset;// Dataの始まる場所
    public long totalDataByteSize;//このファイルの合計サイズ

    public PackFileHeader()
    {
    
    }

    /// <summary>
    /// Expects at least Size() bytes, read as three Int64 fields in the order GetByte writes them.
    /// </summary>
    public PackFileHeader(byte[] bytes)
    {
        int offset = 0;

        this.dataCount = BitConverter.ToInt64(bytes, offset);
        offset += sizeof(long);
        this.dataStartOffset = BitConverter.ToInt64(bytes, offset);
        offset += sizeof(long);
        this.totalDataByteSize = BitConverter.ToInt64(bytes, offset);
        offset += sizeof(long);
    }

    static public long Size()
    {
        return sizeof(long) + sizeof(long) + sizeof(long);
    }

    public byte[] GetByte()
    {
        // Each call adds the header length to dataStartOffset before encoding. Pack stores the TOC
        // length there, so the written value becomes the absolute position where file contents
        // begin: a 49-byte TOC gives 73. A second call would add 24 again.
        this.dataStartOffset += Size();

        byte[] WorkByte;
        byte[] header = new byte[PackFileHeader.Size()];
        int offset = 0;

        WorkByte = BitConverter.GetBytes(dataCount);
        Buffer.BlockCopy(WorkByte, 0, header, offset, WorkByte.Length);
        offset += WorkByte.Length;

        WorkByte = BitConverter.GetBytes(dataStartOffset);
        Buffer.BlockCopy(WorkByte, 0, header, offset, WorkByte.Length);
        offset += WorkByte.Length;
        WorkByte = BitConverter.GetBytes(totalDataByteSize);
        Buffer.BlockCopy(WorkByte, 0, header, offset, WorkByte.Length);
        offset += WorkByte.Length;

        return header;
    }
}
///////////////////////////////////////////
/// 包文データ情報
/// 固定長でないこと。
///////////////////////////////////////////
public class PackDataInfo
{
    public long dataFileOffset;//包文データのパック上の場所
    public long dataFileSize;//包文データの長さ
    public short dataFilePathByteSize;//包文データのパス長
    public string dataFilePath;
    
    public PackDataInfo()
    {

    }
    /// <summary>
    /// Decodes only the fixed 18-byte part of an entry. The caller reads the path bytes that
    /// follow, using dataFilePathByteSize, and passes them to MakePathStringFromBytes.
    /// </summary>
    public PackDataInfo(byte[] bytes)
    {
        int offset = 0;

        this.dataFileOffset = BitConverter.ToInt64(bytes, offset);
        offset += sizeof(long);
        this.dataFileSize = BitConverter.ToInt64(bytes, offset);
        offset += sizeof(long);
        this.dataFilePathByteSize = BitConverter.ToInt16(bytes, offset);
        offset += sizeof(long); 
    }

    public static int GetSizeExceptString()
    {
        return sizeof(long) + sizeof(long) + sizeof(short);
    }
    //string化する

    public void MakePathStringFromBytes(byte[] bytes)
    {
        dataFilePath = BaseStringUtil.ByteToString(bytes);
    }
    //byte化する
    public byte[] GetByte()
    {
        byte[] dataFileOffsetBytes = BitConverter.GetBytes(dataFileOffset);
        byte[] dataFileSizeBytes = BitConverter.GetBytes(dataFileSize);

        byte[] dataFilePathBytes = BaseStringUtil.StringToByte(dataFilePath);
        // The length prefix is recomputed from the encoded path on every call and cast to short,
        // so the encoded path must stay within 32767 bytes.
        dataFilePathByteSize = (short)dataFilePathBytes.Length;
        byte[] dataFilePathByteSizeBytes = BitConverter.GetBytes(dataFilePathByteSize);

        int offset = 0;
        byte[] dataFileInfo = new Byte[ dataFileOffsetBytes.Length + dataFileSizeBytes.Length + 
                                        dataFilePathByteSizeBytes.Length + dataFilePathBytes.Length];

        Buffer.BlockCopy(dataFileOffsetBytes, 0, dataFileInfo, offset, dataFileOffsetBytes.Length);
        offset += dataFileOffsetBytes.Length;

        Buffer.BlockCopy(dataFileSizeBytes, 0, dataFileInfo, offset, dataFileSizeBytes.Length);
        offset += dataFileSizeBytes.Length;

        Buffer.BlockCopy(dataFilePathByteSizeBytes, 0, dataFileInfo, offset, dataFilePathByteSizeBytes.Length);
        offset += dataFilePathByteSizeBytes.Length;

        Buffer.BlockCopy(dataFilePathBytes, 0, dataFileInfo, offset, dataFilePathBytes.Length);
        offset += dataFilePathBytes.Length;

        return dataFileInfo;
    }
}

///////////////////////////////////////////
/// バイナリパッカー  Header + TOC + dataFile + dataFile + dataFile...
///////////////////////////////////////////
public class BinaryPacker
{
    /// <summary>
    /// Writes the pack file dir from fileList; each path, less removePath, is the file's place
    /// under bundleRootPath, where WritePack reads it and UnPack puts it back.
    /// </summary>
    public static void Pack(string dir, List<string> fileList, string removePath)
    {
        List<PackDataInfo> dataFileInfoList = new List<PackDataInfo>();
        // tocSize adds 18 bytes plus the UTF-8 path length per file, matching what each entry's
        // GetByte produces later.
        long tocSize = 0;
        foreach (string file in fileList)
        {
            PackDataInfo info = new PackDataInfo();
            info.dataFilePath = string.IsNullOrEmpty(removePath) ? file : file.Replace(removePath, string.Empty);
            // Sizes are read here, and WritePack later reads exactly that many bytes from each
            // file.
            info.dataFileSize = new FileInfo(BundleSystemDefine.bundleRootPath + info.dataFilePath).Length;
            tocSize += PackDataInfo.GetSizeExceptString() + BaseStringUtil.StringToByte(info.dataFilePath).Length;
            dataFileInfoList.Add(info);
        }

        PackFileHeader header = new PackFileHeader();
        header.dataCount = dataFileInfoList.Count;
        header.dataStartOffset = tocSize;
        // Offsets are absolute within the pack. Example: "a.txt" (100 bytes) and "bb/c.bin" (50
        // bytes) give a TOC of 23 + 26 = 49 bytes, so contents start at 24 + 49 = 73. The first
        // entry gets offset 73, the second 173, and totalDataByteSize ends at 223.
        header.totalDataByteSize = PackFileHeader.Size() + tocSize;
        List<byte> tocBytes = new List<byte>();
        foreach (PackDataInfo info in dataFileInfoList)
        {
            // Each offset is set before that entry is encoded, so its TOC bytes carry it.
            info.dataFileOffset = header.totalDataByteSize;
            header.totalDataByteSize += info.dataFileSize;
            tocBytes.AddRange(info.GetByte());
        }
        // header.GetByte runs only after the loop, so the header carries the final total and its
        // one shift of dataStartOffset.
        WritePack(dir, header.GetByte(), tocBytes.ToArray(), dataFileInfoList);
    }

    public static bool WritePack(string packFilePath,byte[] headerBytes, byte[] tocBytes, List<PackDataInfo> dataFileInfoList)
    {
        // Writes the header, the TOC, then each file's bytes in list order, which is the order in
        // which Pack assigned their offsets. An exception inside the try is logged and returns
        // false, leaving whatever was already written. An exception from opening packFilePath is
        // outside the try and propagates.
        using (FileStream stream = new FileStream(packFilePath, FileMode.Create))
        {
            try
            {
                stream.Write(headerBytes, 0, headerBytes.Length);
                stream.Flush();

                stream.Write(tocBytes, 0, tocBytes.Length);
                stream.Flush();

                foreach (PackDataInfo dataInfo in dataFileInfoList)
                {
                    // Each source file is read whole into memory, at the size recorded in its
                    // entry.
                    FileStream readStream = new FileStream(BundleSystemDefine.bundleRootPath + dataInfo.dataFilePath, FileMode.Open);
                    byte[] fileBytes = new byte[dataInfo.dataFileSize];
                    readStream.Read(fileBytes, 0, fileBytes.Length);
                    readStream.Close();

                    stream.Write(fileBytes, 0, fileBytes.Length);
                    stream.Flush();
                }
            }
            catch
            {
                DebugUtil.Error("WritePack error! in packFilePath = " + packFilePath, false);
                return false;
            }
        }
        return true;
    }


    /// <summary>
    /// Extracts every entry, then the finally block deletes the pack whatever the outcome,
    /// including a false return. Opening the pack is outside the try, so a missing pack throws
    /// instead of returning false, and nothing is deleted.
    /// </summary>
    public static bool UnPack(string packFilePath)
    {
        List<PackDataInfo> dataFileInfoList = new List<PackDataInfo>();
        FileStream stream = new FileStream(packFilePath, FileMode.Open);
        try
        {
            int readByteSize = 0;
            PackFileHeader header;
            ReadHeaderAndTOC(stream, out header, ref dataFileInfoList, ref readByteSize);

            // readByteSize counts header and TOC bytes from the start of the file, and
            // dataStartOffset is absolute, so any gap between the end of the TOC and the data is
            // skipped. For packs made by Pack the gap is 0 (73 - 73 in the example there).
            if(header.dataStartOffset - readByteSize != 0)
            {
                 byte[] readBytes = new byte[header.dataStartOffset - readByteSize];
                 stream.Read(readBytes, 0, readBytes.Length);
            }

            // Contents are read one after another in TOC order, not by seeking to dataFileOffset,
            // which matches how WritePack lays them out. The first entry that fails to write stops
            // extraction.
            foreach (PackDataInfo info in dataFileInfoList)
            {
                byte[] readBytes = new byte[info.dataFileSize];
                stream.Read(readBytes, 0, readBytes.Length);

                if (!WriteFiledataFromPack(readBytes, info.dataFilePath))
                {
                    return false;
                }
            }
        }
        catch
        {
            DebugUtil.Error("UnPack error! in packFilePath = " + packFilePath, false);
            return false;
        }
        finally
        {
            stream.Close();
            File.Delete(packFilePath);
        }
        return true;
    }
    /// <summary>
    /// Reads only the header and TOC into dataFileInfoList and leaves the pack in place; a read
    /// error returns false.
    /// </summary>
    public static bool ReadPackedFilesInfo(string packFilePath, ref List<PackDataInfo> dataFileInfoList)
    {
        using (FileStream stream = new FileStream(packFilePath, FileMode.Open))
        {
            try
            {
                int readByteSize = 0;
                PackFileHeader header;
                ReadHeaderAndTOC(stream, out header, ref dataFileInfoList, ref readByteSize);
            }
            catch
            {
                DebugUtil.Error("ReadPackedFilesInfo error! in packFilePath = " + packFilePath, false);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Reads the header and clears the list. Then, for each of dataCount entries, it reads the
    /// 18-byte fixed part followed by exactly dataFilePathByteSize path bytes. readByteSize is
    /// added to, never reset, so callers start it at 0.
    /// </summary>
    static void ReadHeaderAndTOC(FileStream stream,out PackFileHeader header, ref List<PackDataInfo> dataFileInfoList, ref int readByteSize)
    {
            byte[] readHeaderBytes = new byte[PackFileHeader.Size()];
            stream.Read(readHeaderBytes, 0, readHeaderBytes.Length);
            readByteSize += readHeaderBytes.Length;

            header = new PackFileHeader(readHeaderBytes);

            dataFileInfoList.Clear();
                     
            for (int i = 0; i < header.dataCount; i++)
            {
                byte[] readInfoBytes = new byte[PackDataInfo.GetSizeExceptString()];
                stream.Read(readInfoBytes, 0, readInfoBytes.Length);
                readByteSize += readInfoBytes.Length;
                
                var info = new PackDataInfo(readInfoBytes);

                byte[] readBytes = new byte[info.dataFilePathByteSize];
                stream.Read(readBytes, 0, readBytes.Length);

                readByteSize += readBytes.Length;
                info.MakePathStringFromBytes(readBytes);

                dataFileInfoList.Add(info);

            }
    }

    /// <summary>
    /// path is appended to bundleRootPath as plain text, then checked to resolve inside that root.
    /// An entry that escapes is logged and rejected before any folder or file is made. An existing
    /// file is overwritten.
    /// </summary>
    public static bool WriteFiledataFromPack(byte[] readBytes,string path)
    {
        
        string fullPath = BundleSystemDefine.bundleRootPath + path;

        if (!IsUnderBundleRoot(fullPath))
        {
            DebugUtil.Error("WriteFiledataFromPack error! path is outside bundle root : " + path, false);
            return false;
        }

        string folderPath = BaseFileSystemUtil.GetDirectory(fullPath);

        if (!Directory.Exists(folderPath))
        {
            Directory.CreateDirectory(folderPath);
        }

        using (FileStream subFileStream = new FileStream(fullPath, FileMode.Create))
        {
            subFileStream.Write(readBytes, 0, readBytes.Length);
            subFileStream.Flush();
        }

        return true;
    }

    /// <summary>
    /// Both paths go through Path.GetFullPath, which resolves ".." segments. The root gets a
    /// trailing separator, so a sibling such as "bundles2" does not pass a prefix test against
    /// "bundles". Example: root "/data/bundles" and target "/data/bundles/../x" resolve to
    /// "/data/bundles/" and "/data/x", giving false. An empty root stands for the current
    /// directory, and the comparison is ordinal and case-sensitive.
    /// </summary>
    private static bool IsUnderBundleRoot(string fullPath)
    {
        string rootPath = BundleSystemDefine.bundleRootPath;
        rootPath = Path.GetFullPath(string.IsNullOrEmpty(rootPath) ? "." : rootPath);
        string separator = Path.DirectorySeparatorChar.ToString();
        if (!rootPath.EndsWith(separator))
        {
            rootPath += separator;
        }
        string targetPath = Path.GetFullPath(fullPath);
        return targetPath.StartsWith(rootPath, StringComparison.Ordinal);
    }
    
}
