/*
 * Links the calibration window to device channels, reached through the server, and to the IGBT
 * tool, reached over Modbus TCP. InitTool runs from the constructor. It builds CaliFunction,
 * ToolOperation and DoSetChlWorkPro over one client list and hooks the two buttons. Both handlers
 * first read the form's fields through GetChannel. The channel handler then connects to the device
 * and sets constant current. The tool handler opens Modbus once and keeps the master until an
 * error clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Common;
using Common.Cail;
using Common.Cail.Calculate;
using Common.Cail.CaliWorkType;
using Common.Log;
using DorveMex.BLL;
using Modbus.Device;
using Network;

namespace NwCaliUI
{
    /// <summary>
    /// 设备通道(经服务器)与 IGBT 工装(Modbus)的操作
    /// </summary>
    public partial class NwCaliUI
    {
        /// <summary>
        /// Passed to CaliFunction and ToolOperation; ConnectDev reuses the entry for a server IP
        /// and adds a new one only when none matches.
        /// </summary>
        private List<Client> _listClient = new List<Client>();
        private CaliFunction _caliFunction;
        private ToolOperation _toolOperation;
        private DoSetChlWorkPro _doSetChlWorkPro;
        /// <summary>
        /// IGBT 工装
        /// </summary>
        private CailBox _toolBox = new CailBox();

        /// <summary>
        /// Called from the constructor before the upload threads start; _configCali and this form
        /// must already exist, because ToolOperation receives both.
        /// </summary>
        partial void InitTool()
        {
            _caliFunction = new CaliFunction(_listClient);
            _toolOperation = new ToolOperation(_listClient, _configCali, _caliFunction, this);
            _doSetChlWorkPro = new DoSetChlWorkPro(_caliFunction);
            // Hooked here because the designer leaves these two buttons without Click handlers.
            btnSwitchTool.Click += btnSwitchTool_Click;
            btnSetChl.Click += btnSetChl_Click;
        }

        /// <summary>
        /// 连接设备IP上的服务器, 箱子所属设备取该设备号的第一个通道, 约 3s 内未取到时返回假
        /// </summary>
        private bool ConnectDev()
        {
            // One Client per server IP, so a second press for the same IP reuses the existing
            // connection instead of opening another.
            Client client = _listClient.FirstOrDefault(c => c.SvrIP == _box.IP);
            if (client == null)
            {
                client = new Client(_box.IP, this, Common.Version.ClientVersion.BTS_8_1_0_0, true, _language);
                _listClient.Add(client);
            }
            // Cleared first, so a device found on an earlier call never survives a failed lookup.
            _box.dev = null;
            // Polls up to 60 times with 50 ms pauses, about 3 s in all, because a new client may
            // not have listed its channels yet; the loop stops as soon as a channel with the
            // matching device ID appears.
            for (int i = 0; i < 60 && _box.dev == null; i++)
            {
                _box.dev = client.LookForAllChls().FirstOrDefault(c => c.DevID == _box.DevID);
                if (_box.dev == null)
                    Thread.Sleep(50);
            }
            if (_box.dev == null)
                SendTip(Leaver.XWJ, string.Format("服务器{0}上没有设备{1}", _box.IP, _box.DevID));
            // True only when a channel with the wanted device ID was found; the caller aborts
            // otherwise.
            return _box.dev != null;
        }

        private void btnSetChl_Click(object sender, EventArgs e)
        {
            // Read before connecting, because GetChannel is what copies the IP and device ID into
            // _box for ConnectDev to use.
            CaliChannel chl = GetChannel();
            if (!ConnectDev())
                return;
            // Sets the channel to constant-current charge at the typed value, then reads a sample
            // back to check the result.
            _doSetChlWorkPro.DoSetChl(WorkProcessType.Charge_constant_current, _box, chl.ChlID, 0, SetValue);
            CailMessage msg;
            // A successful sample read counts as success and its code value is shown; a failed
            // read is reported as a setting failure.
            if (_caliFunction.GetChlSample(_box, chl.ChlID, out msg))
                SendTip(Leaver.Info, string.Format("{0} CC, 采样码值 {1}", chl, msg.Value));
            else
                SendTip(Leaver.XWJ, string.Format("{0} 设置失败", chl));
        }

        private void btnSwitchTool_Click(object sender, EventArgs e)
        {
            try
            {
                CaliChannel chl = GetChannel();
                // The Modbus master is created once and reused; the catch below clears it, so the
                // next press reconnects.
                if (_toolBox.ModbusMaster == null)
                {
                    string[] addr = txtToolAddr.Text.Split(':');
                    _toolBox.ModbusMaster = ModbusIpMaster.CreateIp(new TcpClient(addr[0], int.Parse(addr[1])));
                }
                // Passed by ref, so SwitchTool_IGBT may change it; its value afterwards is not
                // used here.
                bool bNeedSwitchTool = true;
                // When switching fails, the handler stops here without adding its own tip.
                if (!_toolOperation.SwitchTool_IGBT(_toolBox.ModbusMaster, BoxCalc.ChlStateAddr4Coe.VOLT, chl, ref bNeedSwitchTool))
                    return;
                // These three steps run in order on the same Modbus master; only the last one
                // reports success, and its errors are collected in cgd.strErr.
                _toolOperation.WirteToolVoltValue_IGBT(SetValue, _toolBox.ModbusMaster);
                _toolOperation.ToolChlRelayClose_IGBT(_toolBox, chl);
                CaliGridDate cgd = new CaliGridDate();
                if (_toolOperation.SetToolStatusDisChargeCurMode(_toolBox.ModbusMaster, chl, cgd))
                    SendTip(Leaver.Info, string.Format("{0} 工装已切换并放电完成", chl));
                else
                    SendTip(Leaver.XWJ, cgd.strErr);
            }
            catch (Exception ex)
            {
                // Drops the master after any failure, such as a lost TCP link, so the next click
                // builds a new one.
                _toolBox.ModbusMaster = null;
                SendTip(Leaver.XWJ, ex.Message);
            }
        }
    }
}
