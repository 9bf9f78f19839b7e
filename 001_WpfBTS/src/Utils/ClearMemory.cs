/*
 * Forces a full garbage collection, then waits for pending finalizers to run.
 */
using System;

namespace WpfBTS.Utils
{
    /// <summary>
    /// 切换设备、视图后释放旧通道视图占的内存
    /// </summary>
    public static class ClearMemory
    {
        public static void Clear()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
