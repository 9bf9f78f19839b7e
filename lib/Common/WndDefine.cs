using System;
using System.Runtime.InteropServices;

namespace Common
{
    /// <summary>
    /// 窗口消息定义: 进程间用WM_COPYDATA传字符串
    /// </summary>
    public class WndDefine
    {
        public const int WM_COPYDATA = 0x004A;

        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT_NDA
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpData;
        }

        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, ref COPYDATASTRUCT_NDA lParam);
    }
}
