using System;
using System.Linq;
using System.Threading;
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
                case "BusIndexMapWnd":
                    form = BusIndexMapHost(args.Length > 1 ? args[1] : "127.0.0.1");
                    if (form == null)
                        return;
                    break;
                case "StepConfigSet":
                    SysConfigParam config = new SysConfigParam();
                    config.Init();
                    form = new Steps.StepConfigSet { SysConfig = config };
                    break;
                case "BackupSet":
                    SysConfigParam backupConfig = new SysConfigParam();
                    backupConfig.Init();
                    Steps.BackupSet backup = new Steps.BackupSet(backupConfig) { EnableModify = true };
                    backup.Set(new BackupParam());
                    form = backup;
                    break;
                case "ExportSet":
                    form = new Steps.ExportSet();
                    break;
                case "CurverConfigWnd":
                    form = new Steps.CurverConfigWnd(null);
                    break;
                case "CtrlStepWnd":
                    SysConfigParam ctrlConfig = new SysConfigParam();
                    ctrlConfig.Init();
                    form = new Steps.CtrlStepWnd { SysConfig = ctrlConfig };
                    break;
                case "StepEdit":
                    form = StepEditHost(args.Length > 1 ? args[1] : "");
                    break;
                case "ExternalAdapterWnd":
                    form = ExternalAdapterHost(args.Length > 1 ? args[1] : "127.0.0.1");
                    break;
                default:
                    form = OpenUpgrade(args);
                    if (form == null)
                    {
                        Console.WriteLine("FormHost.exe NwCaliUI | CanDbcEdit [file.dbc] | BusIndexMapWnd [server IP] | StepConfigSet | BackupSet | ExportSet | CurverConfigWnd | CtrlStepWnd | StepEdit [file.xml] | ExternalAdapterWnd [server IP] | ZwjUpdateAll | ZwjUpdateAllEx");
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

        /// <summary>
        /// 工步编辑窗口: 打开 path 的工步文件, 保存写回该文件
        /// </summary>
        static Form StepEditHost(string path)
        {
            SysConfigParam config = new SysConfigParam();
            config.Init();
            Steps.StepEdit edit = new Steps.StepEdit(config, DevType.type.normal, 1, Steps.StepEdit.type.edit);
            if (!string.IsNullOrWhiteSpace(path))
            {
                Step step = new XmlStep().LoadFile(path, config.sysSet.ByteCodePath);
                if (step == null)
                {
                    Console.WriteLine(Common.Resource.Resource.loadStepFileFailed + ":" + XmlStep.ErrCode);
                }
                else
                {
                    edit.StepFilePath = path;
                    edit.SetStep(step, false);
                }
            }
            return edit;
        }

        /// <summary>
        /// 外部适配器窗口: 连上服务器, 设备列表为服务器的设备; 发送时查写数据库(登录如主程序)
        /// </summary>
        static Form ExternalAdapterHost(string svrIP)
        {
            return new Steps.ExternalAdapterWnd(ConnectClient(svrIP));
        }

        /// <summary>
        /// 数据库登录如主程序(App.InitMySql), 连上服务器并等它报来设备
        /// </summary>
        static Network.Client ConnectClient(string svrIP)
        {
            MySqlHelper.DbName = "bts63";
            MySqlHelper.UserName = "BtsClient";
            MySqlHelper.Pwd = "<DB_PASSWORD>";
            Network.Client client = new Network.Client(svrIP, null, Common.Version.ClientVersion.BTS_8_1_0_0, true, SysConfigParam.Language_Tpye.Chinese);
            for (int i = 0; i < 50 && client.LookForAllDev().Count == 0; i++)
                Thread.Sleep(100);
            return client;
        }

        /// <summary>
        /// 总线序号映射窗口: 数据库登录如主程序(App.InitMySql), 连上服务器, 取它的第一台设备
        /// </summary>
        static Form BusIndexMapHost(string svrIP)
        {
            Network.Client client = ConnectClient(svrIP);
            Device dev = client.LookForAllDev().FirstOrDefault();
            if (dev == null)
            {
                Console.WriteLine("服务器 " + svrIP + " 没有设备");
                return null;
            }
            Steps.BusIndexMapWnd wnd = new Steps.BusIndexMapWnd(client);
            wnd.SvrIP = svrIP;
            wnd.DevUid = ValueValidate.MakeDevUid((byte)dev.DevType, dev.DevID);
            return wnd;
        }
    }
}
