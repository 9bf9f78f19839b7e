/*
 * Copies a marshalable structure into a byte array with its unmanaged layout. The structure goes
 * into temporary unmanaged memory and is then copied out, and the finally block frees that memory
 * even when marshaling throws.
 */
using System;
using System.Runtime.InteropServices;

namespace Common
{
    /// <summary>
    /// 结构体与字节串互换(按结构体的内存布局)
    /// </summary>
    public class StructChange
    {
        public static byte[] StructToBytes(object obj)
        {
            int size = Marshal.SizeOf(obj);
            byte[] bytes = new byte[size];
            IntPtr ptr = Marshal.AllocHGlobal(size);
            try
            {
                // fDeleteOld is false because the block was just allocated and holds no earlier
                // structure to release.
                Marshal.StructureToPtr(obj, ptr, false);
                Marshal.Copy(ptr, bytes, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            return bytes;
        }
    }
}
