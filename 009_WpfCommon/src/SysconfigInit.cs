/*
 * Loads, builds, saves and broadcasts the application's system configuration, and stores the
 * logged-in user's token on disk. LoadConfig reads SysConfigParam81.iconf from the config
 * directory when it exists and otherwise builds first-run college defaults. Both paths then get
 * the same forced overrides. SaveConfig writes RuntimeData.SysConfig back to that file and
 * triggers a refresh notice. Each Notice method starts a background thread that, under one shared
 * lock, serializes part of the runtime state to JSON and sends it by WM_COPYDATA to the main
 * window of the first process named BTSDA or BTS. The user token lives in UserToken.json and
 * counts as expired one day after its last write.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using Common;
using Common.Nda;
using static Common.Nda.Curve;
using Newtonsoft.Json;
using BTSDALib.DCIR;
using BTSDALib.GITT;

namespace WpfCommon
{
    public static class SysconfigInit
    {
        /// <summary>
        /// Every notice worker holds this lock, so no two workers interleave their language refresh
        /// and message send. The lock gives no guarantee about which waiting notice goes first.
        /// </summary>
        public static readonly object NoticRefreshAsyncLock = new object();
        /// <summary>
        /// Guards the read in GetUserToken and the write in SetUserToken, so threads of this
        /// process never read UserToken.json while another thread is writing it.
        /// </summary>
        public static readonly object usertokenRDLock = new object();
        /// <summary>
        /// Invoked by saveConfig after the file is written and the refresh thread has started, not
        /// after the other process has received the config. Because this is a public field,
        /// assigning with = replaces every earlier subscriber, while += adds one.
        /// </summary>
        public static Action ConfigSaveFinishedEvent;
        /// <summary>
        /// 加载配置
        /// </summary>
        public static SysConfigParam LoadConfig()
        {
            // An exception on either path is logged and falls through to a plain Init() result.
            // That result gets no college defaults, no language from Language.ini and no
            // SetStaticSysConfigParam overrides.
            try
            {
                var configDir = BTS.ConfigDir();
                // Creates the folder on first run, so the later save into it has somewhere to
                // write.
                if (!Directory.Exists(configDir))
                    Directory.CreateDirectory(configDir);
                // This is the same path saveConfig writes, so the next LoadConfig reads whatever
                // was last saved.
                var sysConfigPath = BTS.ConfigDir() + @"\SysConfigParam81.iconf";
                if (File.Exists(sysConfigPath))
                {
                    LogFile.LogHit("LoadConfigByIni SysConfigParam");
                    // RuntimeData.SysConfig is passed in along with the path. The returned object
                    // is the one that gets the overrides and is handed back to the caller.
                    var param = SysConfigParam.LoadConfigByIni(RuntimeData.SysConfig, sysConfigPath);
                    SetStaticSysConfigParam(param);
                    return param;
                }

                // Reached only when no saved config file exists. The DCIR and GITT singletons get
                // their curve colors and are saved, and then the college defaults are built.
                InitDCIRConfig();
                InitGITTConfig();
                var sysConfig = SetCollegeSysConfigParam();//教育版需要使用
                // The language is read as an int from Language.ini, passing "0", and cast directly
                // to Language_Tpye.
                sysConfig.Language =
                    (SysConfigParam.Language_Tpye)IniFile.ReadLocalInt("Language.ini", "language", "language", "0");
                // Applied after the language is set, just as on the load path, so first-run and
                // loaded configs leave with the same forced flags.
                SetStaticSysConfigParam(sysConfig);
                return sysConfig;
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
            }
            SysConfigParam sysConfig1 = new SysConfigParam();
            sysConfig1.Init();
            return sysConfig1;
        }

        private static SysConfigParam SetCollegeSysConfigParam()
        {
            // Created outside the try, so an exception partway through still returns this object.
            // Every setting made before the failure is kept, and the rest stay as Init() left
            // them.
            SysConfigParam sysConfig = new SysConfigParam();
            try
            {
                sysConfig.Init();
                sysConfig.sysSet.StartModee = SystemSet.StartMode.CollegeCustomized;
                sysConfig.sysSet.StartModee81 = SystemSet.StartMode81.StepMode;
                sysConfig.SysDA.ExcelThreadCount = 4;
                sysConfig.SysDA.EmptyRowCopyStep = true;
                sysConfig.AppSkinType = AppSkinType.college;
                sysConfig.SysDA.CustomReport = new CustomReportParam();
                sysConfig.SysDA.CustomReport.Init();
                // The null-conditional Count makes a null or empty ListCurve skip this block.
                // Otherwise only the first curve is hidden and the others keep their IsShow value.
                if (sysConfig.SysDA.CustomReport.ListCurve?.Count > 0)
                {
                    var firstCurve = sysConfig.SysDA.CustomReport.ListCurve.FirstOrDefault();
                    if (firstCurve != null)
                    {
                        firstCurve.IsShow = false;//默认不显示
                    }
                }

                sysConfig.SysDA.CustomReport.HasUnit = true;
                sysConfig.SysDA.CustomReport.HasAux = false;
                sysConfig.SysDA.CustomReport.HasLog = false;
                sysConfig.SysDA.CustomReport.HasFree = false;
                // Gives every Y line in every default curve the color of its own axis through
                // GetDefaultYColor, so lines on the same axis share a color.
                foreach (var parameter in sysConfig.SysDA.CustomReport.ListCurve)
                {
                    parameter.ListYLine.ForEach(line =>
                    {
                        line.Color = GetDefaultYColor(line.YAxisType);
                    });
                }

                // Each display list is a new copy of the shared college default, so editing this
                // config's lists leaves the defaults in Curve unchanged.
                sysConfig.SysDA.CustomReport.ListCycleDisplay =
                    new List<AxisType>(Curve.DefaultCycleAxisCollege);
                sysConfig.SysDA.CustomReport.ListStepDisplay =
                    new List<AxisType>(Curve.DefaultStepAxisCollege);
                sysConfig.SysDA.CustomReport.ListDetailDisplay =
                    new List<AxisType>(Curve.DefaultDetailAxisCollege);
                // DisplayFont and CellFont both use this language-dependent font name at size 12.
                var fontName = WpfCommon.Helpers.GlyphRunHelper.GetFontNameByLang();
                sysConfig.SysDA.DisplayFont = new Font(fontName, 12);
                sysConfig.sysSet.StepDisplayMode = SystemSet.StepDisplayType.SortByName;
                sysConfig.sysSet.ListStepType =
                    new List<StepType.type>(StepType.DefaulStepTypeColleges);
                sysConfig.sysSet.ListDisplayRightMenu =
                    new List<SysConfigParam.RightMenuType>(SysConfigParam.DefaultCollegeRigthMenuType);
                sysConfig.sysSet.ReportType = SystemDA.ExportType.Exce;
                sysConfig.sysSet.SaveAsNdaTypee = SystemSet.SaveAsNdaType.mty;
                sysConfig.sysSet.IsNominalSpecificCap = true;
                sysConfig.sysSet.CurveTime = 60;
                sysConfig.CellFont = new Font(fontName, 12);
                // Must come after the CellFont assignment, because the height is read from that
                // font.
                sysConfig.CellValueHeight = sysConfig.CellFont.Height;
                // Three custom unit sets, Cus1 to Cus3, are registered, and Cus2 becomes the
                // active SysUnit. SysUnit is the same object as the Cus2 entry, not a separate
                // copy.
                sysConfig.SysUnitDic = new Dictionary<Unit.UnitIndex, SystemUnit>();
                sysConfig.SysUnitDic.Add(Unit.UnitIndex.Cus1, SystemUnit.GetDefUnit(Unit.UnitIndex.Cus1));
                sysConfig.SysUnitDic.Add(Unit.UnitIndex.Cus2, SystemUnit.GetDefUnit(Unit.UnitIndex.Cus2));
                sysConfig.SysUnitDic.Add(Unit.UnitIndex.Cus3, SystemUnit.GetDefUnit(Unit.UnitIndex.Cus3));
                sysConfig.SysUnit = sysConfig.SysUnitDic[Unit.UnitIndex.Cus2];
                foreach (var systemUnit in sysConfig.SysUnitDic.Values)
                {
                    // Runs after SysUnit is picked. Because SysUnit refers to the Cus2 entry, it
                    // gets the same RadioCurr value.
                    systemUnit.RadioCurr = "3";
                }
                // Placed under the public config root rather than under ConfigDir.
                sysConfig.sysSet.StepManagerDir =
                    Path.Combine(BTS.ConfigRootPublic(), "StepManager");
                sysConfig.sysSet.RenameIfNdaExist = false;
                sysConfig.sysSet.ShowAllChls = true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
            return sysConfig;
        }

        private static void SetStaticSysConfigParam(SysConfigParam SysConfig)
        {
            // This runs on both the loaded and the first-run config. A saved false here, or a
            // saved true in any of the five cutoff-current flags below, therefore never survives a
            // load.
            SysConfig.sysSet.ExportAutoBackup = true;//默认开启自动备份

            //处理一次老版的问题
            SysConfig.sysSet.MustSetCutoffCurrWhenCCCVChg = false;
            SysConfig.sysSet.MustSetCutoffCurrWhenCCCVDCChg = false;
            SysConfig.sysSet.MustSetCutoffCurrWhenCVDChg = false;
            SysConfig.sysSet.MustSeCutoffCurrWhenCVChg = false;
            SysConfig.sysSet.MustSetCutoffCurrWhenPCCCV = false;
        }

        private static void InitDACurve(SystemDA systemDA)
        {
            // Replaces ListCurve with five new curves. The first keeps its default XType and has
            // four Y lines, one on each of the four colored axes. The next four use Status,
            // Voltage, uiCap and Voltage again as X, with one, three, one and one lines.
            systemDA.ListCurve = new List<CurveParam>();
            CurveParam curveParam = new CurveParam();
            CurveLineParam curveLineParam = new CurveLineParam();
            curveLineParam.AxisType = AxisType.uiCap;
            curveLineParam.Color = GetDefaultYColor(YAxisType.YLeft);
            curveLineParam.YAxisType = YAxisType.YLeft;
            curveParam.ListYLine.Add(curveLineParam);
            // A new line object is created each time, because changing the one already added would
            // also change the line stored in ListYLine.
            curveLineParam = new CurveLineParam();
            curveLineParam.AxisType = AxisType.CurTime;
            curveLineParam.Color = GetDefaultYColor(YAxisType.YRight);
            curveLineParam.YAxisType = YAxisType.YRight;
            curveParam.ListYLine.Add(curveLineParam);
            curveLineParam = new CurveLineParam();
            curveLineParam.AxisType = AxisType.Power;
            curveLineParam.Color = GetDefaultYColor(YAxisType.YRight1of1);
            curveLineParam.YAxisType = YAxisType.YRight1of1;
            curveParam.ListYLine.Add(curveLineParam);
            curveLineParam = new CurveLineParam();
            curveLineParam.AxisType = AxisType.DcCurr;
            curveLineParam.Color = GetDefaultYColor(YAxisType.YRight2of1);
            curveLineParam.YAxisType = YAxisType.YRight2of1;
            curveParam.ListYLine.Add(curveLineParam);
            systemDA.ListCurve.Add(curveParam);
            //状态
            curveParam = new CurveParam();
            curveParam.XType = AxisType.Status;
            curveLineParam = new CurveLineParam();
            curveLineParam.AxisType = AxisType.uiCap;
            curveLineParam.Color = GetDefaultYColor(YAxisType.YLeft);
            curveLineParam.YAxisType = YAxisType.YLeft;
            curveParam.ListYLine.Add(curveLineParam);
            systemDA.ListCurve.Add(curveParam);
            //电压
            curveParam = new CurveParam();
            curveParam.XType = AxisType.Voltage;
            curveLineParam = new CurveLineParam();
            curveLineParam.AxisType = AxisType.DcEnergy;
            curveLineParam.Color = GetDefaultYColor(YAxisType.YLeft);
            curveLineParam.YAxisType = YAxisType.YLeft;
            curveParam.ListYLine.Add(curveLineParam);
            curveLineParam = new CurveLineParam();
            curveLineParam.AxisType = AxisType.DcCap;
            curveLineParam.Color = GetDefaultYColor(YAxisType.YRight);
            curveLineParam.YAxisType = YAxisType.YRight;
            curveParam.ListYLine.Add(curveLineParam);
            curveLineParam = new CurveLineParam();
            curveLineParam.AxisType = AxisType.DcTime;
            curveLineParam.Color = GetDefaultYColor(YAxisType.YRight1of1);
            curveLineParam.YAxisType = YAxisType.YRight1of1;
            curveParam.ListYLine.Add(curveLineParam);
            systemDA.ListCurve.Add(curveParam);
            //uiCap
            curveParam = new CurveParam();
            curveParam.XType = AxisType.uiCap;
            curveLineParam = new CurveLineParam();
            curveLineParam.AxisType = AxisType.ChiralCap;
            curveLineParam.Color = GetDefaultYColor(YAxisType.YLeft);
            curveLineParam.YAxisType = YAxisType.YLeft;
            curveParam.ListYLine.Add(curveLineParam);
            systemDA.ListCurve.Add(curveParam);
            curveParam = new CurveParam();
            curveParam.XType = AxisType.Voltage;
            curveLineParam = new CurveLineParam();
            curveLineParam.AxisType = AxisType.Status;
            curveLineParam.Color = GetDefaultYColor(YAxisType.YLeft);
            curveLineParam.YAxisType = YAxisType.YLeft;
            curveParam.ListYLine.Add(curveLineParam);
            systemDA.ListCurve.Add(curveParam);

        }

        /// <summary>
        /// 获取默认的曲线颜色
        /// </summary>
        /// <param name="yAxisType"></param>
        /// <returns></returns>
        public static Color GetDefaultYColor(YAxisType yAxisType)
        {
            // YLeft, YRight, YRight1of1 and YRight2of1 each get their own hex color. Any other
            // axis type falls through to the return below, which gives the YLeft color.
            switch (yAxisType)
            {
                case YAxisType.YLeft: return ColorTranslator.FromHtml("#FF4D4D");
                case YAxisType.YRight: return ColorTranslator.FromHtml("#29ACFF");
                case YAxisType.YRight1of1: return ColorTranslator.FromHtml("#A987FF");
                case YAxisType.YRight2of1: return ColorTranslator.FromHtml("#77AC22");
            }
            return ColorTranslator.FromHtml("#FF4D4D");
        }

        /// <summary>
        /// Set by saveConfig for the length of one save and cleared in its finally block.
        /// SaveConfig calls made during that time return without saving.
        /// </summary>
        public static bool IsSaving = false;
        /// <summary>
        /// 保存配置
        /// </summary>
        public static void SaveConfig()
        {
            // A skipped call is neither queued nor retried.
            if (IsSaving)
            {
                //不知道为什么，会因为并行执行而出现异常，导致下位机无法启动
                return;
            }
            saveConfig();
        }

        private static void saveConfig()
        {
            try
            {
                IsSaving = true;
                var sysConfigPath = BTS.ConfigDir() + @"\SysConfigParam81.iconf";
                // Writes the whole RuntimeData.SysConfig to the file that LoadConfig reads.
                SysConfigParam.SaveSysConfig(RuntimeData.SysConfig, sysConfigPath);
                // Returns as soon as the refresh thread is started, so the event below fires
                // before the other process has handled the new config.
                NoticeRefreshConfig();
                // If a subscriber throws, the exception is logged like a save failure and IsSaving
                // is still cleared. If SaveSysConfig itself throws, neither the notice nor the
                // event happens.
                ConfigSaveFinishedEvent?.Invoke();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
            finally
            {
                IsSaving = false;
            }
        }

        public static void NoticeRefreshConfig()
        {
            // A background thread does the lookup and send, so the caller does not wait on the
            // lock or the message, and the thread does not keep the process alive at exit.
            new Thread(noticeRefreshConfig) { IsBackground = true }.Start();
        }

        public static void NoticeRefreshConfigUnit()
        {
            // Same thread pattern as NoticeRefreshConfig, but the worker sends only
            // SysConfig.SysUnit.
            new Thread(noticeRefreshConfigUnit) { IsBackground = true }.Start();
        }

        public static void NoticeRefreshConfigDA()
        {
            // Same thread pattern, but the worker sends only SysConfig.SysDA.
            new Thread(noticeRefreshConfigDA) { IsBackground = true }.Start();
        }

        public static void NoticeRefreshConfigCompareCurveList()
        {
            // Same thread pattern, but the worker sends RuntimeData.CompareCurveList.
            new Thread(noticeRefreshConfigCompareCurveList){IsBackground = true}.Start();
        }

        private static void noticeRefreshConfig()
        {
            try
            {
                lock (NoticRefreshAsyncLock)
                {
                    // The language is refreshed before the target is looked up, so this happens
                    // even when no target process is running.
                    BTS.RefreshLanguage(RuntimeData.SysConfig.Language, null, true);
                    // In BTS_DA start mode the target is the BTSDA process, otherwise BTS. Only
                    // the first match from GetProcessesByName is used, and when none is running
                    // nothing is sent.
                    var processByName = RuntimeData.StartType == WinStartType.BTS_DA ? "BTSDA" : "BTS";
                    System.Diagnostics.Process tartPrc =
                        System.Diagnostics.Process.GetProcessesByName(processByName)
                            .FirstOrDefault();
                    if (tartPrc != null)
                    {
                        Common.WndDefine.COPYDATASTRUCT_NDA cdData;
                        // dwData holds the RefreshConfig command value and lpData holds the JSON
                        // of the whole SysConfig.
                        cdData.dwData = new IntPtr((int)Common.WndDefine.WmCopyDataCommand.RefreshConfig);
                        var configStr = JsonConvert.SerializeObject(RuntimeData.SysConfig);
                        cdData.lpData = configStr;
                        // cbData is the Encoding.Default byte count doubled, plus one. For
                        // example, a 10-byte JSON string gives 10*2+1 = 21.
                        cdData.cbData = System.Text.Encoding.Default.GetBytes(configStr).Length * 2 + 1;
                        // The message goes to the main window handle of the process found above.
                        Common.WndDefine.SendMessage(tartPrc.MainWindowHandle, Common.WndDefine.WM_COPYDATA, 0, ref cdData);
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private static void noticeRefreshConfigUnit()
        {
            try
            {
                // Same lock, language refresh and process lookup as noticeRefreshConfig.
                lock (NoticRefreshAsyncLock)
                {
                    BTS.RefreshLanguage(RuntimeData.SysConfig.Language, null, true);
                    var processByName = RuntimeData.StartType == WinStartType.BTS_DA ? "BTSDA" : "BTS";
                    var tartPrc =
                        System.Diagnostics.Process.GetProcessesByName(processByName)
                            .FirstOrDefault();
                    if (tartPrc != null)
                    {
                        WndDefine.COPYDATASTRUCT_NDA cdData;
                        cdData.dwData = new IntPtr((int)WndDefine.WmCopyDataCommand.RefreshConfigUnit);
                        // Only SysConfig.SysUnit is serialized, under the RefreshConfigUnit
                        // command.
                        var configStr = JsonConvert.SerializeObject(RuntimeData.SysConfig.SysUnit);
                        cdData.lpData = configStr;
                        cdData.cbData = System.Text.Encoding.Default.GetBytes(configStr).Length * 2 + 1;
                        WndDefine.SendMessage(tartPrc.MainWindowHandle, WndDefine.WM_COPYDATA, 0, ref cdData);
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private static void noticeRefreshConfigDA()
        {
            try
            {
                // Same lock, language refresh and process lookup as noticeRefreshConfig.
                lock (NoticRefreshAsyncLock)
                {
                    BTS.RefreshLanguage(RuntimeData.SysConfig.Language, null, true);
                    var processByName = RuntimeData.StartType == WinStartType.BTS_DA ? "BTSDA" : "BTS";
                    var tartPrc =
                        System.Diagnostics.Process.GetProcessesByName(processByName)
                            .FirstOrDefault();
                    if (tartPrc != null)
                    {
                        WndDefine.COPYDATASTRUCT_NDA cdData;
                        cdData.dwData = new IntPtr((int)WndDefine.WmCopyDataCommand.RefreshConfigDA);
                        // Only SysConfig.SysDA is serialized, under the RefreshConfigDA command.
                        var configStr = JsonConvert.SerializeObject(RuntimeData.SysConfig.SysDA);
                        cdData.lpData = configStr;
                        cdData.cbData = System.Text.Encoding.Default.GetBytes(configStr).Length * 2 + 1;
                        WndDefine.SendMessage(tartPrc.MainWindowHandle, WndDefine.WM_COPYDATA, 0, ref cdData);
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private static void noticeRefreshConfigCompareCurveList()
        {
            try
            {
                lock (NoticRefreshAsyncLock)
                {
                    // The language is refreshed here too, even though the payload carries no part
                    // of SysConfig.
                    BTS.RefreshLanguage(RuntimeData.SysConfig.Language, null, true);
                    var processByName = RuntimeData.StartType == WinStartType.BTS_DA ? "BTSDA" : "BTS";
                    var tartPrc =
                        System.Diagnostics.Process.GetProcessesByName(processByName)
                            .FirstOrDefault();
                    if (tartPrc != null)
                    {
                        WndDefine.COPYDATASTRUCT_NDA cdData;
                        cdData.dwData = new IntPtr((int)WndDefine.WmCopyDataCommand.RefreshCompareCurveList);
                        // Sends RuntimeData.CompareCurveList under the RefreshCompareCurveList
                        // command.
                        var configStr = JsonConvert.SerializeObject(RuntimeData.CompareCurveList);
                        cdData.lpData = configStr;
                        cdData.cbData = System.Text.Encoding.Default.GetBytes(configStr).Length * 2 + 1;
                        WndDefine.SendMessage(tartPrc.MainWindowHandle, WndDefine.WM_COPYDATA, 0, ref cdData);
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }


        /// <summary>
        /// 初始化DCIR的配置
        /// </summary>
        private static void InitDCIRConfig()
        {
            // Called only on LoadConfig's first-run path. It sets the DCIR singleton's curve color
            // and saves it immediately.
            DcirConfig dcirConfig = DcirConfig.GetInstance();
            dcirConfig.DcirCurveColor= ColorTranslator.FromHtml("#A4A4A4");
            dcirConfig.Save();
        }


        /// <summary>
        /// 初始化GITT的配置
        /// </summary>
        private static void InitGITTConfig()
        {
            // Called only on LoadConfig's first-run path. It sets the GITT singleton's curve color
            // and saves it immediately.
            GittConfig gittConfig = GittConfig.GetInstance();
            gittConfig.CurveColor = ColorTranslator.FromHtml("#A4A4A4");
            gittConfig.Save();
        }



        public static WpfCommon.Service.UserInfo GetUserToken()
        {
            try
            {
                var configDir = BTS.ConfigDir();
                // Creates the config directory even though this method only reads.
                if (!Directory.Exists(configDir))
                    Directory.CreateDirectory(configDir);
                var userTokenPath = BTS.ConfigDir() + @"\UserToken.json";
                if (File.Exists(userTokenPath))
                {
                    string userjson = string.Empty;
                    // Only the file read is locked; deserialization and the age check run outside
                    // the lock.
                    lock (usertokenRDLock)
                    {
                        userjson = File.ReadAllText(userTokenPath);
                    }

                    var user = JsonConvert.DeserializeObject<WpfCommon.Service.UserInfo>(userjson);
                    // Expiry is judged by the file's last write time, not by any field in the
                    // token. A file written 25 hours ago gives null; one written 23 hours ago
                    // returns the deserialized user.
                    if (File.GetLastWriteTime(userTokenPath) < DateTime.Now.AddDays(-1))
                    {
                        return null;
                    }
                    return user;
                }

                // No file is treated the same as an expired token or an error: the result is null.
                return null;
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
            }

            return null;
        }

        public static bool SetUserToken(WpfCommon.Service.UserInfo userModel)
        {
            try
            {
                var configDir = BTS.ConfigDir();
                if (!Directory.Exists(configDir))
                    Directory.CreateDirectory(configDir);
                var userTokenPath = BTS.ConfigDir() + @"\UserToken.json";
                // A null user writes an empty file instead of deleting it. Serialization happens
                // before the lock is taken.
                var userjson = userModel == null ? "" : JsonConvert.SerializeObject(userModel);
                lock (usertokenRDLock)
                {
                    // Replaces the whole file, which also moves its last write time to now and
                    // restarts GetUserToken's one-day window.
                    File.WriteAllText(userTokenPath, userjson);
                }

                return true;
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
                // Any failure, such as a directory or write error, is logged and reported as
                // false.
                return false;
            }
        }

        public static void ClearUserToken()
        {
            try
            {
                // The token is cleared only when no process with the start-type name is running.
                // While that main process is up, the token file is left untouched.
                var processByName = RuntimeData.StartType == WinStartType.BTS_DA ? "BTSDA" : "BTS";
                var mainPrc = System.Diagnostics.Process.GetProcessesByName(processByName).FirstOrDefault();
                if (mainPrc == null)
                {
                    // Empties the file rather than deleting it.
                    SetUserToken(null);
                }
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
            }
        }

        public static void NoticeRefreshUserLogin()
        {
            // Same background-thread pattern; the worker sends the RefreshUserLogin command with
            // no payload.
            new Thread(noticeRefreshUserLogin) { IsBackground = true }.Start();
        }

        private static void noticeRefreshUserLogin()
        {
            try
            {
                // Shares the notice lock, so a login notice never overlaps a config notice.
                lock (NoticRefreshAsyncLock)
                {
                    BTS.RefreshLanguage(RuntimeData.SysConfig.Language, null, true);
                    var processByName = RuntimeData.StartType == WinStartType.BTS_DA ? "BTSDA" : "BTS";
                    var tartPrc =
                        System.Diagnostics.Process.GetProcessesByName(processByName)
                            .FirstOrDefault();
                    if (tartPrc != null)
                    {
                        WndDefine.COPYDATASTRUCT_NDA cdData;
                        cdData.dwData = new IntPtr((int)WndDefine.WmCopyDataCommand.RefreshUserLogin);
                        // No data travels with this command, so with the empty string cbData works
                        // out to 0*2+1 = 1.
                        var configStr = string.Empty;
                        cdData.lpData = configStr;
                        cdData.cbData = System.Text.Encoding.Default.GetBytes(configStr).Length * 2 + 1;
                        WndDefine.SendMessage(tartPrc.MainWindowHandle, WndDefine.WM_COPYDATA, 0, ref cdData);
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
    }
}
