/*
 * A form for running calibration actions by hand. Text fields fill a shared CailBox and channel,
 * and each button queues an upload, sets a temperature or runs a tool step. The constructor
 * creates the three upload objects and then starts six background threads on their static run
 * methods. Messages from any thread go through SendTip, which moves onto the UI thread and appends
 * a timestamped line. A close by the user only hides the form, so the form and its threads live
 * on.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Common;
using Common.Cail;
using Common.Cail.Calculate;
using Common.Log;
using DorveMex.BLL;
using NWControl;

namespace NwCaliUI
{
    /// <summary>
    /// 校准窗口: 创建校准模块的对象, 开启上传线程, 每个按钮启动一项任务, 提示信息显示在下方列表
    /// </summary>
    public partial class NwCaliUI : Form, ITipLog
    {
        /// <summary>
        /// CheckLanguageChange compares against this value, so RefreshLanguage runs only on a real
        /// change.
        /// </summary>
        private SysConfigParam.Language_Tpye _language;
        /// <summary>
        /// Shared with the temperature tool and ToolOperation, with ToolWaitTime set to 3000.
        /// </summary>
        private CaliSystemConfig _configCali = new CaliSystemConfig { ToolWaitTime = 3000 };
        private TemperatureCaliTool _temperatureCaliTool;
        /// <summary>
        /// 被校准的箱子: 电压量程 5V, 电流量程 10A
        /// </summary>
        private CailBox _box = new CailBox { VoltRange = 5 };

        public NwCaliUI(string title, SysConfigParam.Language_Tpye language)
        {
            InitializeComponent();
            Text = title;
            _language = language;
            BTS.RefreshLanguage(language);
            _box.CCRangeHigh[0] = 10;

            // Created before the threads start; the instances are not kept, and each is only given
            // this form as its ITipLog.
            new CaliRTData_Upload(this);
            new CaliKBValue_Upload(this);
            new CaliTaskFinished_Up(this);
            _temperatureCaliTool = new TemperatureCaliTool(_configCali, this);
            InitTool();
            // Six background threads: for each of RT data, KB values and task completion, one
            // regular uploader and one for failed data. IsBackground lets the process exit without
            // waiting for them.
            foreach (ThreadStart run in new ThreadStart[] { CaliRTData_Upload.RunThreadUploadRTData, CaliRTData_Upload.RunThreadUpFailedData,
                CaliKBValue_Upload.RunThreadUploadKBValue, CaliKBValue_Upload.RunThreadUpFailedKBData,
                CaliTaskFinished_Up.RunThreadUploadCaliTaskFinished, CaliTaskFinished_Up.RunThreadUpFailedTaskFinished })
            {
                new Thread(run) { IsBackground = true }.Start();
            }

            // Reapplies the colours whenever the skin changes; the direct call covers the skin
            // that is active at startup.
            SkinControl.GetInstance().SkinChanged += (s, e) => ApplySkin();
            ApplySkin();
        }

        /// <summary>
        /// 工装与通道设置(需要服务器连接)
        /// </summary>
        partial void InitTool();

        /// <summary>
        /// 语言变化时切换本窗口和上传线程的语言
        /// </summary>
        public void CheckLanguageChange(SysConfigParam.Language_Tpye language)
        {
            if (language != _language)
            {
                _language = language;
                BTS.RefreshLanguage(language);
            }
        }

        public void SendTip(Leaver leaver, string msg)
        {
            // Upload threads call this off the UI thread; BeginInvoke queues the same call on the
            // UI thread without blocking the caller.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => SendTip(leaver, msg)));
                return;
            }
            lstTip.Items.Add(string.Format("{0:HH:mm:ss} [{1}] {2}", DateTime.Now, leaver, msg));
            // Scrolls so the newest line stays visible; nothing here trims the list.
            lstTip.TopIndex = lstTip.Items.Count - 1;
        }

        private void ApplySkin()
        {
            // Only the custom skin changes colours; with other skins the designer colours stay.
            if (SkinControl.GetInstance().useSkin != eSkin.eCustomSkin)
                return;
            CustomizeSkin skin = SkinControl.GetInstance().customizeSkin;
            BackColor = skin.background_Deep;
            ForeColor = skin.fontColor;
            panelTop.BackColor = skin.titleColor;
            lstTip.BackColor = skin.background_Shallow;
            lstTip.ForeColor = skin.fontColor;
        }

        /// <summary>
        /// 窗口关闭时只隐藏, 主程序再次打开时显示同一个窗口
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only closes by the user are cancelled; closes for shutdown or other reasons go
            // through, so the process can still exit.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        private CaliChannel GetChannel()
        {
            // Writes the fields into the shared _box on every call, which ConnectDev and the
            // upload records then read.
            _box.IP = txtDevIP.Text;
            // A non-numeric field makes int.Parse or long.Parse throw out of the calling handler.
            _box.DevID = int.Parse(txtDevID.Text);
            _box.dicCaliTaskID[string.Format("{0}_{1}", _box.IP, _box.DevID)] = long.Parse(txtTaskID.Text);
            _box.dicCaliTaskID[string.Format("{0}_{1}_{2}", _box.IP, _box.DevID, txtChlID.Text)] = long.Parse(txtSubTaskID.Text);
            return new CaliChannel(_box, int.Parse(txtChlID.Text));
        }

        /// <summary>
        /// 设置值(V 或 A)
        /// </summary>
        private double SetValue
        {
            // Parsed on every read under the current culture's number rules, so the text must be a
            // number such as 2.5.
            get { return double.Parse(txtSetValue.Text); }
        }

        private double MeterValue
        {
            get { return double.Parse(txtMeterValue.Text); }
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Only success is reported, so a failed login leaves no tip here.
            if (CaliRTData_Upload.GetToken_login())
                SendTip(Leaver.SUCCESS, "ERP" + Common.Resource.Resource.login + Common.Resource.Resource.success);
        }

        private void btnUploadRT_Click(object sender, EventArgs e)
        {
            CaliChannel chl = GetChannel();
            // Queues one voltage calibration record for the RT upload thread instead of sending
            // it, using the meter value as both the measured and the shown value.
            CaliRTData_Upload.AddUploadRTData(new CaliGridDate
            {
                IP = _box.IP, Dev = _box.DevID, ChlID = chl.ChlID, caliChl = chl, cali_action = 1, cali_count = 1,
                byCaliType = BoxCalc.ChlStateAddr4Coe.VOLT, dRangeVal = BoxCalc.GetRangeVal2(_box, 0, BoxCalc.ChlStateAddr4Coe.VOLT),
                SetValue = SetValue, MeterValue = MeterValue, ShowValue = MeterValue, StartTime = DateTime.Now,
            });
        }

        private void btnUploadKB_Click(object sender, EventArgs e)
        {
            CaliChannel chl = GetChannel();
            // 零点与设置值两点: K 为设置值与表值之比(放大 1000000 倍), B 为 0
            long k = (long)Math.Round(SetValue / MeterValue * 1000000);
            // With the default fields, 2.5 / 2.501 × 1000000 = 999600.16, which rounds to k =
            // 999600; that value goes into both the AD and the DA factor.
            CaliKBValue_Upload.AddUploadKBValue(new KBValue
            {
                ZwjIP = _box.IP, Devid = _box.DevID, Chlid = chl.ChlID, dicCaliTaskID = _box.dicCaliTaskID,
                byCaliType = BoxCalc.ChlStateAddr4Coe.VOLT, rangeVal = _box.VoltRange, highSetValue = SetValue,
                lAD_K = k, lDA_K = k, StartTime = DateTime.Now,
            });
        }

        private void btnTaskFinished_Click(object sender, EventArgs e)
        {
            // Uses only the task ID field and skips GetChannel, so _box is not refreshed.
            CaliTaskFinished_Up.AddUploadCaliTaskFinished(long.Parse(txtTaskID.Text));
        }

        private void btnSetTemp_Click(object sender, EventArgs e)
        {
            try
            {
                // Connects again on every press, and the finally block always closes the
                // connection, so none survives between clicks.
                _temperatureCaliTool.Connect(txtTempIP.Text);
                _temperatureCaliTool.SetTempValue(double.Parse(txtTempValue.Text));
                SendTip(Leaver.Info, string.Format("温度设置为 {0}", txtTempValue.Text));
            }
            catch (Exception ex)
            {
                // Connection and parse errors both end up as a tip instead of escaping the
                // handler.
                SendTip(Leaver.XWJ, ex.Message);
            }
            finally
            {
                _temperatureCaliTool.Close();
            }
        }
    }
}
