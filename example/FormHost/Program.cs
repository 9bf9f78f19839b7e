/*
 * Opens a single window of the program on its own, chosen by the first command-line argument. The
 * second argument, and for some windows the third, is a file path or a server address and port.
 * Each builder returns a Form, or null after it has already printed why nothing can open. Main
 * then runs that form as the only window of the UI thread. The host helpers wrap windows in a
 * MenuStrip whose items call the window's own save or confirm handlers. The network windows share
 * ConnectClient, which sets the database login and waits for the server's device list.
 */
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
        /// <summary>
        /// WinForms windows, the clipboard and common dialogs need a single-threaded apartment on
        /// the UI thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Form form;
            // The editors read args[1] as a file path. The network windows read the same slot
            // again as the server IP.
            string path = args.Length > 1 ? args[1] : "";
            switch (args.Length > 0 ? args[0] : "")
            {
                case "NwCaliUI":
                    form = new NwCaliUI.NwCaliUI("BTS Client", SysConfigParam.Language_Tpye.Chinese);
                    break;
                case "CanDbcEdit":
                    form = CanDbcEditHost(path);
                    break;
                case "Rs485Edit":
                    form = Rs485EditHost(path);
                    break;
                case "Rs485BinDataEdit":
                    Steps.Rs485BinDataEdit rs485Bin = new Steps.Rs485BinDataEdit(new DBC { DBCFilePath = path }, Steps.BinDataWnd.ShowMode.Normal);
                    // The save and save-as menu items call the Rs485BinDataEdit's own button
                    // handlers.
                    form = SaveMenuHost(rs485Bin, rs485Bin.btnSave_Click, rs485Bin.btnSaveAs_Click);
                    break;
                case "BinDataEditItem":
                    Steps.BinDataEdit binEdit = new Steps.BinDataEdit(new DBC { DBCFilePath = path }, Steps.BinDataWnd.ShowMode.CtrlBinData);
                    // The editor is embedded in a BinDataEditItem, so the menu goes onto that
                    // item. Save and save as still call the inner binEdit's handlers.
                    form = SaveMenuHost(new Steps.BinDataEditItem(binEdit) { Size = new System.Drawing.Size(1000, 650) }, binEdit.btnSave_Click, binEdit.btnSaveAs_Click);
                    break;
                case "NetCommWnd":
                    Steps.NetCommWnd netComm = new Steps.NetCommWnd { Size = new System.Drawing.Size(1000, 650) };
                    // Each item wraps a complete editor host with its own save menu. The CAN one
                    // opens args[1] as the .dbc file, and the RS485 one opens args[2] as the .xml
                    // file.
                    netComm.AddItem(new Steps.NetCommItem(Steps.NetCommItem.Type.CAN, CanDbcEditHost(path)));
                    netComm.AddItem(new Steps.NetCommItem(Steps.NetCommItem.Type.RS485, Rs485EditHost(args.Length > 2 ? args[2] : "")));
                    form = netComm;
                    break;
                case "N2Group":
                    Steps.TelletiaProtect.N2Group.N2Group n2 = new Steps.TelletiaProtect.N2Group.N2Group();
                    // Opens editable with the default configuration's start mode, then is filled
                    // with a fresh TelletiaPrtSafe at index 0.
                    n2.Init(true, StartMode());
                    n2.SetValue(new TelletiaPrtSafe(), 0);
                    form = n2;
                    break;
                case "N2GroupGoto":
                    Steps.TelletiaProtect.N2Group.N2GroupGoto gotoWnd = new Steps.TelletiaProtect.N2Group.N2GroupGoto { StartMode = StartMode(), ListGoto = ConditionStep.GetGotoList(path) };
                    // Shown as a modal dialog instead of through Application.Run, so Main returns
                    // as soon as it closes. Only OK prints the chosen goto list.
                    if (gotoWnd.ShowDialog() == DialogResult.OK)
                        Console.WriteLine("Goto: " + string.Join(",", gotoWnd.ListGoto.Select(ExpressionN2Group.Text)));
                    return;
                case "TelletiaPrtCCChg":
                    Steps.TelletiaProtect.TelletiaPrtCCChg ccChg = new Steps.TelletiaProtect.TelletiaPrtCCChg();
                    form = TelletiaPrtHost<Common.TelletiaPrtCCChg>(ccChg, ccChg.Init, ccChg.SetCCChg, ccChg.GetCCChg);
                    break;
                case "TelletiaPrtCVChg":
                    Steps.TelletiaProtect.TelletiaPrtCVChg cvChg = new Steps.TelletiaProtect.TelletiaPrtCVChg();
                    form = TelletiaPrtHost<Common.TelletiaPrtCVChg>(cvChg, cvChg.Init, cvChg.SetCVChg, cvChg.GetCVChg);
                    break;
                case "TelletiaPrtCCCVChg":
                    Steps.TelletiaProtect.TelletiaPrtCCCVChg cccvChg = new Steps.TelletiaProtect.TelletiaPrtCCCVChg();
                    form = TelletiaPrtHost<Common.TelletiaPrtCCCVChg>(cccvChg, cccvChg.Init, cccvChg.SetCCCVChg, cccvChg.GetCCCVChg);
                    break;
                case "TelletiaPrtCCDChg":
                    Steps.TelletiaProtect.TelletiaPrtCCDChg ccdChg = new Steps.TelletiaProtect.TelletiaPrtCCDChg();
                    form = TelletiaPrtHost<Common.TelletiaPrtCCDChg>(ccdChg, ccdChg.Init, ccdChg.SetCCDChg, ccdChg.GetCCDChg);
                    break;
                case "BusIndexMapWnd":
                    form = BusIndexMapHost(args.Length > 1 ? args[1] : "127.0.0.1", args.Length > 2 ? args[2] : "");
                    // BusIndexMapHost returns null after printing that the server reported no
                    // device, so no window opens.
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
                case "FollowStepWnd":
                    form = new Steps.FollowStepWnd();
                    break;
                case "StepEdit":
                    form = StepEditHost(path);
                    break;
                case "ExternalAdapterWnd":
                    form = ExternalAdapterHost(args.Length > 1 ? args[1] : "127.0.0.1", args.Length > 2 ? args[2] : "");
                    break;
                default:
                    // Any other first argument, including none, is tried as an upgrade window.
                    form = OpenUpgrade(args);
                    if (form == null)
                    {
                        Console.WriteLine("FormHost.exe NwCaliUI | CanDbcEdit [file.dbc] | Rs485Edit|Rs485BinDataEdit|BinDataEditItem [file.xml] | NetCommWnd [file.dbc [file.xml]] | BusIndexMapWnd [server IP [port]] | StepConfigSet | BackupSet | ExportSet | CurverConfigWnd | CtrlStepWnd | FollowStepWnd | StepEdit [file.xml] | ExternalAdapterWnd [server IP [port]] | N2Group | N2GroupGoto [goto list] | TelletiaPrtCCChg|TelletiaPrtCVChg|TelletiaPrtCCCVChg|TelletiaPrtCCDChg | ZwjUpdateAll | ZwjUpdateAllEx");
                        return;
                    }
                    break;
            }
            // Application.Run ends when the form closes, but not when it is only hidden. Ending
            // the message loop on hide as well keeps the process from running on with no visible
            // window.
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
            // A new SysConfigParam is passed without Init and with an empty Grouping, unlike
            // StepEditHost, which initialises its configuration first.
            Steps.CanDbcEdit edit = new Steps.CanDbcEdit(new SysConfigParam(), new DBC { DBCFilePath = path }, Steps.CanDbcEdit.ShowMode.EditMode, new Grouping(), false);
            return SaveMenuHost(edit, edit.btnSave_Click, edit.btnSaveAs_Click);
        }

        /// <summary>
        /// RS485 编辑窗口: 打开 path 的文件, 宿主的菜单给出保存与另存为
        /// </summary>
        static Form Rs485EditHost(string path)
        {
            Steps.Rs485Edit edit = new Steps.Rs485Edit(new SysConfigParam(), new DBC { DBCFilePath = path }, Steps.CanDbcEdit.ShowMode.EditMode, new Grouping());
            return SaveMenuHost(edit, edit.btnSave_Click, edit.btnSaveAs_Click);
        }

        /// <summary>
        /// 保护窗口: 可编辑, 以新的保护参数打开, 嵌在宿主窗口中, 宿主菜单的确定关闭它; 关闭时如调用者用 Get… 取回它的值并打印, 或打印它的拒绝
        /// </summary>
        static Form TelletiaPrtHost<T>(Form wnd, Action<bool, bool, SystemSet.StartMode> init, Action<T, int> set, Action<T> get) where T : new()
        {
            // init runs before set, and set receives a new T. The editor therefore always starts
            // from default values at index 0.
            init(true, false, StartMode());
            set(new T(), 0);
            // The host takes wnd's size as it is before embedding.
            Form host = new Form { Size = wnd.Size };
            Steps.NetCommItem.Embed(host, wnd);
            host.FormClosing += (s, e) =>
            {
                // get fills a fresh T from the editor. With DefaultValueHandling.Ignore, members
                // still at their default value are left out, so the printed JSON shows only values
                // that differ from the defaults.
                T value = new T();
                try
                {
                    get(value);
                    Console.WriteLine(Newtonsoft.Json.JsonConvert.SerializeObject(value, new Newtonsoft.Json.JsonSerializerSettings { DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore }));
                }
                catch (Exception ex)
                {
                    // Only the exception message is printed. The handler never sets e.Cancel, so
                    // the window closes either way.
                    Console.WriteLine(ex.Message);
                }
            };
            // The OK item only closes the host, which runs the FormClosing handler above.
            return MenuHost(host, new ToolStripMenuItem(Common.Resource.Resource.ok, null, (s, e) => host.Close()));
        }

        /// <summary>
        /// 编辑窗口加上宿主的菜单: 保存与另存为 (程序中由通讯窗口给出)
        /// </summary>
        static Form SaveMenuHost(Form form, EventHandler save, EventHandler saveAs)
        {
            // The handlers passed in are the editor's own button handlers, so the menu items do
            // exactly what its save and save-as buttons do.
            return MenuHost(form, new ToolStripMenuItem(Common.Resource.Resource.save, null, save), new ToolStripMenuItem(Common.Resource.Resource.saveAs, null, saveAs));
        }

        /// <summary>
        /// 窗口加上宿主的菜单
        /// </summary>
        static Form MenuHost(Form form, params ToolStripItem[] items)
        {
            MenuStrip menu = new MenuStrip();
            // Adding the strip to Controls makes it appear, and setting MainMenuStrip makes the
            // form treat it as its main menu.
            menu.Items.AddRange(items);
            form.Controls.Add(menu);
            form.MainMenuStrip = menu;
            return form;
        }

        /// <summary>
        /// 默认系统配置的启动模式
        /// </summary>
        static SystemSet.StartMode StartMode()
        {
            // A new configuration is built and initialised on every call, so each caller gets the
            // start mode as Init sets it rather than from a shared instance.
            SysConfigParam config = new SysConfigParam();
            config.Init();
            return config.sysSet.StartModee;
        }

        /// <summary>
        /// 工步编辑窗口: 打开 path 的工步文件, 保存写回该文件
        /// </summary>
        static Form StepEditHost(string path)
        {
            SysConfigParam config = new SysConfigParam();
            config.Init();
            Steps.StepEdit edit = new Steps.StepEdit(config, DevType.type.normal, 1, Steps.StepEdit.type.edit);
            // An empty or whitespace path opens a blank editor.
            if (!string.IsNullOrWhiteSpace(path))
            {
                Step step = new XmlStep().LoadFile(path, config.sysSet.ByteCodePath);
                if (step == null)
                {
                    // On failure the error code is printed and the editor still opens, without a
                    // step and without StepFilePath.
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
        static Form ExternalAdapterHost(string svrIP, string port)
        {
            return new Steps.ExternalAdapterWnd(ConnectClient(svrIP, port));
        }

        /// <summary>
        /// 数据库登录如主程序(App.InitMySql), 连上服务器(端口不给时为默认)并等它报来设备
        /// </summary>
        static Network.Client ConnectClient(string svrIP, string port)
        {
            if (!string.IsNullOrEmpty(port))
            {
                // Being static, the port holds for this and every later Client in the process.
                // int.Parse throws on a non-numeric value.
                Network.Client.SvrPort = int.Parse(port);
            }
            // These static database settings are assigned before the client and the window that
            // uses it are built.
            MySqlHelper.DbName = "bts63";
            MySqlHelper.UserName = "BtsClient";
            MySqlHelper.Pwd = "<DB_PASSWORD>";
            Network.Client client = new Network.Client(svrIP, null, Common.Version.ClientVersion.BTS_8_1_0_0, true, SysConfigParam.Language_Tpye.Chinese);
            // Waits at most 50 × 100 ms, about 5 seconds, and returns the client even with no
            // device reported. BusIndexMapHost checks for that case itself.
            for (int i = 0; i < 50 && client.LookForAllDev().Count == 0; i++)
                Thread.Sleep(100);
            return client;
        }

        /// <summary>
        /// 总线序号映射窗口: 数据库登录如主程序(App.InitMySql), 连上服务器, 取它的第一台设备
        /// </summary>
        static Form BusIndexMapHost(string svrIP, string port)
        {
            Network.Client client = ConnectClient(svrIP, port);
            Device dev = client.LookForAllDev().FirstOrDefault();
            if (dev == null)
            {
                Console.WriteLine("服务器 " + svrIP + " 没有设备");
                return null;
            }
            Steps.BusIndexMapWnd wnd = new Steps.BusIndexMapWnd(client);
            wnd.SvrIP = svrIP;
            // The UID combines the device type, narrowed to a byte, with the device ID of the
            // first reported device.
            wnd.DevUid = ValueValidate.MakeDevUid((byte)dev.DevType, dev.DevID);
            return wnd;
        }
    }
}
