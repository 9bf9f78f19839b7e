/*
 * Runs the data filter dialog. Settings load from DataFilterConfig into bindable properties;
 * btnOK_Click validates them, writes them back to the config and starts a background thread.
 * RunThreadFilter sends an .nda source to one native FilterNdaData call. Any other source goes to
 * FilterData, which runs FilterNdc over each moved file and then the main file into a hidden
 * temporary folder, zips that folder into an .ndax file and deletes it. The worker reads filter
 * conditions only from _config, not from the text properties, so the config must be saved before
 * the thread starts. FinishFilter then closes the window or reports the error on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using Common;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using BTSDALib;
using BTSDALib.Commons;
using Common.Nda;
using Common.Ndc;
using Common.Resource;
using Common.Spec;
using static Common.Unit;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Dialogs;
using PropertyChanged;
using WpfControl.Utils;
using WpfCommon;
using Path = System.IO.Path;

namespace WpfBTSDALib.View
{
    public partial class WinDataFilter : WpfControl.Controls.WindowPopup, INotifyPropertyChanged
    {
        #region define
        /// <summary>
        /// Test whose file is filtered. It comes from the constructor, or is rebuilt from
        /// SourceFilePath when that path no longer matches its file name.
        /// </summary>
        private ITestInfo _testInfo;
        /// <summary>
        /// File that is already open and will be filtered. When it is null, RunThreadFilter opens
        /// SourceFilePath itself; btnOpenSourceFile_Click clears it after a new pick.
        /// </summary>
        private Common.Nda.IBTSFile _file;
        /// <summary>
        /// Saved filter settings. InitConfigData copies them into the bound properties, btnOK_Click
        /// copies them back, and the native condition blocks are built only from this object.
        /// </summary>
        private DataFilterConfig _config = new DataFilterConfig();

        /// <summary>
        /// Raised for the auto-properties below by the PropertyChanged weaving library, which also
        /// calls the OnChangedMethod targets.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region API

        /// <summary>
        /// Native filter for .nda files. It takes UTF-16 source and destination paths and a pinned
        /// FilterCnd byte block; a return of 0 means success, as FilterNdaData checks.
        /// </summary>
        [DllImport("NdcReader.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int FilterNdaData(IntPtr pSrcPath, IntPtr pDstPath, IntPtr pFilterCnd);

        /// <summary>
        /// Native filter for one .ndc file. pSeqID is a pinned UInt32 array shared by the calls in
        /// FilterNdc and dwFirstSeqID is the starting position. dwStepIndex and dwDataCount are
        /// passed by reference so native code can update them; a return of 0 means success.
        /// </summary>
        [DllImport("NdcReader.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int FilterData(IntPtr pSrcPath, IntPtr pDstPath, IntPtr pFilterCnd,
                            IntPtr pSeqID, UInt32 dwFirstSeqID, ref UInt32 dwStepIndex, ref UInt32 dwDataCount);

        #endregion

        /// <summary>
        /// Output path checked by btnOK_Click: save folder, then name, then the source's extension,
        /// with .ndax when that extension is blank. Example: folder out, name cell(1) and extension
        /// .ndax give out\cell(1).ndax, and a blank extension gives the same path. The filter
        /// methods build their own .nda or .ndax names from SaveFileName and do not read this
        /// property.
        /// </summary>
        public string FilterFilePath
        {
            get
            {
                string file = Path.Combine(FilterSaveDir, SaveFileName);
                if (!string.IsNullOrWhiteSpace(SaveFileNameExtension))
                {
                    file += SaveFileNameExtension;
                }
                else
                {
                    file += ".ndax";
                }
                
                return file;
            }
        }


        #region FilterConfig

        /// <summary>
        /// Setting this runs OnSourceFilePathChanged, which refreshes the default save name and
        /// extension and replaces _testInfo when needed.
        /// </summary>
        [OnChangedMethod(nameof(OnSourceFilePathChanged))]
        public string SourceFilePath { get; set; }

        public string FilterSaveDir { get; set; }

        public string SaveFileName { get; set; }

        public string SaveFileNameExtension { get; set; }

        public bool FilterDelErrVolt { get; set; }

        public bool FilterOpenWhenFinish { get; set; }

        public bool Del0Record { get; set; }

        /// <summary>
        /// Changing the mode resizes the window through OnIsFilterByTimeRangeChanged.
        /// </summary>
        [OnChangedMethod(nameof(OnIsFilterByTimeRangeChanged))]
        public bool IsFilterByTimeRange { get; set; }

        /// <summary>
        /// Record count used in record mode; it is sent as FilterCnd.dwFilterDataCount.
        /// </summary>
        public int FilterRecordCount { get; set; }

        /// <summary>
        /// Time fields hold display text such as mm:ss or h:mm:ss, and voltage fields hold display
        /// values. btnOK_Click converts them to seconds and base volts before saving.
        /// </summary>
        public string FilterSection1Time { get; set; }

        public string FilterSection1Volt { get; set; }

        public string FilterSection2Time1 { get; set; }

        public string FilterSection2Time2 { get; set; }

        public string FilterSection3Volt { get; set; }

        /// <summary>
        /// True while the worker runs; btnOK_Click sets it and FinishFilter clears it.
        /// </summary>
        public bool IsLoading { get; set; }

        #endregion


        /// <summary>
        /// Fills the bound properties from the saved config. FilterSaveDir is set before
        /// SourceFilePath so that the change handler compares the source folder with the loaded
        /// save folder.
        /// </summary>
        private void InitConfigData()
        {
            _config.Load();
            FilterSaveDir = _config.FilterSaveDir;
            FilterDelErrVolt = _config.FilterDelErrVolt;
            FilterOpenWhenFinish = _config.FilterOpenWhenFinish;
            Del0Record = _config.Del0Record;
            IsFilterByTimeRange = _config.IsFilterByTimeRange;
            // The change callback runs only when the value actually changes, so a stored false
            // would leave the height unset without this direct call.
            OnIsFilterByTimeRangeChanged();
            FilterRecordCount = _config.FilterRecordCount;
            // Setting the path here triggers OnSourceFilePathChanged, which derives the default
            // save name from it.
            SourceFilePath = _testInfo?.FileName();
            // 设置筛选条件初始值
            FilterSection1Time = ToDisplayTime(_config.FilterSection1Time);
            // Voltages pass through SystemUnit with UnitIndex.V so the text follows the display
            // unit; btnOK_Click reverses this with ToBaseValue.
            FilterSection1Volt = SystemUnit.ToDisplayValueStr(_config.FilterSection1Volt, UnitIndex.V, 0, true);
            FilterSection2Time1 = ToDisplayTime(_config.FilterSection2Time1);
            FilterSection2Time2 = ToDisplayTime(_config.FilterSection2Time2);
            FilterSection3Volt = SystemUnit.ToDisplayValueStr(_config.FilterSection3Volt, UnitIndex.V, 0, true);
        }

        /// <summary>
        /// Window height follows the mode: 650 in time-range mode and 500 in record mode.
        /// </summary>
        void OnIsFilterByTimeRangeChanged()
        {
            if (IsFilterByTimeRange)
            {
                this.Height = 650;
            }
            else
            {
                this.Height = 500;
            }
        }

        /// <summary>
        /// Derives the default output name from the new source. Example: source out\cell.ndax with
        /// FilterSaveDir out gives SaveFileName cell(1) and extension .ndax, so the output does not
        /// land on the source; a different save folder keeps the name cell. Any exception,
        /// including one from a null FilterSaveDir, is only logged.
        /// </summary>
        void OnSourceFilePathChanged()
        {
            try
            {
                // 更新默认的保存文件
                var sNewFileName = Path.GetFileNameWithoutExtension(SourceFilePath);
                if (FilterSaveDir.Equals(Path.GetDirectoryName(SourceFilePath)))//如果当前文件的目录等于保存所在的目录,则自动加上"(1)"
                {
                    sNewFileName += "(1)";
                }
                SaveFileName = sNewFileName;
                SaveFileNameExtension = Path.GetExtension(SourceFilePath);
                // Without a caller-supplied test of this path, one is built from the path so the
                // worker has a _testInfo to read.
                if (_testInfo == null || _testInfo.FileName() != SourceFilePath)
                {
                    // A new BTSData is created with this assembly's version string and pointed at
                    // the path.
                    BTSData data = new BTSData(Assembly.GetExecutingAssembly().GetName().Version.ToString());
                    data.FilePathName = SourceFilePath;
                    _testInfo = data;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr($"txtSourceFilePath_TextChanged {ex.ToString()}");
            }
        }

        /// <summary>
        /// Converts seconds to minutes:seconds with no hour part; 3725 gives 62:05, which
        /// ToBaseTime reads back as 3725.
        /// </summary>
        string ToDisplayTime(double dTime)
        {
            var uTime = BTS.ToUInt32(dTime);
            uint minute = uTime / 60;
            uint second = uTime % 60;
            return $"{minute:D2}:{second:D2}";
        }

        /// <summary>
        /// Accepts one to three colon-separated unsigned integers (s, m:s or h:m:s). Each part must
        /// parse as uint, so an empty string, a sign, a decimal point or a fourth part fails. Parts
        /// are not range-checked, so 1:75 counts as valid.
        /// </summary>
        bool IsTimeValid(string str)
        {
            var values = str.Split(':');
            if (values.Count() == 1)
            {
                uint second = 0;
                if (!uint.TryParse(values[0], out second))
                {
                    return false;
                }
                return true;
            }
            else if (values.Count() == 2)
            {
                uint minute = 0;
                if (!uint.TryParse(values[0], out minute))
                {
                    return false;
                }

                uint second = 0;
                if (!uint.TryParse(values[1], out second))
                {
                    return false;
                }
                return true;
            }
            else if (values.Count() == 3)
            {
                uint hour = 0;
                if (!uint.TryParse(values[0], out hour))
                {
                    return false;
                }

                uint minute = 0;
                if (!uint.TryParse(values[1], out minute))
                {
                    return false;
                }

                uint second = 0;
                if (!uint.TryParse(values[2], out second))
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Converts the same formats to seconds; for example, 4:00:00 gives 14400 and 40:00 gives
        /// 2400. Any part that does not parse, or any other number of parts, gives 0 instead of an
        /// error.
        /// </summary>
        private double ToBaseTime(string str)
        {
            var values = str.Split(':');
            if (values.Count() == 1)
            {
                uint second = 0;
                if (!uint.TryParse(values[0], out second))
                {
                    return 0;
                }

                return second;
            }
            else if (values.Count() == 2)
            {
                uint minute = 0;
                if (!uint.TryParse(values[0], out minute))
                {
                    return 0;
                }

                uint second = 0;
                if (!uint.TryParse(values[1], out second))
                {
                    return 0;
                }

                return minute * 60 + second;
            }
            else if (values.Count() == 3)
            {
                uint hour = 0;
                if (!uint.TryParse(values[0], out hour))
                {
                    return 0;
                }

                uint minute = 0;
                if (!uint.TryParse(values[1], out minute))
                {
                    return 0;
                }

                uint second = 0;
                if (!uint.TryParse(values[2], out second))
                {
                    return 0;
                }

                return hour * 3600 + minute * 60 + second;
            }
            return 0;
        }

        /// <summary>
        /// Disables the whole main grid while filtering so settings cannot change during the run.
        /// </summary>
        void SetEnable(bool bEnable)
        {
            mainGrid.IsEnabled = bEnable;
        }

        /// <summary>
        /// Worker thread started by btnOK_Click and cleared in FinishFilter.
        /// </summary>
        Thread _thread;

        /// <summary>
        /// Worker body, run off the UI thread. The finally block always calls OnFinishFilter,
        /// passing an empty string on success or the error text otherwise, including on the early
        /// return when the source cannot be opened. It closes a file only if this method opened it.
        /// </summary>
        void RunThreadFilter()
        {
            string strResponse = string.Empty;
            NdcFile ndc = null;

            try
            {
                // Reloads language resources for the configured language before Resource strings
                // are read on this thread.
                BTS.RefreshLanguage(WpfCommon.RuntimeData.SysConfig.Language, null, true);

                using (new FuncTime($"过滤文件{ _testInfo?.FileName()}"))
                {
                    // The choice uses the extension of NdaFilePath. A .nda file, in any letter
                    // case, goes to the single native .nda filter; everything else goes through
                    // the .ndc path.
                    if (Path.GetExtension(_testInfo.NdaFilePath()).ToLower() == ".nda")
                    {
                        FilterNdaData();
                    }
                    else
                    {
                        // _file is null when the caller gave no file or a new source was picked.
                        // The source is then opened here and released in finally.
                        if (_file == null)
                        {
                            string fileMsg = string.Empty;
                            // If OpenFile returns something that is not an NdcFile, the cast gives
                            // null and the run ends with OpenFileFailed.
                            ndc = Ndax.OpenFile(SourceFilePath, null, ref fileMsg) as NdcFile;
                            if (ndc == null)
                            {
                                strResponse = Resource.OpenFileFailed;
                                return;
                            }
                            _file = ndc;
                        }
                        FilterData();
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr($"RunThreadExport {ex.ToString()}");
                strResponse = ex.Message;
            }
            finally
            {
                if (ndc != null)
                {
                    Ndax.CloseFile(SourceFilePath, ndc);
                }
                OnFinishFilter(strResponse);
            }
        }

        /// <summary>
        /// Filters an .nda source in one native call, writing SaveFileName.nda into the save folder
        /// whatever SaveFileNameExtension holds. Conditions come from _config. btIsFilterByRecord
        /// is the inverse of IsFilterByTimeRange, so record mode sends 1.
        /// </summary>
        void FilterNdaData()
        {
            IntPtr pSrcPath = Marshal.StringToHGlobalUni(_testInfo.NdaFilePath());
            IntPtr pDstPath = Marshal.StringToHGlobalUni(Path.Combine(FilterSaveDir, SaveFileName + ".nda"));

            byte[] buf = StructChange.StructToBytes(new FilterCnd()
            {
                nS1Time = (UInt64)SystemUnit.ToDisplayValue(_config.FilterSection1Time, UnitIndex.s),
                dS1Volt = (UInt64)SystemUnit.ToDisplayValue(_config.FilterSection1Volt, UnitIndex.V),
                nS2Time1 = (UInt64)SystemUnit.ToDisplayValue(_config.FilterSection2Time1, UnitIndex.s),
                nS2TIme2 = (UInt64)SystemUnit.ToDisplayValue(_config.FilterSection2Time2, UnitIndex.s),
                dS3Volt = (UInt64)SystemUnit.ToDisplayValue(_config.FilterSection3Volt, UnitIndex.V),
                btIsDelErrVolt = (byte)(_config.FilterDelErrVolt ? 1 : 0),
                btIsFilterByRecord = (byte)(_config.IsFilterByTimeRange ? 0 : 1),
                dwFilterDataCount = (uint)_config.FilterRecordCount,
                btIsDel0Record = (byte)(_config.Del0Record ? 1 : 0),
            });
            // The byte block is pinned so its address stays fixed while native code reads it; the
            // handle is freed on both the success and the failure path.
            var Gch = GCHandle.Alloc(buf, GCHandleType.Pinned);
            IntPtr pFilterCnd = Gch.AddrOfPinnedObject();

            if (FilterNdaData(pSrcPath, pDstPath, pFilterCnd) == 0)
            {
                LogFile.LogDebug($"数据筛选完成");
            }
            else
            {
                LogFile.LogErr("筛选数据失败");
                Gch.Free();
                // The exception reaches the catch in RunThreadFilter, whose message becomes the
                // error shown by FinishFilter.
                throw new ExternalException(Resource.filterFailed);
            }
            Gch.Free();
        }

        /// <summary>
        /// Filters an .ndc-based source into SaveFileName.ndax. FilterNdc filters each moved file
        /// and then the main file into one temporary folder, XML test info is added, and every file
        /// in the folder is zipped. If _file is null or not an NdcFile, the method only logs and
        /// returns, and RunThreadFilter then reports success.
        /// </summary>
        void FilterData()
        {
            bool bSourceIsNdax = false;
            if (Path.GetExtension(_testInfo.FileName()).ToLower() == ".ndax")
            {
                bSourceIsNdax = true;
            }

            NdcFile ndc = _file as NdcFile;

            if (ndc == null)
            {
                LogFile.LogErr($"ndc == null");
                return;
            }

            // The work folder ExePath\NdaData\tmp is created if missing and marked hidden. Each
            // run then gets its own GUID-named subfolder, so fixed names such as data.ndc and the
            // XML copies never meet files from another run.
            string strDataPath = BTS.ExePath() + "\\NdaData";
            DirectoryInfo dInfo = new DirectoryInfo(strDataPath);
            dInfo.Create();

            strDataPath = strDataPath + "\\tmp";
            dInfo = new DirectoryInfo(strDataPath);
            dInfo.Create();
            File.SetAttributes(strDataPath, dInfo.Attributes | FileAttributes.Hidden);

            string strNewDir = strDataPath + "\\" + StrChg.BufToStr16(Guid.NewGuid().ToByteArray(), false);
            dInfo = new DirectoryInfo(strNewDir);
            dInfo.Create();

            // Running positions. Each First value starts at 1 and, after every moved file, grows
            // by the count FilterNdc returned for it. Example: if the first moved file comes back
            // with nDataCount 80, the next one starts at sequence ID 81.
            uint nStepIndex = 1;
            uint nDataCount = 0;
            uint nFirstSeqID = 1;

            uint nStepCount = 0;
            uint nFirstStepPos = 1;

            uint nLogCount = 0;
            uint nFirstLogPos = 1;
            uint nFreeCount = 0;
            uint nFirstFreePos = 1;

            string strDataFile = "data";

            // Each tuple is a moved file with its record count in Item2; that count seeds the
            // data, step, log and free counts before the call.
            foreach (Tuple<NdcFile, UInt32, Channel> curNdcFile in ndc.ListMoveNdcFile)
            {
                nDataCount = curNdcFile.Item2;
                nStepCount = curNdcFile.Item2;
                nLogCount = curNdcFile.Item2;
                nFreeCount = curNdcFile.Item2;
                FilterNdc(curNdcFile.Item1, strNewDir, strDataFile, true, ref nStepIndex,
                  nFirstSeqID, ref nDataCount,
                  nFirstStepPos, ref nStepCount,
                  nFirstLogPos, ref nLogCount,
                  nFirstFreePos, ref nFreeCount);
                nFirstSeqID = nFirstSeqID + nDataCount;
                nFirstStepPos = nFirstStepPos + nStepCount;
                nFirstLogPos = nFirstLogPos + nLogCount;
                nFirstFreePos = nFirstFreePos + nFreeCount;
            }

            // The main file goes last, using the positions built up from the moved files, with its
            // counts from DataCount(0, 0) and bMoveNdc false.
            nDataCount = _file.DataCount(0, 0);
            nStepCount = _file.DataCount(0, 0);
            nLogCount = _file.DataCount(0, 0);

            FilterNdc(ndc, strNewDir, strDataFile, false, ref nStepIndex, nFirstSeqID,
                                ref nDataCount,
                                nFirstStepPos, ref nStepCount,
                                nFirstLogPos, ref nLogCount,
                                nFirstFreePos, ref nFreeCount);

            // The archive is SaveFileName.ndax in the save folder; SharpZipLib level 3 is a low
            // compression level on its 0 to 9 scale.
            var file = File.Create(Path.Combine(FilterSaveDir, SaveFileName + ".ndax"));
            var zipStream = new ZipOutputStream(file);
            zipStream.SetLevel(3);

            // For an .ndax source, the XML files next to the main file are copied into the work
            // folder, and the copy of TestInfo.xml has its ListMoveMaxSeqID list emptied; the
            // source files are left as they are. Otherwise, when the test has a channel, test info
            // is written straight into the zip.
            if (bSourceIsNdax)
            {
                //处理主目录
                var pdir = Path.GetDirectoryName(ndc.FullFilePathMain);
                var diroi = new DirectoryInfo(pdir);
                var xmlfis = diroi.GetFiles("*.xml");
                foreach (var file2 in xmlfis)
                {
                    var source = file2.FullName;
                    var dest = Path.Combine(strNewDir, file2.Name);
                    File.Copy(source, dest);
                    if (file2.Name.IndexOf("TestInfo.xml") >= 0)
                    {
                        XmlTestInfo testInfo = new XmlTestInfo();
                        testInfo.LoadFile(dest);
                        testInfo.ListMoveMaxSeqID.Clear();
                        testInfo.Save(dest);
                    }
                }
            }
            else if (_testInfo.GetChl() != null)
            {
                _testInfo.SaveTestInfoFromService(zipStream, false);
            }

            LogFile.LogDebug($"拷贝XML文件完成");
            // 5120 * 1024 = 5,242,880 bytes of buffer for each zipped file.
            const int buffering = 5120 * 1024;

            //利用SharpZipLib,压缩打包
            var dirInfo = new DirectoryInfo(strNewDir);
            var files = dirInfo.GetFiles();
            // Every file that the filter calls and XML copies left in the work folder goes into
            // the archive under its bare file name.
            foreach (FileInfo file3 in files)
            {
                ZipHelper.ZipFile(file3.FullName, zipStream, buffering, Path.GetFileName(file3.FullName), null);
            }

            // Finish writes the zip directory before the streams close, and the work folder is
            // deleted only after the archive is complete.
            zipStream.Finish();
            zipStream.Close();
            zipStream.Dispose();
            file.Close();
            file.Dispose();
            LogFile.LogDebug($"压缩ndax文件完成");
            LogFile.LogHit($"删除筛选临时目录:{strNewDir}");
            Directory.Delete(strNewDir, true);
            LogFile.LogDebug($"数据筛选完成");
        }

        /// <summary>
        /// Filters one .ndc file set into strNewDir. The main data goes to strDataFile.ndc,
        /// followed by the step, auxiliary, DBC, log and free files, all with the same conditions
        /// and the same pinned sequence-ID array. nStepIndex carries across files, and nDataCount,
        /// nStepCount and nLogCount come back updated so the caller can advance its positions.
        /// bMoveNdc selects how auxiliary files are named.
        /// </summary>
        void FilterNdc(NdcFile ndc, string strNewDir, string strDataFile, bool bMoveNdc,
                    ref UInt32 nStepIndex, uint nFirstSeqID, ref uint nDataCount,
                    uint nFirstStepPos, ref uint nStepCount,
                    uint nFirstLogPos, ref uint nLogCount,
                    uint nFirstFreePpos, ref uint nFreePos)
        {
            // The source count is kept before the main call can change nDataCount; each auxiliary,
            // DBC and free call gets a fresh copy of it.
            uint nSrcDataCount = nDataCount;

            FilterCnd filterCnd = new FilterCnd();
            filterCnd.nS1Time = (UInt64)SystemUnit.ToDisplayValue(_config.FilterSection1Time, UnitIndex.s);
            filterCnd.dS1Volt = (UInt64)SystemUnit.ToDisplayValue(_config.FilterSection1Volt, UnitIndex.V);
            filterCnd.nS2Time1 = (UInt64)SystemUnit.ToDisplayValue(_config.FilterSection2Time1, UnitIndex.s);
            filterCnd.nS2TIme2 = (UInt64)SystemUnit.ToDisplayValue(_config.FilterSection2Time2, UnitIndex.s);
            filterCnd.dS3Volt = (UInt64)SystemUnit.ToDisplayValue(_config.FilterSection3Volt, UnitIndex.V);
            filterCnd.btIsDelErrVolt = (byte)(_config.FilterDelErrVolt ? 1 : 0);
            filterCnd.btIsFilterByRecord = (byte)(_config.IsFilterByTimeRange ? 0 : 1);
            filterCnd.dwFilterDataCount = (uint)_config.FilterRecordCount;
            filterCnd.btIsDel0Record = (byte)(_config.Del0Record ? 1 : 0);

            GCHandle Gch = GCHandle.Alloc(StructChange.StructToBytes(filterCnd), GCHandleType.Pinned);
            IntPtr pFilterCnd = Gch.AddrOfPinnedObject();

            // Sized to the source record count. After the main-data call, the same array is passed
            // to every later call in this method.
            UInt32[] dwSeqID = new UInt32[nDataCount];
            GCHandle gchSeqID = GCHandle.Alloc(dwSeqID, GCHandleType.Pinned);
            IntPtr pSeqID = gchSeqID.AddrOfPinnedObject();

            // Length of the main file's base name, used to cut that prefix off auxiliary file
            // names. Example: main cell.ndc gives 4, so aux cell_AUX_1.ndc becomes data_AUX_1.ndc.
            int nPrefixLen = Path.GetFileNameWithoutExtension(ndc.FullFilePathMain).Length;
            IntPtr pSrcFile = Marshal.StringToHGlobalUni(ndc.FullFilePathMain);
            string strDstFile = Path.Combine(strNewDir, strDataFile + ".ndc");
            IntPtr pDstFile = Marshal.StringToHGlobalUni(strDstFile);

            if (FilterData(pSrcFile, pDstFile, pFilterCnd, pSeqID, nFirstSeqID, ref nStepIndex, ref nDataCount) == 0)
            {
                LogFile.LogDebug(string.Format("过滤主通道数据{0}成功", ndc.FullFilePathMain));
            }
            else
            {
                LogFile.LogErr(string.Format("过滤主通道数据{0}失败", ndc.FullFilePathMain));
            }

            // Only plus, latest and latest-pulse versions have a separate step file, and it is
            // filtered only if it exists. It goes to data_step.ndc, starting at nFirstStepPos with
            // its own step index of 1.
            if (NdcDefine.IsPlus(ndc.RealNdcVersion) || ndc.RealNdcVersion == NdcDefine.NdcVer.NdcVerLastest
                || ndc.RealNdcVersion == NdcDefine.NdcVer.LastestPulse)
            {
                if (File.Exists(ndc.FullFilePathStep))
                {
                    pSrcFile = Marshal.StringToHGlobalUni(ndc.FullFilePathStep);
                    strDstFile = Path.Combine(strNewDir, "data_step.ndc");
                    pDstFile = Marshal.StringToHGlobalUni(strDstFile);
                    UInt32 nOriStepTemp = 1;

                    if (FilterData(pSrcFile, pDstFile, pFilterCnd, pSeqID, nFirstStepPos, ref nOriStepTemp, ref nStepCount) == 0)
                    {
                        LogFile.LogDebug(string.Format("过滤工步数据{0}成功", ndc.FullFilePathStep));
                    }
                    else
                    {
                        LogFile.LogErr(string.Format("过滤工步数据{0}失败", ndc.FullFilePathStep));
                    }
                }
            }

            /////辅助通道
            foreach (var curData in ndc.DicFullPathAux)
            {
                // Destination names depend on the version. Plus versions build
                // data_AUX_id_type_typeid.ndc for moved files and otherwise reuse the source
                // name's suffix. V3_7_1 and later use data_<id>.ndc, and older versions keep the
                // source file name.
                pSrcFile = Marshal.StringToHGlobalUni(curData.Value);

                if (NdcDefine.IsPlus(ndc.RealNdcVersion))
                {
                    if (bMoveNdc)
                    {
                        int tempId = AuxKey.GetAuxID(curData.Key);
                        int tempType = AuxKey.GetAuxType(curData.Key);
                        int tempTypeId = AuxKey.GetAuxTypeID(curData.Key);
                        ndc.GetPlusMoveAuxID(curData.Key, ndc.DicFullPathAux, ndc.DicFullPathAux);
                        string auxName = strDataFile + string.Format("_AUX_{0}_{1}_{2}.ndc", tempId, tempType, tempTypeId);
                        strDstFile = Path.Combine(strNewDir, auxName);
                    }
                    else
                    {
                        string auxName = strDataFile + Path.GetFileName(curData.Value).Substring(nPrefixLen);
                        strDstFile = Path.Combine(strNewDir, auxName);
                    }
                }
                else if (ndc.RealNdcVersion >= NdcDefine.NdcVer.NdcVerV3_7_1)
                {
                    string auxName = strDataFile + "_" + AuxKey.GetAuxID(curData.Key).ToString() + ".ndc";
                    strDstFile = Path.Combine(strNewDir, auxName);
                }
                else
                {
                    if (ndc.DicFullPathAux.ContainsKey(curData.Key))
                    {
                        strDstFile = Path.Combine(strNewDir, Path.GetFileName(ndc.DicFullPathAux[curData.Key]));
                    }
                    else
                    {
                        LogFile.LogErr(string.Format("迁移辅助通道数据{0}找不到当前对应的文件", curData.Value));
                        continue;
                    }
                }

                pDstFile = Marshal.StringToHGlobalUni(strDstFile);
                UInt32 nCurStepTemp = 1;
                // Each auxiliary call starts at step 1 with the source count, so the results of
                // one call never feed the next.
                UInt32 nSrcDataCountTemp = nSrcDataCount;

                if (FilterData(pSrcFile, pDstFile, pFilterCnd, pSeqID, nFirstSeqID, ref nCurStepTemp, ref nSrcDataCountTemp) == 0)
                {
                    LogFile.LogDebug(string.Format("过滤辅助通道数据{0}成功", curData.Value));
                }
                else
                {
                    LogFile.LogErr(string.Format("过滤辅助通道数据{0}失败", curData.Value));
                }
            }

            // Older versions keep an auxiliary index file; for the main file it is copied
            // unchanged as data_Aux.ndc rather than filtered.
            if (ndc.RealNdcVersion < NdcDefine.NdcVer.NdcVerV3_7_1 && !bMoveNdc && File.Exists(ndc.FullFilePathAuxIndex))
            {
                File.Copy(ndc.FullFilePathAuxIndex, Path.Combine(strNewDir, "data_Aux.ndc"));
            }

            //DBC辅助
            foreach (var curData in ndc.DicPathAuxDBC)
            {
                pSrcFile = Marshal.StringToHGlobalUni(curData.Value);

                // DBC files are named data_DBC<id>.ndc from the aux ID of their key.
                int nAuxTypeID = AuxKey.GetAuxID(curData.Key);
                string auxName = string.Format("data_DBC{0}.ndc", nAuxTypeID);
                strDstFile = Path.Combine(strNewDir, auxName);
                pDstFile = Marshal.StringToHGlobalUni(strDstFile);
                UInt32 nCurStepTemp = 1;
                UInt32 nSrcDataCountTemp = nSrcDataCount;

                if (FilterData(pSrcFile, pDstFile, pFilterCnd, pSeqID, nFirstSeqID, ref nCurStepTemp, ref nSrcDataCountTemp) == 0)
                {
                    LogFile.LogDebug(string.Format("过滤DBC数据{0}成功", curData.Value));
                }
                else
                {
                    LogFile.LogErr(string.Format("过滤DBC数据{0}失败", curData.Value));
                }
            }

            // The log file is filtered into data_log.ndc from nFirstLogPos, and its updated count
            // goes back to the caller through nLogCount.
            pSrcFile = Marshal.StringToHGlobalUni(ndc.FullFilePathLog);
            strDstFile = Path.Combine(strNewDir, "data_log.ndc");
            pDstFile = Marshal.StringToHGlobalUni(strDstFile);
            UInt32 nTempLogPos = 1;

            if (FilterData(pSrcFile, pDstFile, pFilterCnd, pSeqID, nFirstLogPos, ref nTempLogPos, ref nLogCount) == 0)
            {
                LogFile.LogDebug(string.Format("过滤日志数据{0}成功", ndc.FullFilePathLog));
            }
            else
            {
                LogFile.LogErr(string.Format("过滤日志数据{0}失败", ndc.FullFilePathLog));
            }

            // Free files use a condition block that differs only in btDataFlag, so the struct is
            // serialized and pinned again.
            filterCnd.btDataFlag = 0x76;
            Gch = GCHandle.Alloc(StructChange.StructToBytes(filterCnd), GCHandleType.Pinned);
            pFilterCnd = Gch.AddrOfPinnedObject();

            // Free files are named data_Free<id>.ndc and filtered the same way as the auxiliary
            // files.
            foreach (var curData in ndc.DicPathFree)
            {
                pSrcFile = Marshal.StringToHGlobalUni(curData.Value);
                int nAuxTypeID = AuxKey.GetAuxID(curData.Key);
                string auxName = string.Format("data_Free{0}.ndc", nAuxTypeID);
                strDstFile = Path.Combine(strNewDir, auxName);
                pDstFile = Marshal.StringToHGlobalUni(strDstFile);
                UInt32 nCurStepTemp = 1;
                UInt32 nSrcDataCountTemp = nSrcDataCount;

                if (FilterData(pSrcFile, pDstFile, pFilterCnd, pSeqID, nFirstSeqID, ref nCurStepTemp, ref nSrcDataCountTemp) == 0)
                {
                    LogFile.LogDebug(string.Format("过滤闲时数据{0}成功", curData.Value));
                }
                else
                {
                    LogFile.LogErr(string.Format("过滤闲时数据{0}失败", curData.Value));
                }
            }
            Gch.Free();
            gchSeqID.Free();
        }

        delegate void DelegateFinishExport(object obj);

        /// <summary>
        /// Called from the worker. Dispatcher.Invoke runs FinishFilter on the UI thread and blocks
        /// the worker until it returns; any exception from it is only logged.
        /// </summary>
        void OnFinishFilter(string strErrCode)
        {
            try
            {
                Dispatcher.Invoke((Action)(() => FinishFilter(strErrCode)));
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Restores the UI. On an empty error it closes the window, first setting DialogResult true
        /// only when FilterOpenWhenFinish is saved. Any other text is shown in a message box and
        /// the window stays open for another try.
        /// </summary>
        void FinishFilter(object obj)
        {
            IsLoading = false;
            SetEnable(true);
            _thread = null;
            string strErr = (string)obj;
            if (string.IsNullOrWhiteSpace(strErr))
            {
                if (_config.FilterOpenWhenFinish)
                {
                    Dispatcher.Invoke((Action)(() => this.DialogResult = true));
                }
                this.Close();
                return;
            }

            MessageBoxEx.Show($"{Resource.filterFailed}:{strErr}",Resource.tip);
        }

        /// <summary>
        /// Checks the inputs in order, stops at the first failure with a warning and focus on that
        /// field, then saves the settings to _config and starts the worker. The worker reads only
        /// _config, so the config updates and Save must come before the thread starts.
        /// </summary>
        void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // 校验数据源文件是否正常有效
                if (string.IsNullOrWhiteSpace(SourceFilePath))
                {
                    MessageBoxEx.ShowWarning(string.Format(Resource1.empty, Resource.dataFile), Resource.warning);
                    return;
                }

                if (string.IsNullOrWhiteSpace(FilterSaveDir))
                {
                    MessageBoxEx.ShowWarning(string.Format(Resource1.empty, Resource.savePath), Resource.warning);
                    return;
                }

                DirectoryInfo di = new DirectoryInfo(FilterSaveDir);
                di.Create();
                if (!di.Exists)
                {
                    MessageBoxEx.ShowWarning(string.Format(Resource1.DonotExist, FilterSaveDir), Resource.warning);
                    return;
                }

                if (string.IsNullOrWhiteSpace(txtSaveFileName.Text))
                {
                    MessageBoxEx.ShowWarning(string.Format(Resource1.empty, Resource.fileName), Resource.warning);
                    txtSaveFileName.Focus();
                    txtSaveFileName.SelectAll();
                    return;
                }

                // A destination identical to the source path is refused.
                string dstFileName = FilterFilePath;

                //不能是相同的数据文件路径
                if (object.Equals(dstFileName, SourceFilePath))
                {
                    MessageBoxEx.ShowWarning(Resource.dataFilePathRepeat, Resource.warning);
                    txtSaveFileName.Focus();
                    txtSaveFileName.SelectAll();
                    return;
                }

                //检测文件是否被占用
                if (ValueValidate.IsFileUsed(dstFileName))
                {
                    MessageBoxEx.ShowWarning(string.Format(Resource1.fileIsUsed, dstFileName), Resource.warning);
                    return;
                }
                // In time-range mode, all five fields must be non-empty, the three times must pass
                // IsTimeValid and both voltages must parse to a value above 0; record mode checks
                // none of these.
                if (IsFilterByTimeRange)
                {
                    // 时间过滤
                    if (string.IsNullOrWhiteSpace(FilterSection1Time))
                    {
                        MessageBoxEx.ShowWarning(Resource.valueEmpty, Resource.tip);
                        txtSection1Time.Focus();
                        txtSection1Time.SelectAll();
                        return;
                    }
                    if (string.IsNullOrWhiteSpace(FilterSection1Volt))
                    {
                        MessageBoxEx.ShowWarning(Resource.valueEmpty, Resource.tip);
                        txtSection1Volt.Focus();
                        txtSection1Volt.SelectAll();
                        return;
                    }

                    if (string.IsNullOrWhiteSpace(FilterSection2Time1))
                    {
                        MessageBoxEx.ShowWarning(Resource.valueEmpty, Resource.tip);
                        txtSection2Time1.Focus();
                        txtSection2Time1.SelectAll();
                        return;
                    }

                    if (string.IsNullOrWhiteSpace(FilterSection2Time2))
                    {
                        MessageBoxEx.ShowWarning(Resource.valueEmpty, Resource.tip);
                        txtSection2Time2.Focus();
                        txtSection2Time2.SelectAll();
                        return;
                    }

                    if (string.IsNullOrWhiteSpace(FilterSection3Volt))
                    {
                        MessageBoxEx.ShowWarning(Resource.valueEmpty, Resource.tip);
                        txtSection3Volt.Focus();
                        txtSection3Volt.SelectAll();
                        return;
                    }
                    if (!IsTimeValid(FilterSection1Time))
                    {
                        MessageBoxEx.ShowWarning(Resource.pleaseImputValidTime, Resource.tip);
                        txtSection1Time.Focus();
                        txtSection1Time.SelectAll();
                        return;
                    }
                    if (!IsTimeValid(FilterSection2Time1))
                    {
                        MessageBoxEx.ShowWarning(Resource.pleaseImputValidTime, Resource.tip);
                        txtSection2Time1.Focus();
                        txtSection2Time1.SelectAll();
                        return;
                    }
                    if (!IsTimeValid(FilterSection2Time2))
                    {
                        MessageBoxEx.ShowWarning(Resource.pleaseImputValidTime, Resource.tip);
                        txtSection2Time2.Focus();
                        txtSection2Time2.SelectAll();
                        return;
                    }
                    // double.Parse throws on non-numeric text, and the outer catch shows that as
                    // an error message.
                    if (double.Parse(FilterSection1Volt) <= 0)
                    {
                        MessageBoxEx.ShowWarning(Resource.pleaseImputValidNumber, Resource.tip);
                        txtSection1Volt.Focus();
                        txtSection1Volt.SelectAll();
                        return;
                    }
                    if (double.Parse(FilterSection3Volt) <= 0)
                    {
                        MessageBoxEx.ShowWarning(Resource.pleaseImputValidNumber, Resource.tip);
                        txtSection3Volt.Focus();
                        txtSection3Volt.SelectAll();
                        return;
                    }
                    // Times are stored in seconds and voltages in base units; for example, 10:00
                    // is saved as 600.
                    _config.IsFilterByTimeRange = true;
                    _config.FilterSection1Time = ToBaseTime(FilterSection1Time);
                    _config.FilterSection1Volt = SystemUnit.ToBaseValue(FilterSection1Volt, UnitIndex.V);
                    _config.FilterSection2Time1 = ToBaseTime(FilterSection2Time1);
                    _config.FilterSection2Time2 = ToBaseTime(FilterSection2Time2);
                    _config.FilterSection3Volt = SystemUnit.ToBaseValue(FilterSection3Volt, UnitIndex.V);
                }
                else
                {
                    // Record mode keeps the previously saved time-range values and updates only
                    // the count.
                    _config.IsFilterByTimeRange = false;
                    _config.FilterRecordCount = FilterRecordCount;
                }

                // 把当前筛选条件保存到Config
                _config.FilterSaveDir = FilterSaveDir;
                _config.Del0Record = Del0Record;
                _config.FilterDelErrVolt = FilterDelErrVolt;
                _config.FilterOpenWhenFinish = FilterOpenWhenFinish;
                _config.Save();

                // The grid is disabled and the worker runs as a background thread, so it does not
                // keep the process alive after the app exits.
                IsLoading = true;
                SetEnable(false);
                _thread = new Thread(RunThreadFilter);
                _thread.IsBackground = true;
                _thread.Start();
            }
            catch (ThreadAbortException)
            {
                LogFile.LogHit("中断数据过滤");
            }
            catch (Exception ex)
            {
                LogFile.LogErr($"btnOK_Click {ex.ToString()}");
                MessageBoxEx.Show(ex.Message, Resource.error);
            }
        }

        void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Picks a new .ndax source and remembers its folder in BTS.ini under
        /// DefaultDir/DataFilter. Clearing _file makes RunThreadFilter open the picked file instead
        /// of the one given to the constructor.
        /// </summary>
        void btnOpenSourceFile_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog openDlg = new OpenFileDialog();
                string strDir = IniFile.ReadDocuments("BTS.ini", "DefaultDir", "DataFilter");
                if (!string.IsNullOrWhiteSpace(strDir) && Directory.Exists(strDir))
                {
                    openDlg.InitialDirectory = strDir;
                }
                openDlg.Filter = "*.ndax|*.ndax";
                var bLoad = openDlg.ShowDialog();
                if (bLoad.HasValue && bLoad.Value)
                {
                    IniFile.WriteDocuments("BTS.ini", "DefaultDir", "DataFilter", Path.GetDirectoryName(openDlg.FileName));
                    SourceFilePath = openDlg.FileName;
                    _file = null;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr($"btnOpenSourceFile_Click {ex.ToString()}");
            }
        }

        /// <summary>
        /// Picks the output folder with a folder picker and remembers it under
        /// DefaultDir/DataFilterSave.
        /// </summary>
        void btnOpenSaveFile_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                CommonOpenFileDialog openDlg = new CommonOpenFileDialog();
                string strDir = IniFile.ReadDocuments("BTS.ini", "DefaultDir", "DataFilterSave");
                if (!string.IsNullOrWhiteSpace(strDir) && Directory.Exists(strDir))
                {
                    openDlg.InitialDirectory = strDir;
                }
                openDlg.IsFolderPicker = true;

                if (openDlg.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    IniFile.WriteDocuments("BTS.ini", "DefaultDir", "DataFilterSave", openDlg.FileName);
                    FilterSaveDir = openDlg.FileName;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr($"btnOpenSaveFile_Click {ex.ToString()}");
            }
        }

        /// <summary>
        /// Preset values: 10:00 (600 s), 20, 40:00 (2400 s), 01:00 (60 s), 20. Only display text is
        /// set here; btnOK_Click converts it.
        /// </summary>
        void btnC1_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FilterSection1Time = "10:00";
                FilterSection1Volt = "20";
                FilterSection2Time1 = "40:00";
                FilterSection2Time2 = "01:00";
                FilterSection3Volt = "20";
            }
            catch (Exception ex)
            {
                LogFile.LogErr($"btnC1_Click {ex.ToString()}");
            }
        }

        /// <summary>
        /// Preset values: 30:00 (1800 s), 20, 4:00:00 (14400 s), 01:00 (60 s), 20.
        /// </summary>
        void btnC2_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FilterSection1Time = "30:00";
                FilterSection1Volt = "20";
                FilterSection2Time1 = "4:00:00";
                FilterSection2Time2 = "01:00";
                FilterSection3Volt = "20";
            }
            catch (Exception ex)
            {
                LogFile.LogErr($"btnC1_Click {ex.ToString()}");
            }
        }

        /// <summary>
        /// Condition block sent to native code as bytes. Sequential layout with Pack = 1 gives 49
        /// bytes with no padding: five 8-byte fields, four bytes, a UInt32 and a byte. Field order
        /// and types must stay as they are to match the native reader. btIsDelRest is never set
        /// here and stays 0.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        struct FilterCnd
        {
            public UInt64 nS1Time;
            public double dS1Volt;
            public UInt64 nS2Time1;
            public UInt64 nS2TIme2;
            public double dS3Volt;
            public byte btIsDelErrVolt;
            public byte btIsDelRest;
            public byte btDataFlag;
            public byte btIsFilterByRecord;
            public UInt32 dwFilterDataCount;
            public byte btIsDel0Record;
        }
    }
}
