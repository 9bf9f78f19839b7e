/*
 * Holds process-wide mutable state: version strings, system config, the registry wrapper, the two
 * curve lists that CurveListConfig saves, connected clients, change callbacks and the current
 * client and device-tree selection. Nothing here initializes the config or the curve lists, so
 * they stay null until other code assigns them. GetSelectedDev combines CurrClient and CurrNode to
 * find a device, and SetLocationToMainWinRightBottom places a window relative to MainWin.
 */
using Common;
using Network;
using Regedit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using WpfCommon.Models;

namespace WpfCommon
{
    public static class RuntimeData
    {
        public static string ClientVersion;
        public static string DAVersion;

        public static SysConfigParam SysConfig;
        public static BTSRegedit BTSRegedit;

        public static List<CurveParam> CompareCurveList;
        public static List<CurveParam> DACurveList;

        public static WinStartType StartType = WinStartType.BTS_Client;
        public static bool ProgramRuning = true;

        /// <summary>
        /// Clients are kept in both a dictionary and a list, and Client9 objects in a second pair.
        /// Code that adds or removes a client has to update both collections of the pair itself.
        /// </summary>
        public static Dictionary<string, Client> ClientsDic = new Dictionary<string, Client>();
        public static List<Client> Clients = new List<Client>();

        public static Dictionary<string, Client9> ClientsDic9 = new Dictionary<string, Client9>();
        public static List<Client9> Clients9 = new List<Client9>();

        private static bool? inDesignMode = null;

        /// <summary>
        /// Computed once and cached in inDesignMode. It is true when the WPF design-mode property
        /// defaults to true for FrameworkElement, or when the process name starts with devenv, and
        /// false otherwise.
        /// </summary>
        public static bool InDesignMode
        {
            get
            {
                if (!inDesignMode.HasValue)
                {
                    var prop = DesignerProperties.IsInDesignModeProperty;
                    inDesignMode = (bool)DependencyPropertyDescriptor.FromProperty(prop, typeof(FrameworkElement)).Metadata.DefaultValue;

                    if (!inDesignMode.GetValueOrDefault(false) && Process.GetCurrentProcess().ProcessName.StartsWith("devenv", StringComparison.Ordinal))
                        inDesignMode = true;
                }

                return inDesignMode.GetValueOrDefault(false);
            }
        }

        /// <summary>
        /// These callbacks are plain Action fields. Assigning one with = replaces every existing
        /// handler, while += adds one.
        /// </summary>
        public static Action LanguageChangedEvent;

        /// <summary>
        /// 系统单位设置改变
        /// </summary>
        public static Action<SystemUnit> SysUnitChangedEvent;

        /// <summary>
        /// 皮肤改变
        /// </summary>
        public static Action SkinChangedEvent;

        public static Action SysConfigChangedEvent;

        /// <summary>
        /// 当前检测到的client节点
        /// </summary>
        public static IClient CurrClient;
        /// <summary>
        /// 当前选择的设备树节点
        /// </summary>
        public static DeviceTreeNode CurrNode;
        /// <summary>
        /// 工步编辑窗体,用于传递工步编辑回来的工步
        /// </summary>
        public static Window WinStepEdier { get { return Windows.WinStepEdier; } set { Windows.WinStepEdier = value; } }
        /// <summary>
        /// 主窗体
        /// </summary>
        public static Window MainWin { get { return Windows.MainWin; } set { Windows.MainWin = value; } } //主窗体

        /// <summary>
        /// 窗体字段单独存放, 只用配置和连接时不加载WPF类型
        /// </summary>
        private static class Windows
        {
            public static Window WinStepEdier;
            public static Window MainWin;
        }

        /// <summary>
        /// 根据选择的节点获取相应设备对象
        /// </summary>
        /// <returns></returns>
        public static Device GetSelectedDev()
        {
            // Returns null when either CurrNode or CurrClient is unset. Otherwise it returns
            // whatever LookForDev gives for the node's DevType and DevID.
            Device dev = null;
            if (CurrNode != null && CurrClient != null)
            {
                dev = CurrClient.LookForDev(CurrNode.DevType, CurrNode.DevID);
            }
            return dev;
        }


        /// <summary>
        /// 设置窗体位置为主窗体右下角
        /// </summary>
        public static void SetLocationToMainWinRightBottom(Window win)
        {
            // Does nothing when there is no main window.
            if (MainWin == null)
                return;
            if (MainWin.WindowState == WindowState.Maximized || MainWin.WindowState == WindowState.Minimized)
            {
                // When the main window is maximized or minimized, the screen work area is used
                // instead of its bounds. For example, work area right 1920 and bottom 1040 with a
                // 400x300 window give Left 1920-400+8 = 1528 and Top 1040-300-38 = 702.
                Rect rect = SystemParameters.WorkArea;
                win.Left = rect.Right - win.Width + 8;
                win.Top = rect.Bottom - win.Height - 38;
            }
            else
            {
                // Reads win.Width and win.Height, so they must be set explicitly. WPF leaves them
                // NaN otherwise, which would make Left and Top NaN as well.
                win.Left = MainWin.Left + MainWin.ActualWidth - win.Width + 8;
                win.Top = MainWin.Top + MainWin.ActualHeight - win.Height - 38;
            }
        }
    }
}
