using System;
using System.Windows.Forms;
using Common;

namespace FormHost
{
    /// <summary>
    /// 示例宿主: FormHost.exe 窗口名, 打开该名字的 WinForms 窗口, 窗口关闭或隐藏时退出
    /// </summary>
    static partial class Program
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
                case "CanDbcEdit":
                    form = CanDbcEditHost(args.Length > 1 ? args[1] : "");
                    break;
                default:
                    form = OpenUpgrade(args);
                    if (form == null)
                    {
                        Console.WriteLine("FormHost.exe NwCaliUI | CanDbcEdit [file.dbc] | ZwjUpdateAll | ZwjUpdateAllEx");
                        return;
                    }
                    break;
            }
            form.VisibleChanged += (s, e) =>
            {
                if (!form.Visible)
                    Application.ExitThread();
            };
            Application.Run(form);
        }

        /// <summary>
        /// DBC 编辑窗口: 打开 path 的文件, 宿主的菜单给出保存与另存为
        /// </summary>
        static Form CanDbcEditHost(string path)
        {
            Steps.CanDbcEdit edit = new Steps.CanDbcEdit(new SysConfigParam(), new DBC { DBCFilePath = path }, Steps.CanDbcEdit.ShowMode.EditMode, new Grouping(), false);
            MenuStrip menu = new MenuStrip();
            menu.Items.Add(new ToolStripMenuItem(Common.Resource.Resource.save, null, edit.btnSave_Click));
            menu.Items.Add(new ToolStripMenuItem(Common.Resource.Resource.saveAs, null, edit.btnSaveAs_Click));
            edit.Controls.Add(menu);
            edit.MainMenuStrip = menu;
            return edit;
        }
    }
}
