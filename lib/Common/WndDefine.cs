/*
 * Declares what is needed to pass a string to another window through WM_COPYDATA: the message
 * number, the command codes carried in dwData, the data structure and the SendMessage import.
 */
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

        /// <summary>
        /// WM_COPYDATA 的 dwData: 数据的用途
        /// </summary>
        public enum WmCopyDataCommand
        {
            /// <summary>
            /// 第二个实例的启动参数(以 "####" 分隔), 已运行的实例置顶并打开
            /// </summary>
            ActiveWindow = 9000,
            RefreshConfig = 9001,
            RefreshConfigUnit = 9002,
            RefreshConfigDA = 9003,
            RefreshCompareCurveList = 9004,
            RefreshUserLogin = 9005
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT_NDA
        {
            /// <summary>
            /// cbData is the byte size of the data that lpData points to, and lpData is marshalled
            /// as a UTF-16 string.
            /// </summary>
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpData;
        }

        /// <summary>
        /// SendMessage waits until the receiving window has handled the message, and the marshalled
        /// string exists only for the length of the call.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, ref COPYDATASTRUCT_NDA lParam);
    }
}
