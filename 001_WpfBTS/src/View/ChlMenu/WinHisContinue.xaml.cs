/*
 * Lets the user pick an .ndax data file, reads it on a background thread through a
 * HisContinueLoading instance, and shows the test's channel, test ID, times, step index and GUID
 * in TestInfoList. The rows first hold only labels with empty values, and OnOpenFinish replaces
 * the whole list with loaded values or shows the error once loading ends. OK accepts the dialog
 * only after a file path is set, the loader's OnApply succeeds and IsCurrSvrTest returns true. The
 * read-only properties forward the loader's results, so they only carry data after a load.
 */
using BTSDALib;
using Common;
using Common.Ndc;
using Common.Resource;
using Microsoft.Win32;
using PropertyChanged;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using WpfControl.Utils;
using WpfCommon;
using WpfBTSDALib;

namespace WpfBTS.View.ChlMenu
{
    /// <summary>
    /// WinHisContinue.xaml 的交互逻辑
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public partial class WinHisContinue : WpfControl.Controls.WindowPopup
    {
        #region 字段

        /// <summary>
        /// Created once per window from the channel passed in; it keeps the state of the latest
        /// file load and backs every forwarded property below.
        /// </summary>
        private HisContinueLoading _loading;

        #endregion

        #region 属性

        public string FilePath { get; set; }

        /// <summary>
        /// Rows of label and value, bound through DataContext; after a load the whole collection is
        /// replaced rather than edited.
        /// </summary>
        public ObservableCollection<Tuple<string, string>> TestInfoList { get; set; } = new ObservableCollection<Tuple<string, string>>();

        public bool IsLoading { get; set; } = false;

        public Channel HisChl { get { return _loading.HisChl; } }

        public byte[] EsBuf { get { return _loading.EsBuf; } }

        public NdcFile NdcLast { get { return _loading.NdcLast; } }

        public Step Step { get { return _loading.Step; } }

        public uint MaxSeqID { get { return _loading.MaxSeqID; } }

        #endregion

        #region 构造

        public WinHisContinue(Channel chl)
        {
            InitializeComponent();
            _loading = new HisContinueLoading(chl);

            this.Loaded += WinHisContinue_Loaded;
            this.Closing += WinHisContinue_Closing;

            this.DataContext = this;
        }
        #endregion

        #region 事件

        private void WinHisContinue_Loaded(object sender, RoutedEventArgs e)
        {
            // Adds one placeholder row per typee value from HisChl through TestID inclusive,
            // labelled by the item's text with an empty value, so the list has its shape before
            // any file is chosen.
            for (var i = HisContinueLoading.ParamItem.typee.HisChl; i <= HisContinueLoading.ParamItem.typee.TestID; i++)
            {
                var item = new HisContinueLoading.ParamItem(i);
                TestInfoList.Add(new Tuple<string, string>(item.ToString(), string.Empty));
            }
        }

        private void WinHisContinue_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                // Stops a load still in progress when the window closes; an error from the abort
                // is only logged, so closing goes ahead.
                if (_thread != null && _thread.IsAlive)
                    _thread.Abort();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(string.Format("WinHisContinue_Closing {0}", ex.ToString()));
            }
        }

        private void ButtonSelectFile_Click(object sender, RoutedEventArgs e)
        {
            var open = new OpenFileDialog();
            open.Filter = "*.ndax|*.ndax";
            if (open.ShowDialog() == true)
            {
                FilePath = open.FileName;
                // The old values are cleared and the placeholder rows rebuilt before the new load,
                // so results from a previous file are not shown while the next one is read.
                TestInfoList.Clear();

                for (var i = HisContinueLoading.ParamItem.typee.HisChl; i <= HisContinueLoading.ParamItem.typee.TestID; i++)
                {
                    var item = new HisContinueLoading.ParamItem(i);
                    TestInfoList.Add(new Tuple<string, string>(item.ToString(), string.Empty));
                }

                // A background thread keeps the dialog responsive during the read and does not
                // keep the process alive by itself; the chosen path is passed as the thread
                // argument.
                _thread = new Thread(new ParameterizedThreadStart(RunThreadOpenFile));
                _thread.IsBackground = true;
                _thread.Start(open.FileName);
            }
        }

        private Thread _thread = null;
        private void RunThreadOpenFile(object objPath)
        {
            var path = (string)objPath;
            string errCode = string.Empty;
            Common.BTS.RefreshLanguage(RuntimeData.SysConfig.Language);
            try
            {
                // Set before the read and cleared in finally, so the bound loading state covers
                // the whole call.
                IsLoading = true;
                _loading.LoadFile(path, ref errCode);
            }
            catch (System.Threading.ThreadAbortException)
            {
                return;
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr((string.Format("HisContinueWnd.OpenFile {0}", ex.ToString())));
                // An exception's message becomes the error text, so it is reported the same way as
                // an error code set by the loader.
                errCode = ex.Message;
            }
            finally
            {
                // Runs whether the load returned or threw, reporting either the error or the
                // loaded values.
                OnOpenFinish(errCode);
                IsLoading = false;
            }
        }

        private void OnOpenFinish(object objErrCode)
        {
            try
            {
                var errCode = (string)objErrCode;
                // On any non-blank error the placeholder rows stay and no values are filled in.
                if (!string.IsNullOrWhiteSpace(errCode))
                {
                    MessageBoxEx.ShowError(string.Format(Common.Resource.Resource.OpenFileFailed + ":" + errCode), owner: null);
                    return;
                }
                // Null-conditional access leaves channel, test ID and start time null when the
                // loader has no XML test info, instead of throwing.
                TestInfoList = new ObservableCollection<Tuple<string, string>> {
                    new Tuple<string, string>(Common.Resource.Resource.ChlInfo,_loading.XmlTestInfoo?.Chl.ToString()),
                    new Tuple<string, string>(Common.Resource.Resource.testID,_loading.XmlTestInfoo?.TestID.ToString()),
                    new Tuple<string, string>(Common.Resource.Resource.StartTime,_loading.XmlTestInfoo?.StartTime),
                    new Tuple<string, string>(Common.Resource.Resource.endTime,_loading.EndTime),
                    new Tuple<string, string>(Common.Resource.Resource.stepIndex,_loading.StepIndex.ToString()),
                    new Tuple<string, string>("GUID",_loading.TestGuid),
                };
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // Only checks that a file was chosen; whether it loaded is left to OnApply below.
            if (string.IsNullOrWhiteSpace(FilePath))
            {
                MessageBoxEx.ShowError(string.Format(Common.Resource.Resource1.empty, Common.Resource.Resource.dataFile), Common.Resource.Resource.error, owner: null);
                return;
            }
            string errCode = string.Empty;
            if (!_loading.OnApply(ref errCode))
            {
                MessageBoxEx.ShowError(errCode, Common.Resource.Resource.error, owner: null);
                return;
            }
            // When IsCurrSvrTest returns false, a plain message box is shown and the dialog stays
            // open, even though OnApply has already succeeded.
            if (!_loading.IsCurrSvrTest())
            {
                MessageBox.Show(Common.Resource.Resource.noTestInfo);
                return;
            }

            // Setting DialogResult to true closes the dialog as accepted, which is what ShowDialog
            // returns to the caller.
            this.DialogResult = true;
            this.Close();
        }


        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        #endregion
    }

}
