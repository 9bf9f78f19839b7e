using System;
using System.Windows.Forms;
using Common;

namespace FormHost
{
    /// <summary>
    /// 示例宿主: FormHost.exe 窗口名, 打开该名字的 WinForms 窗口, 窗口关闭或隐藏时退出
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Form form;
            switch (args.Length > 0 ? args[0] : "")
            {
                case "NwCaliUI":
                    form = new NwCaliUI.NwCaliUI("BTS Client", SysConfigParam.Language_Tpye.Chinese);
                    break;
                default:
                    Console.WriteLine("FormHost.exe NwCaliUI");
                    return;
            }
            form.VisibleChanged += (s, e) =>
            {
                if (!form.Visible)
                    Application.ExitThread();
            };
            Application.Run(form);
        }
    }
}
