/*
 * Copies marshalable structs to and from byte arrays through unmanaged memory. The static methods
 * allocate and free a fresh block on each call, while the instance methods reuse two 1024-byte
 * blocks and one write array, so Init must run before ToByteArray2 or fromBytes2 and Fini after
 * their last use.
 */
using System;
using System.Runtime.InteropServices;

public class StructBinaryConverter
{
    private static int WriteBufferSize = 1024;
    private static int ReadBufferSize = 1024;
    private IntPtr m_writePtr;
    private byte[] m_writeBuffer;
    private IntPtr m_readPtr;

    public static int getByteSize<T>()
    {
        return Marshal.SizeOf(typeof(T));
    }

    public static T fromBytes<T>(byte[] arr)
    {
        int length = Marshal.SizeOf(typeof(T));
        IntPtr ptr = Marshal.AllocHGlobal(length);
        // arr must hold at least Marshal.SizeOf(T) bytes; only that many leading bytes are read.
        Marshal.Copy(arr, 0, ptr, length);
        T obj = (T)Marshal.PtrToStructure(ptr, typeof(T));
        Marshal.FreeHGlobal(ptr);
        return obj;
    }

    public static byte[] ToByteArray<T>(T msg)
    {
        int length = Marshal.SizeOf(typeof(T));
        byte[] destination = new byte[length];
        IntPtr ptr = Marshal.AllocHGlobal(length);
        Marshal.StructureToPtr(msg, ptr, true);
        Marshal.Copy(ptr, destination, 0, length);
        Marshal.FreeHGlobal(ptr);
        return destination;
    }

    public void Init()
    {
        this.m_writeBuffer = new byte[WriteBufferSize];
        this.m_writePtr = Marshal.AllocHGlobal(WriteBufferSize);
        this.m_readPtr = Marshal.AllocHGlobal(ReadBufferSize);
    }

    public void Fini()
    {
        this.m_writeBuffer = null;
        Marshal.FreeHGlobal(this.m_writePtr);
        Marshal.FreeHGlobal(this.m_readPtr);
    }

    public int ToByteArray2<T>(T msg)
    {
        int length = Marshal.SizeOf(typeof(T));
        // Requires Marshal.SizeOf(T) to be at most WriteBufferSize, which is 1024.
        Marshal.StructureToPtr(msg, this.m_writePtr, true);
        // Only the first length bytes of writeBuffer are valid; the return value gives that count.
        Marshal.Copy(this.m_writePtr, this.m_writeBuffer, 0, length);
        return length;
    }

    public int fromBytes2<T>(byte[] arr, ref T rStruct)
    {
        // A sequential struct of two ints has a SizeOf of 8, so 8 bytes are copied from the start
        // of arr.
        int length = Marshal.SizeOf(typeof(T));
        Marshal.Copy(arr, 0, this.m_readPtr, length);
        rStruct = (T)Marshal.PtrToStructure(this.m_readPtr, typeof(T));
        return length;
    }

    public byte[] writeBuffer
    {
        get
        {
            // Returns the same array every time, so the next ToByteArray2 call overwrites data a
            // caller still holds.
            return this.m_writeBuffer;
        }
    }
}
