/*
 * Runs the client side of a per-device Zwj upgrade as a chain of request and response steps.
 * RunUpgradeDirect chooses the first step from the row's UpdateTypee. InitUpgradeClient gives each
 * row its own UpgradeZwjClient, and that client's events are sent to the online, offline and
 * per-command response handlers. Each response handler finds its row through LookForRow(e.Client),
 * checks that row.UpgradeStatus is the step it expects, then calls SetStatus and sends the next
 * request. The shared status therefore sets the order of the steps. From there the flow goes
 * through device info, the serial-number check, paged backup file-name listing and finally file
 * download.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Resource;
using System.IO;
using Common;
using System.Threading;
using Network;

namespace Upgrade
{
    public partial class ZwjUpgrade : IStepDownloadStepGuidFile
    {
        /// <summary>
        /// Picks the opening step from row.UpdateTypee. 1X→1X pushes a whole image in one send.
        /// 1X→2X, and 2X→2X below sub-version ZWJ_V220_2X, send a TFTP path. The other listed types
        /// start the device-info exchange through RunSetDevInfo on the old device type. Any type
        /// not listed marks the row Failed and sends nothing.
        /// </summary>
        public void RunUpgradeDirect(UpdateDevInfo row)
        {
            // 锁定设备，禁止直接查看
            List<Channel> listChl = _client.LookForChls(row.OldDevType, row.DevId);

            if (UpdateDevInfo.UpdateType.ZWJ_4S_1X_To_1X == row.UpdateTypee)
            {
                // listChl comes from the old device type and id. Only this branch and the 1X→2X
                // branch reset those channels before sending.
                _client.SendResetChlStatus(listChl, true);
                byte[] buf2004 = _parent.GetZwjBuf(row);
                // Copying into a fresh array means the GUID written below changes only buf, never
                // the array GetZwjBuf returned.
                byte[] buf = new byte[buf2004.Count()];
                Array.Copy(buf2004, buf, buf2004.Count());
                BinGuid binGuid = new BinGuid();
                // A GUID is generated and embedded only when EnableGuid accepts the buffer.
                // Otherwise the image is sent unchanged.
                if (binGuid.EnableGuid(buf, 0x15c))
                {
                    BinGuid.stBtsGuid binGuidPtl = binGuid.GetGuid();

                    // Writes 27 bytes of the GUID struct at offset 4096. The image must therefore
                    // be at least 4123 bytes long (4096 + 27), and the converted struct at least
                    // 27 bytes, or Array.Copy throws.
                    Array.Copy(StructChange.StructToBytes(binGuidPtl), 0, buf, 4096, 27);
                    LogFile.LogHit(string.Format("设备{0}-{1}自动生成GUID:{2}",
                        row.OldDevType, row.DevId, StrChg.BufToStr16(binGuidPtl.btGuid, false)));
                }
                // The status is set before the send, so a fast reply already finds the row in
                // SendFile.
                SetStatus(row, UpdateZwjStatus.type.SendFile, string.Empty);

                _client.SendUpdateZwj((byte)row.OldDevType, row.DevId, buf);
            }
            else if (row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_1X_To_2X)
            {
                _client.SendResetChlStatus(listChl, true);
                SetStatus(row, UpdateZwjStatus.type.SetTftp, string.Empty);
                // The TFTP path comes from _parent for this row, and the port is TFTP_PORT
                // narrowed to UInt16.
                _client.SendSetTftp(row.OldDevType, row.DevId,
                    FtpUpgradeType.UpgradeType.ZWJ, _parent.GetTftpPath(row), (UInt16)TFTP_PORT);
                LogFile.LogHit(string.Format("设备{0} 发送TFTP路径：{1}", row.DevId, _parent.GetTftpPath(row)));
            }
            else if (row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_2X)
            {
                // Units at or above sub-version ZWJ_V220_2X use the device-info route. Older ones
                // fall back to the same TFTP step as 1X→2X.
                if (GetZwjOldSubVer(row) >= (int)ZWjSubVersion.ZWJ_V220_2X)
                {
                    RunSetDevInfo(row, row.OldDevType, false);
                }
                else
                {
                    SetStatus(row, UpdateZwjStatus.type.SetTftp, string.Empty);
                    _client.SendSetTftp(row.OldDevType, row.DevId,
                        FtpUpgradeType.UpgradeType.ZWJ, _parent.GetTftpPath(row), (UInt16)TFTP_PORT);
                    LogFile.LogHit(string.Format("设备{0} 发送TFTP路径：{1}", row.DevId, _parent.GetTftpPath(row)));
                }
            }
            else if (UpdateDevInfo.UpdateType.ZWJ_4S_4X_To_4X == row.UpdateTypee
                || UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_4X == row.UpdateTypee)
            {
                // This branch and the 5X, N and 8X branches below all start the same way: a
                // device-info request on the old device type, whose reply arrives in
                // OnRespSetDevInfo.
                RunSetDevInfo(row, row.OldDevType, false);
            }
            else if (row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_5X
                || UpdateDevInfo.UpdateType.ZWJ_4S_4X_To_5X == row.UpdateTypee
                || UpdateDevInfo.UpdateType.ZWJ_4S_5X_To_5X == row.UpdateTypee)
            {
                RunSetDevInfo(row, row.OldDevType, false);
            }
            else if (row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_N_To_N)
            {
                RunSetDevInfo(row, row.OldDevType, false);
            }
            else if (row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_8X_To_8X)
            {
                RunSetDevInfo(row, row.OldDevType, false);
            }
            else
            {
                // Failure comes with a localized "cannot update to new version" text. The early
                // return makes it plain that no request went out.
                SetStatus(row, UpdateZwjStatus.type.Failed, Common.Resource.Resource.unableUpdateToNewVersion);
                return;
            }
        }

        /// <summary>
        /// Keeps at most one upgrade connection per row. Any earlier client is disposed and cleared
        /// before a new one is built, so a second call replaces the first instead of stacking
        /// connections.
        /// </summary>
        public void InitUpgradeClient(UpdateDevInfo row)
        {
            if (null != row.ClientUpgrade)
            {
                row.ClientUpgrade.Dispose();
                row.ClientUpgrade = null;
            }
            // The protocol version passed to the client is VER1 by default and VER4 in Recovery
            // mode. It is cast to UInt16 for the constructor.
            Common.Version.UpdateZwjVersion ver = Common.Version.UpdateZwjVersion.UPDATE_ZWJ_VER1;
            if (_type == Type.Recovery)
            {
                ver = Common.Version.UpdateZwjVersion.UPDATE_ZWJ_VER4;
            }
            LogFile.LogHit(string.Format("设备{0} 创建升级连接，版本:{1}", row.DevId, ver));
            row.ClientUpgrade = new UpgradeZwjClient(SvrIP, this, (UInt16)ver);
            // Every row's client reports into the same handler. Handlers tell rows apart only
            // through LookForRow(e.Client), so the client object must stay stored on its row.
            row.ClientUpgrade.OnLineMsg += _clientUpgrade_OnLineMsg;
        }

        /// <summary>
        /// Sends connection events to the matching handler and ignores every other NetEvent type.
        /// The catch stops an exception in any handler from leaving this callback; it is logged
        /// instead.
        /// </summary>
        private void _clientUpgrade_OnLineMsg(NetEvent e)
        {
            try
            {
                switch (e.MsgType)
                {
                    case NetEvent.type.OnLineOk:
                        OnUpgradeClientOnLine(e);
                        break;
                    case NetEvent.type.OnLineOff:
                        OnUpdateClientOffline(e);
                        break;
                    case NetEvent.type.OnResponse:
                        OnUpgradeClientResp(e);
                        break;
                }
            }
            catch (Exception err)
            {
                LogFile.LogErr(err.ToString());
            }
        }

        /// <summary>
        /// Checks that Msg1 is a PacketResp and finds the owning row. It then dispatches on
        /// pktResp.Cmd to the handler for that command. Each handler gets the device id from
        /// row.OldDev, even in steps that concern the new device.
        /// </summary>
        private void OnUpgradeClientResp(NetEvent e)
        {
            try
            {
                PacketResp pktResp = e.Msg1 as PacketResp;
                if (null == pktResp)
                {
                    if (null != e.Msg1)
                    {
                        LogFile.LogErr(string.Format("OnUpgradeClientResp e.Msg1 is not Packet:{0}", e.Msg1));
                    }
                    else
                    {
                        LogFile.LogErr("OnUpgradeClientResp e.Msg1 is not Packet");
                    }
                    return;
                }

                // A response whose client is not stored on any row is logged and dropped, with no
                // status change.
                UpdateDevInfo row = LookForRow(e.Client);
                if (null == row)
                {
                    LogFile.LogErr("OnUpgradeClientResp failed");
                    return;
                }

                // If row.OldDev is null, reading DevID below throws. The outer catch logs it and
                // the response is dropped.
                Device dev = row.OldDev;
                switch (pktResp.Cmd)
                {
                    case UPGRADE_ZWJ.CmdDefine.SET_DEV_INFO:
                        OnRespSetDevInfo(e, dev.DevID);
                        break;
                    case UPGRADE_ZWJ.CmdDefine.GET_ZWJ_SN:
                        OnRespGetZwjSn(e, dev.DevID);
                        break;
                    case UPGRADE_ZWJ.CmdDefine.GET_ZWJ_FILE_INFO:
                        OnRespGetBackupFileName(e, dev.DevID);
                        break;
                    case UPGRADE_ZWJ.CmdDefine.GET_ZWJ_FILE:
                        OnRespGetZwjBackupFile(e, dev.DevID);
                        break;
                    case UPGRADE_ZWJ.CmdDefine.SET_UPGRADE_FILE:
                        OnRespSetUpgradeFile(e, dev.DevID);
                        break;
                    case UPGRADE_ZWJ.CmdDefine.GET_SVR_FILE:
                        OnRespGetSvrBaclupFile(e, dev.DevID);
                        break;
                    case UPGRADE_ZWJ.CmdDefine.SET_ZWJ_FILE:
                        OnRespSetZwjBackupFile(e, dev.DevID);
                        break;
                    case UPGRADE_ZWJ.CmdDefine.SYNC_TESTID:
                        OnRespSyncTestID(e, dev.DevID);
                        break;
                    case UPGRADE_ZWJ.CmdDefine.GET_SVR_FILE_VERSION:
                        OnRespGetSvrFileVersion(e, dev.DevID);
                        break;
                    case UPGRADE_ZWJ.CmdDefine.SET_CUR_SVR_FILE_VERSION:
                        OnRespSetCurSvrFileVersion(e, dev.DevID);
                        break;
                    case UPGRADE_ZWJ.CmdDefine.GET_SVR_FILE_INFO:
                        OnRespGetSvrBackupFileName(e, dev.DevID);
                        break;
                    case UPGRADE_ZWJ.CmdDefine.SET_RMK_INFO:
                        OnRespSetRemarkInfo(e, dev.DevID);
                        break;
                    case UPGRADE_ZWJ.CmdDefine.SET_CHL_MOVE:
                        OnRespSetChlMove(e, dev.DevID);
                        break;
                    default:
                        // Unknown commands are logged in hex, for example a Cmd of 42 prints as
                        // 0x2a. No status changes.
                        LogFile.LogErr(string.Format("不识别命令：0x{0:x}", pktResp.Cmd));
                        break;
                }
            }
            catch (Exception err)
            {
                LogFile.LogErr(err.ToString());
            }
        }

        /// <summary>
        /// Fails a row only when an update is running, it has not finished, and the row's status
        /// lies in the range from OldZwjInfo up to but not including Finish. This relies on the
        /// declared order of UpdateZwjStatus.type. A drop before or after that range is ignored.
        /// </summary>
        protected void OnUpdateClientOffline(NetEvent e)
        {
            if (_isRunningUpdate)
            {
                if (!_isUpdateFinished)
                {
                    UpdateDevInfo row = LookForRow(e.Client);
                    if (null != row)
                    {
                        if (row.UpgradeStatus >= UpdateZwjStatus.type.OldZwjInfo
                            && row.UpgradeStatus < UpdateZwjStatus.type.Finish)
                        {
                            string strMsg = string.Format("设备类型:{0},设备{1},当前状态{2},升级连接掉线，升级失败",
                                row.OldDevType, row.DevId, row.UpgradeStatus);
                            SendUpgradeResult(false, strMsg);
                            LogFile.LogErr(strMsg);
                            // The failure text is built from the status text of the step that was
                            // in progress. The arguments are evaluated before SetStatus replaces
                            // the status with Failed.
                            SetStatus(row, UpdateZwjStatus.type.Failed,
                                string.Format(Common.Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus) + " - " + Common.Resource.Resource.svrOffline));
                        }
                    }
                }
            }
            // Refresh runs on every offline event, whether or not a row matched or was failed.
            Refresh();
        }

        /// <summary>
        /// When a connection comes up, Recovery mode continues only if exactly one row is selected,
        /// starting the device-info exchange on the old type. Other modes hand the row back to
        /// _parent.RunNextZwj to decide the next step.
        /// </summary>
        protected void OnUpgradeClientOnLine(NetEvent e)
        {
            UpdateDevInfo row = LookForRow(e.Client);
            if (null != row)
            {
                if (_type == Type.Recovery)
                {
                    if (GetSelectRows().Count != 1)
                    {
                        return;
                    }
                    RunSetDevInfo(row, row.OldDevType, false);
                    return;
                }

                _parent.RunNextZwj(row);
            }
            else
            {
                LogFile.LogErr("OnUpgradeClientOnLine failed");
            }
        }

        /// <summary>
        /// Handles the device-info reply for both the old unit (status OldZwjInfo) and the new unit
        /// (status NewZwjInfo). The status check is skipped only in Recovery mode while no update
        /// is running.
        /// </summary>
        protected void OnRespSetDevInfo(NetEvent e, UInt16 sDevID)
        {
            try
            {
                UpdateDevInfo row = LookForRow(e.Client);
                if (null == row)
                {
                    LogFile.LogErr(string.Format("OnRespSetDevInfo failed 设备{0}", sDevID));
                    return;
                }
                if (_isRunningUpdate || _type != Type.Recovery)
                {
                    if (row.UpgradeStatus != UpdateZwjStatus.type.OldZwjInfo
                        && row.UpgradeStatus != UpdateZwjStatus.type.NewZwjInfo)
                    {
                        LogFile.LogErr(string.Format("OnRespSetDevInfo 设备{0} 当前状态为:{1}",
                            sDevID, row.UpgradeStatus));
                        return;
                    }
                }

                UPGRADE_ZWJ.PacketSetDevInfoResp pktResp = e.Msg1 as UPGRADE_ZWJ.PacketSetDevInfoResp;
                if (null == pktResp)
                {
                    if (null != e.Msg1)
                    {
                        LogFile.LogErr(string.Format("OnRespSetDevInfo e.Msg1 is not Packet:{0}", e.Msg1));
                    }
                    else
                    {
                        LogFile.LogErr("OnRespSetDevInfo e.Msg1 is not Packet");
                    }
                    // A wrong packet type fails the row, unlike an unmatched row above, which is
                    // only logged.
                    SetStatus(row, UpdateZwjStatus.type.Failed, string.Format(Common.Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                    return;
                }
                // Any nonzero Result is treated as failure. Only 0 lets the flow continue.
                if (pktResp.Result > 0)
                {
                    LogFile.LogHit(string.Format("设备{0}平滑升级设置设备信息回应:{1}", sDevID, pktResp.Result));
                    SetStatus(row, UpdateZwjStatus.type.Failed, string.Format(Common.Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                    return;
                }
                LogFile.LogHit(string.Format("设备{0}平滑升级设置设备信息回应,最大测试ID:{1}", sDevID, pktResp.MaxTestID));

                // On the old unit, MaxTestID is stored as-is and the flow moves to the remark
                // step.
                if (row.UpgradeStatus == UpdateZwjStatus.type.OldZwjInfo)
                {
                    row.OldTestID = pktResp.MaxTestID;
                    RunSetRemarkInfo(row, sDevID);
                }
                else
                {
                    // The new unit's starting test ID is one past its reported maximum. For
                    // example, MaxTestID 120 gives NewTestID 121.
                    row.NewTestID = pktResp.MaxTestID + 1;
                    // For these versions and cross-version types, the serial number is read from
                    // the cached DevInfoPlus of the device, not requested with GET_ZWJ_SN.
                    if (row.OldZwjVer == ZWjVersion.ZWJ_4S_8X ||
                        row.OldZwjVer == ZWjVersion.ZWJ_4S_4X ||
                        row.OldZwjVer == ZWjVersion.ZWJ_4S_5X ||
                        row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_4X ||
                        row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_5X ||
                        row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_4X_To_5X)
                    {
                        DevType.type devType;
                        // Recovery works on the unit as it is, so it looks up the old device type.
                        // An upgrade looks up the new device type.
                        if (_type == Type.Recovery)
                        {
                            devType = row.OldDevType;
                        }
                        else
                        {
                            devType = row.NewDevType;
                        }

                        Device dev = _client.LookForDev(devType, sDevID);
                        if (null == dev)
                        {
                            LogFile.LogHit(string.Format("查找设备{0}失败", sDevID));
                            SetStatus(row, UpdateZwjStatus.type.Failed, string.Format(Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                            return;
                        }
                        // Mirrors the status choice in RunGetZwjSn, so OnAfterGetSn sees the same
                        // status whichever route produced the serial.
                        if (row.UpgradeStatus == UpdateZwjStatus.type.Remark)
                        {
                            SetStatus(row, UpdateZwjStatus.type.OldZwjPN, "");
                        }
                        else
                        {
                            SetStatus(row, UpdateZwjStatus.type.NewZwjPN, "");
                        }
                        // Polls for DevInfoPlus up to 100 times at 100 ms, about 10 seconds in
                        // all. This blocks the thread that raised the event. If it is still null
                        // after that, the row fails.
                        if (null == dev.DevInfoPlus)
                        {
                            for (int i = 0; i < 100; i++)
                            {
                                Thread.Sleep(100);
                                if (null != dev.DevInfoPlus)
                                {
                                    break;
                                }
                            }
                            if (null == dev.DevInfoPlus)
                            {
                                LogFile.LogErr("dev.DevInfoPlus == null");
                                SetStatus(row, UpdateZwjStatus.type.Failed, string.Format(Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                                return;
                            }
                        }
                        if (!(dev.DevInfoPlus is BTSPLUS.TRespGetDeviceInfo))
                        {
                            LogFile.LogErr("dev.DevInfoPlus not TRespGetDeviceInfo");
                            SetStatus(row, UpdateZwjStatus.type.Failed, string.Format(Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                            return;
                        }
                        // The serial is passed on as a UTF-8 string, the same form OnAfterGetSn
                        // compares against row.ZwjSn.
                        OnAfterGetSn(row, sDevID,
                            (dev.DevInfoPlus as BTSPLUS.TRespGetDeviceInfo).DeviceInfo.SN.ToStringUtf8());
                    }
                    else
                    {
                        // Other versions ask the unit for its serial over the upgrade connection.
                        // The reply arrives in OnRespGetZwjSn.
                        RunGetZwjSn(row, sDevID);
                    }
                }
            }
            catch (Exception err)
            {
                LogFile.LogErr(string.Format("OnRespSetDevInfo failed:{0}", err.ToString()));
            }
        }

        protected void RunGetZwjSn(UpdateDevInfo row, UInt16 sDevID)
        {
            try
            {
                // With no connected client, this only logs and returns. The status is left
                // unchanged and nothing is sent.
                if (null == row.ClientUpgrade || !row.ClientUpgrade.Connected)
                {
                    LogFile.LogErr(string.Format("_clientUpgrade disconnect, RunGetZwjSn failed, 设备{0}", sDevID));
                    return;
                }
                // A row in Remark is reading the old unit's serial, so it becomes OldZwjPN. Any
                // other status becomes NewZwjPN. The status is set before the send so the response
                // check accepts the reply.
                if (row.UpgradeStatus == UpdateZwjStatus.type.Remark)
                {
                    SetStatus(row, UpdateZwjStatus.type.OldZwjPN, "");
                }
                else
                {
                    SetStatus(row, UpdateZwjStatus.type.NewZwjPN, "");
                }
                LogFile.LogHit(string.Format("设备{0}平滑升级发送获取中位机序列号", sDevID));
                UPGRADE_ZWJ.PacketGetZwjSn pkt = new UPGRADE_ZWJ.PacketGetZwjSn((byte)row.OldDevType);
                pkt.DevID = sDevID;
                row.ClientUpgrade.SendCmd(pkt);
            }
            catch (Exception err)
            {
                LogFile.LogErr(string.Format("RunGetZwjSn failed:{0}", err.ToString()));
            }
        }

        /// <summary>
        /// Checks the serial reply with the same status rule as OnRespSetDevInfo, then passes the
        /// decoded serial to OnAfterGetSn.
        /// </summary>
        protected void OnRespGetZwjSn(NetEvent e, UInt16 sDevID)
        {
            try
            {
                UpdateDevInfo row = LookForRow(e.Client);
                if (null == row)
                {
                    LogFile.LogErr(string.Format("设备{0} OnRespGetZwjSn failed", sDevID));
                    return;
                }
                if (_isRunningUpdate || _type != Type.Recovery)
                {
                    if (row.UpgradeStatus != UpdateZwjStatus.type.OldZwjPN
                        && row.UpgradeStatus != UpdateZwjStatus.type.NewZwjPN)
                    {
                        LogFile.LogErr(string.Format("设备{0} OnRespGetZwjSn 当前状态为:{1}",
                            sDevID, row.UpgradeStatus));
                        return;
                    }
                }

                UPGRADE_ZWJ.PacketGetZwjSnResp pktResp = e.Msg1 as UPGRADE_ZWJ.PacketGetZwjSnResp;
                if (null == pktResp)
                {
                    if (null != e.Msg1)
                    {
                        LogFile.LogErr(string.Format("设备{0} OnRespGetZwjSn e.Msg1 is not Packet:{1}", sDevID, e.Msg1));
                    }
                    else
                    {
                        LogFile.LogErr(string.Format("设备{0} OnRespGetZwjSn e.Msg1 is not Packet", sDevID));
                    }
                    SetStatus(row, UpdateZwjStatus.type.Failed, string.Format(Common.Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                    return;
                }
                // A nonzero Result fails the row. Only 0 continues.
                if (pktResp.Result > 0)
                {
                    LogFile.LogHit(string.Format("设备{0}平滑升级获取中位机序列号回应:{1}", sDevID, pktResp.Result));
                    SetStatus(row, UpdateZwjStatus.type.Failed, string.Format(Common.Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                    return;
                }
                // The raw SN bytes are turned into text with ByteToStr(..., true) before being
                // logged and compared.
                string strSn = StrChg.ByteToStr(pktResp.SN, true);
                LogFile.LogHit(string.Format("设备{0}平滑升级获取中位机序列号回应,序列号:{1}", sDevID, strSn));
                OnAfterGetSn(row, sDevID, strSn);
            }
            catch (Exception err)
            {
                LogFile.LogErr(string.Format("RunGetZwjSn failed:{0}", err.ToString()));
            }
        }

        /// <summary>
        /// Chooses one of three paths after a serial is known. Idle Recovery fetches the server's
        /// file versions. OldZwjPN starts listing the old unit's backup files. The new-unit path
        /// checks the serial, then either resends the map or starts downloading.
        /// </summary>
        protected void OnAfterGetSn(UpdateDevInfo row, UInt16 sDevID, string strSn)
        {
            try
            {
                if (!_isRunningUpdate && _type == Type.Recovery)
                {
                    row.ZwjSn = strSn;
                    // Recovery resets the collected version names and asks the server for versions
                    // starting at index 0. It then prepares a fresh local folder for the files.
                    _listVersionName.Clear();
                    RunGetSvrFileVersion(row, sDevID, 0);
                    // The folder name is the device id, an underscore and the local time to the
                    // second as 14 digits. For example, device 12 gets UpZwj\12_ followed by those
                    // digits, so repeated runs do not share a folder.
                    row.ZwjFileDir = BTS.ExePath() + "\\UpZwj\\" + sDevID.ToString() + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");
                    DirectoryInfo root = new DirectoryInfo(row.ZwjFileDir);
                    root.Create();
                    ReleaseTempFile(row);
                }
                else if (row.UpgradeStatus == UpdateZwjStatus.type.OldZwjPN)
                {
                    row.ZwjSn = strSn;
                    // Resets every counter used by the paged listing in OnRespGetBackupFileName.
                    // Listing starts at the DevInfo file type for unit index 0 with no names
                    // gathered.
                    row.CurrXwjIndex = 0;
                    row.CurrZwjFileType = UpdateDevInfo.ZwjFileType.DevInfo;
                    row.GottonFileCount = 0;
                    row.ListZwjFileName.Clear();
                    UpdateProgress(row, 0);
                    RunGetBackupFileName(row);
                }
                else
                {
                    // Except for these cross-version types, the new unit must report the same
                    // serial as the old unit. This proves it is the same physical unit, and a
                    // mismatch fails the row.
                    if (row.UpdateTypee != UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_8X
                        && row.UpdateTypee != UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_4X
                        && row.UpdateTypee != UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_5X
                        && row.UpdateTypee != UpdateDevInfo.UpdateType.ZWJ_4S_4X_To_5X)
                    {
                        if (strSn != row.ZwjSn)
                        {
                            LogFile.LogErr(string.Format("设备{0} 原来中位机序列为:{1},当前中位机序列号为:{2},中位机序列号不一致，不是同一台中位机",
                                sDevID, row.ZwjSn, strSn));
                            SetStatus(row, UpdateZwjStatus.type.Failed, string.Format(Common.Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                            return;
                        }
                    }

                    // Only a smooth 4X→5X upgrade takes the map route. _runTimeOutCount is cleared
                    // before RunSendMapToSvr starts its retries.
                    if (_type == Type.UpgradeSmooth
                        && row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_4X_To_5X)
                    {
                        SetStatus(row, UpdateZwjStatus.type.ResetMap, "");
                        _runTimeOutCount = 0;
                        RunSendMapToSvr(row);
                    }
                    else
                    {
                        // 开始下载
                        row.CurrZwjFileIndex = 0;
                        // The file index and running CRC32 are reset so the download starts from
                        // the first file with a clean checksum.
                        row.Crc32.Reset();
                        if (row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_8X
                            || row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_4X
                            || row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_5X
                            || row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_4X_To_5X)
                        {
                            // Cross-version types use a relative folder under "Liunx" and the
                            // row's TFTP path. The others use a timestamped folder beside the
                            // executable. DirectoryInfo.Create does nothing if the folder already
                            // exists.
                            row.ZwjFileDir = "Liunx\\" + _parent.GetTftpPath(row) + "\\UpZwj\\" + sDevID.ToString();
                        }
                        else
                        {
                            row.ZwjFileDir = BTS.ExePath() + "\\UpZwj\\" + sDevID.ToString() + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");
                        }
                        DirectoryInfo root = new DirectoryInfo(row.ZwjFileDir);
                        root.Create();
                        ReleaseTempFile(row);
                        row.RepeatedCount = 0;
                        // The download starts with the Exe data type at file index 0, and
                        // RepeatedCount is cleared for its retries.
                        RunGetSvrBaclupFile(row, sDevID, UPGRADE_ZWJ.CmdDefine.DATA_TYPE.Exe, 0);
                    }
                }
            }
            catch (Exception err)
            {
                LogFile.LogErr(err.ToString());
            }
        }

        /// <summary>
        /// Requests one page of backup file names for the current file type. GottonFileCount tells
        /// the unit how many names it has already sent, so it can carry on from there.
        /// </summary>
        protected void RunGetBackupFileName(UpdateDevInfo row)
        {
            try
            {
                // Without a connected client, this returns with only a log entry. The row keeps
                // its previous status.
                if (null == row.ClientUpgrade || !row.ClientUpgrade.Connected)
                {
                    LogFile.LogErr(string.Format("_clientUpgrade disconnect, RunGetBackupFileName failed"));
                    return;
                }
                SetStatus(row, UpdateZwjStatus.type.GetZWJFileName, "");
                if (row.CurrZwjFileType == UpdateDevInfo.ZwjFileType.DevInfo)
                {
                    LogFile.LogHit(string.Format("设备{0}平滑升级发送获取中位机文件名称", row.DevId));
                }
                else
                {
                    LogFile.LogDebug(string.Format("设备{0}平滑升级发送获取中位机文件名称,文件类型:{1},下位机号:{2}",
                        row.DevId, row.CurrZwjFileType, row.CurrXwjIndex + 1));
                }
                UPGRADE_ZWJ.PacketGetBackupFileName pkt = new UPGRADE_ZWJ.PacketGetBackupFileName((byte)row.OldDevType);
                pkt.DevID = row.DevId;
                // row.GUID is stored as a hex string and is sent to the unit as raw bytes.
                pkt.Guid = StrChg.Str16ToBuf(row.GUID).ToArray();
                pkt.FileType = (byte)row.CurrZwjFileType;
                pkt.GottonFileInfoNum = row.GottonFileCount;
                // Single-channel test info is requested once per unit. The 0-based CurrXwjIndex
                // becomes a 1-based UnitID (1 to 32), and ChlID is fixed at 255.
                if (row.CurrZwjFileType == UpdateDevInfo.ZwjFileType.TestSingleChlInfo)
                {
                    pkt.UnitID = (byte)(row.CurrXwjIndex + 1);
                    pkt.ChlID = 255;
                }
                row.ClientUpgrade.SendCmd(pkt);
            }
            catch (Exception err)
            {
                LogFile.LogErr(err.ToString());
            }
        }

        /// <summary>
        /// Gathers file names page by page. It moves from file type to file type, or from unit to
        /// unit for single-channel test info, and starts the file download once every needed list
        /// is complete.
        /// </summary>
        protected void OnRespGetBackupFileName(NetEvent e, UInt16 sDevID)
        {
            try
            {
                UpdateDevInfo row = LookForRow(e.Client);
                if (null == row)
                {
                    LogFile.LogErr("OnRespGetBackupFileName failed");
                    return;
                }
                // Unlike the earlier handlers, this check has no Recovery exception. A reply
                // arriving in any other status is dropped.
                if (row.UpgradeStatus != UpdateZwjStatus.type.GetZWJFileName)
                {
                    LogFile.LogErr(string.Format("OnRespGetBackupFileName 当前状态为:{0}",
                       row.UpgradeStatus));
                    return;
                }

                UPGRADE_ZWJ.PacketGetBackupFileNameResp pktResp = e.Msg1 as UPGRADE_ZWJ.PacketGetBackupFileNameResp;
                if (null == pktResp)
                {
                    if (null != e.Msg1)
                    {
                        LogFile.LogErr(string.Format("OnRespGetBackupFileName e.Msg1 is not Packet:{0}",
                            e.Msg1));
                    }
                    else
                    {
                        LogFile.LogErr("OnRespGetBackupFileName e.Msg1 is not Packet");
                    }
                    SetStatus(row, UpdateZwjStatus.type.Failed, string.Format(Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                    return;
                }
                if (pktResp.Result > 0)
                {
                    LogFile.LogHit(string.Format("设备{0}平滑升级获取中位机文件名称回应:{1}",
                        sDevID, pktResp.Result));
                    SetStatus(row, UpdateZwjStatus.type.Failed, string.Format(Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                    return;
                }
                if (pktResp.ListFileInfo.Count > 0)
                {
                    // The names are joined with '、' only for the log. The trailing separator is
                    // trimmed.
                    string strFileNames = string.Empty;
                    foreach (UPGRADE_ZWJ.PacketGetBackupFileNameResp.FileInfo info in pktResp.ListFileInfo)
                    {
                        string strFileName = StrChg.ByteToStr(info.FileName, true);
                        strFileNames += strFileName + "、";
                    }
                    LogFile.LogHit(string.Format("设备{0}平滑升级获取中位机文件名称回应：{1}", sDevID,
                        strFileNames.TrimEnd('、')));
                }

                row.ListZwjFileName.AddRange(pktResp.ListFileInfo);
                row.GottonFileCount += (UInt32)pktResp.ListFileInfo.Count();
                // The unit reports files but has sent none yet, so it is still preparing them. A
                // background thread retries after 5 seconds instead of asking again at once.
                if (pktResp.TotalFileInfoNum > 0 && row.GottonFileCount == 0)
                {
                    LogFile.LogHit(string.Format("文件总数{0},当前已获取文件数{1},等待中位机压缩文件",
                        pktResp.TotalFileInfoNum, row.GottonFileCount));
                    Thread thd = new Thread(RunThreadGetBackupFileName) { IsBackground = true };
                    thd.Start(row);
                }
                else
                {
                    if (row.GottonFileCount >= pktResp.TotalFileInfoNum)
                    {
                        row.GottonFileCount = 0;
                        if (row.CurrZwjFileType == UpdateDevInfo.ZwjFileType.TestSingleChlInfo)
                        {
                            row.CurrXwjIndex++;
                            // Walks units 0 to 31. Progress is (index + 4) * 100 / 36 in integer
                            // math; for example, index 1 gives 500 / 36 = 13.
                            if (row.CurrXwjIndex < 32)
                            {
                                UpdateProgress(row, (row.CurrXwjIndex + 4) * 100 / 36);
                                RunGetBackupFileName(row);
                            }
                            else
                            {
                                UpdateProgress(row, 0);
                                // After the 32nd unit, progress resets and the backup download
                                // starts with the Exe type at file index 0.
                                row.CurrZwjFileIndex = 0;
                                row.RepeatedCount = 0;
                                RunGetBackupFile(row, sDevID, UPGRADE_ZWJ.CmdDefine.DATA_TYPE.Exe, 0);
                            }
                        }
                        else if (row.CurrZwjFileType == UpdateDevInfo.ZwjFileType.DevInfo
                                || row.CurrZwjFileType == UpdateDevInfo.ZwjFileType.MapInfo
                                || row.CurrZwjFileType == UpdateDevInfo.ZwjFileType.TestIDInfo)
                        {
                            // These versions go to the download as soon as the current type's list
                            // is complete. Since listing starts at DevInfo, they gather only
                            // DevInfo names.
                            ZWjVersion ver = GetZwjOldVerType(row);
                            if (ver == ZWjVersion.ZWJ_4S_2X
                                || ver == ZWjVersion.ZWJ_4S_8X
                                || ver == ZWjVersion.ZWJ_4S_4X
                                || ver == ZWjVersion.ZWJ_4S_5X
                                || ver == ZWjVersion.ZWJ_4S_N
                                )
                            {
                                UpdateProgress(row, 0);
                                row.CurrZwjFileIndex = 0;
                                row.RepeatedCount = 0;
                                RunGetBackupFile(row, sDevID, UPGRADE_ZWJ.CmdDefine.DATA_TYPE.Exe, 0);
                            }
                            else
                            {
                                // Other versions report progress from the enum value, for example
                                // 2 * 100 / 36 = 5. They then move to the next enum value, so the
                                // order of ZwjFileType sets the order of the listing.
                                UpdateProgress(row, (int)row.CurrZwjFileType * 100 / 36);
                                row.CurrZwjFileType++;
                                RunGetBackupFileName(row);
                            }
                        }
                        else
                        {
                            // Any file type outside the handled set fails the row and logs the
                            // type.
                            SetStatus(row, UpdateZwjStatus.type.Failed, string.Format(Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                            LogFile.LogErr(string.Format("OnRespGetBackupFileName file type error:{0}",
                                row.CurrZwjFileType));
                        }
                    }
                    else
                    {
                        RunGetBackupFileName(row);
                    }
                }
            }
            catch (Exception err)
            {
                LogFile.LogErr(err.ToString());
            }
        }

        /// <summary>
        /// Runs on the thread started above with the row as its argument. It refreshes BTS language
        /// settings for BTS.Language on this thread, waits 5 seconds, then asks for the names
        /// again.
        /// </summary>
        private void RunThreadGetBackupFileName(Object objRow)
        {
            try
            {
                BTS.RefreshLanguage(BTS.Language, null, true);
                UpdateDevInfo row = (UpdateDevInfo)objRow;
                System.Threading.Thread.Sleep(5 * 1000);
                // The reply comes back to OnRespGetBackupFileName. If the unit still has nothing
                // ready, that handler starts another wait, so the retries repeat every 5 seconds
                // until names arrive or the row fails.
                RunGetBackupFileName(row);
            }
            catch (Exception err)
            {
                LogFile.LogErr(string.Format("RunThreadGetBackupFileName {0}", err.ToString()));
            }
        }


    }
}
