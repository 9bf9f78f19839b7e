/*
 * Moves each device row through the upgrade state machine in response to network replies, TFTP
 * transfer callbacks and device online or offline events. Replies on a row's upgrade connection
 * are matched to the row and checked against the status the row should be in. A good reply starts
 * the next request, and a bad one sets the row to Failed. TFTP callbacks find their row through
 * dicTftpClient, which is keyed by transfer, and a finished transfer sends the TFTP path to the
 * device and starts a timeout. _client_OnLineMsg sends server events by message type to handlers,
 * which share _isRunningUpdate, _isUpdateFinished, _type and several per-device dictionaries. A
 * background thread polls the last record times every two seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Network;
using Common;
using Tftp.Net;

namespace Upgrade
{
    public partial class ZwjUpgrade : IStepDownloadStepGuidFile
    {
        /// <summary>
        /// 设置远程备份设备备注信息回应事件
        /// </summary>
        protected void OnRespSetRemarkInfo(NetEvent e, ushort sDevID)
        {
            try
            {
                // The row is found by the upgrade connection that raised the event, and a reply
                // from a connection with no row is only logged.
                UpdateDevInfo row = LookForRow(e.Client);
                if (row == null)
                {
                    LogFile.LogErr(string.Format("OnRespSetRemarkInfo failed"));
                    return;
                }

                LogFile.LogHit(string.Format("设备{0}平滑升级发送备注信息回应", sDevID));

                // A reply that arrives when the row is not in Remark status is dropped and the
                // status is left alone, so a late or duplicate reply cannot push a row that has
                // already moved on or failed.
                if (row.UpgradeStatus != UpdateZwjStatus.type.Remark)
                {
                    LogFile.LogErr(string.Format("OnRespSetRemarkInfo 当前状态为:{0}", row.UpgradeStatus));
                    return;
                }

                // The as cast gives null both when Msg1 is null and when it is another packet
                // type, and the branch below fails the row in both cases.
                UPGRADE_ZWJ.PacketSetRemarkInfoResp p = e.Msg1 as UPGRADE_ZWJ.PacketSetRemarkInfoResp;

                if (p == null)
                {
                    if (e.Msg1 != null)
                    {
                        LogFile.LogErr(string.Format("OnRespSetRemarkInfo e.Msg1 is not Packet:{0}", e.Msg1.ToString()));
                    }
                    else
                    {
                        LogFile.LogErr("OnRespSetRemarkInfo e.Msg1 is not Packet");
                    }
                    // The status is still Remark at this point, so the failure text names the step
                    // that failed.
                    SetStatus(row, UpdateZwjStatus.type.Failed, string.Format(Common.Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                    return;
                }

                // A positive Result is taken as a device-side refusal of the remark.
                if (p.Result > 0)
                {
                    LogFile.LogHit(string.Format("设备{0}平滑升级发送备注信息回应:{1}", sDevID, p.Result));
                    SetStatus(row, UpdateZwjStatus.type.Failed, string.Format(Common.Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                    return;
                }

                // For these three old versions the SN is read from the device info that _client
                // already holds, with no extra request. Every other version asks the device
                // through RunGetZwjSn.
                if (row.OldZwjVer == ZWjVersion.ZWJ_4S_8X || row.OldZwjVer == ZWjVersion.ZWJ_4S_4X || row.OldZwjVer == ZWjVersion.ZWJ_4S_5X)
                {
                    Device dev = _client.LookForDev(row.OldDevType, sDevID);
                    if (dev == null)
                    {
                        LogFile.LogHit(string.Format("查找设备{0}失败", sDevID));
                        SetStatus(row, UpdateZwjStatus.type.Failed, string.Format(Common.Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                        return;
                    }
                    // The status is changed to OldZwjPN before OnAfterGetSn runs, so that method
                    // sees the row already in this state.
                    SetStatus(row, UpdateZwjStatus.type.OldZwjPN,"");
                    OnAfterGetSn(row, sDevID, ((BTSPLUS.TRespGetDeviceInfo)dev.DevInfoPlus).DeviceInfo.SN.ToStringUtf8());
                }
                else
                {
                    RunGetZwjSn(row, sDevID);
                }
            }
            catch (Exception eX)
            {
                // Exceptions are only logged, so the row stays in whatever status it had reached.
                LogFile.LogErr(eX.ToString());
            }
        }

        /// <summary>
        /// 发送通道迁移信息
        /// </summary>
        protected void RunSetChlMove(UpdateDevInfo row, ushort sDevID)
        {
            try
            {
                // A missing or disconnected upgrade connection ends the method without a status
                // change.
                if (row.ClientUpgrade == null || !row.ClientUpgrade.Connected)
                {
                    LogFile.LogErr(string.Format("RunSetChlMove disconnect, RunGetSvrBaclupFile failed"));
                    return;
                }

                SetStatus(row, UpdateZwjStatus.type.ChlMove, "");

                // With no channels to move, the channel step is skipped entirely. Progress and
                // RepeatedCount are reset before moving on to the backup file step.
                if (row.ListMoveChl.Count <= 0)
                {
                    LogFile.LogHit(string.Format("设备{0} 平滑升级没有要迁移的通道", sDevID));
                    UpdateProgress(row, 0);
                    row.RepeatedCount = 0;
                    RunSetZwjBackupFile(row, sDevID);
                    return;
                }

                // The page count is the ceiling of Count/50. For example, 120 channels give 120/50
                // = 2, and the remainder 20 adds one page, for 3 pages.
                int nPage = row.ListMoveChl.Count / 50;
                if (row.ListMoveChl.Count % 50 != 0)
                {
                    nPage += 1;
                }
                // CurrMoveChlPackIndex counts pages already sent, and each successful reply calls
                // this method again. So once every page has gone, the next call moves on to the
                // backup file step.
                if (row.CurrMoveChlPackIndex >= nPage)
                {
                    LogFile.LogHit(string.Format("设备{0} 平滑升级迁移通道信息发送完成", sDevID));
                    UpdateProgress(row, 0);
                    row.RepeatedCount = 0;
                    RunSetZwjBackupFile(row, sDevID);
                    return;
                }
                UPGRADE_ZWJ.PacketSetChlMove p = new UPGRADE_ZWJ.PacketSetChlMove((byte)row.OldDevType);
                // The post-increment gives the packet the zero-based page index and leaves the
                // counter at the number of pages sent.
                p.Index = row.CurrMoveChlPackIndex++;

                // The end flag marks the last page. With 120 channels, the third call sends index
                // 2, the counter becomes 3, which equals nPage, and the flag is set to 1.
                if (row.CurrMoveChlPackIndex >= nPage)
                {
                    p.ChlEndFlag = 1;
                }

                // The start is taken from the counter minus one, which is the index just assigned.
                // Index 2 gives channels 100 to 119, because Math.Min stops at Count.
                int nStart = (row.CurrMoveChlPackIndex - 1) * 50;
                for (int i = nStart; i < Math.Min(nStart + 50, row.ListMoveChl.Count); i++)
                {

                    p.ListMoveChlInfo.Add(row.ListMoveChl[i]);

                }

                row.ClientUpgrade.SendCmd(p);
                // The logged page number is the counter after the increment, so it is one-based.
                LogFile.LogHit(string.Format("设备{0} 平滑升级发送迁移通道信息第{1}包，结束标志:{2}", sDevID, row.CurrMoveChlPackIndex, p.ChlEndFlag));
            }
            catch (Exception eX)
            {
                LogFile.LogErr(eX.ToString());
            }
        }

        /// <summary>
        /// 通道迁移信息回应事件
        /// </summary>
        protected void OnRespSetChlMove(NetEvent e, ushort sDevID)
        {
            try
            {
                UpdateDevInfo row = LookForRow(e.Client);
                if (row == null)
                {
                    LogFile.LogErr("OnRespGetSvrBaclupFile failed");
                    return;
                }

                LogFile.LogHit(string.Format("设备{0}平滑升级发送迁移通道信息回应", sDevID));

                // Only a row waiting in ChlMove takes this reply, and replies in any other status
                // are ignored.
                if (row.UpgradeStatus != UpdateZwjStatus.type.ChlMove)
                {
                    LogFile.LogErr(string.Format("OnRespSetChlMove 当前状态为:{0}", row.UpgradeStatus));
                    return;
                }

                UPGRADE_ZWJ.PacketSetChlMoveResp p = e.Msg1 as UPGRADE_ZWJ.PacketSetChlMoveResp;

                if (p == null)
                {
                    if (e.Msg1 != null)
                    {
                        LogFile.LogErr(string.Format("OnRespSetChlMove e.Msg1 is not Packet:{0}", e.Msg1.ToString()));
                    }
                    else
                    {
                        LogFile.LogErr("OnRespSetChlMove e.Msg1 is not Packet");
                    }
                    SetStatus(row, UpdateZwjStatus.type.Failed, string.Format(Common.Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                    return;
                }

                if (p.Result > 0)
                {
                    LogFile.LogHit(string.Format("设备{0}平滑升级发送通道迁移信息回应:{1}", sDevID, p.Result));
                    SetStatus(row, UpdateZwjStatus.type.Failed, string.Format(Common.Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                    return;
                }

                // Each successful reply sends the next page. After the last page, the same call
                // moves the row on to the backup file step.
                RunSetChlMove(row, sDevID);
                
            }
            catch (Exception eX)
            {
                LogFile.LogErr(eX.ToString());
            }
        }

        /// <summary>
        /// TFTP progress callback. The transfer is looked up in dicTftpClient, and the row's
        /// progress changes only while it is sending the upgrade file or the Zwj file.
        /// </summary>
        private void Aa_OnProgress(ITftpTransfer transfer, TftpTransferProgress progress)
        {
            LogFile.LogDebug(string.Format("TFTP发送进度：{0} {1}, 总大小:{2},当前大小:{3}", 
                transfer.Filename, progress, progress.TotalBytes, progress.TransferredBytes));
            
            if (dicTftpClient.ContainsKey(transfer))
            {
                if (dicTftpClient[transfer].UpgradeStatus == UpdateZwjStatus.type.SendTftpUpgradeFile ||
                    dicTftpClient[transfer].UpgradeStatus == UpdateZwjStatus.type.SendTftpZwjFile)
                {
                    // Multiplying by 100d before dividing keeps the fraction. For example, 512 of
                    // 2048 bytes gives 25.
                    dicTftpClient[transfer].Progress = (int)((progress.TransferredBytes * 100d) / progress.TotalBytes);
                    Refresh();
                }
            }
        }

        /// <summary>
        /// TFTP completion callback. It sets the row to SetTftp, tells the device the TFTP path
        /// through _client.SendSetTftp, sets a wait status and starts a timeout thread for the row.
        /// </summary>
        private void Aa_OnFinished(ITftpTransfer transfer)
        {
            LogFile.LogHit(string.Format("TFTP发送完成：{0}", transfer.Filename));
            
            if (dicTftpClient.ContainsKey(transfer))
            {
                // The path is worked out once, before the branch, and both kinds of file report
                // the same path.
                string strTftpPath = _parent.GetTftpPath(dicTftpClient[transfer]);

                // After the upgrade file, the device gets a _4ZwjRecover command addressed by its
                // old type and then waits for one restart.
                if (dicTftpClient[transfer].UpgradeStatus == UpdateZwjStatus.type.SendTftpUpgradeFile)
                {
                    SetStatus(dicTftpClient[transfer], UpdateZwjStatus.type.SetTftp, string.Empty);
                    LogFile.LogHit(string.Format("设备{0} 发送TFTP路径：{1}", dicTftpClient[transfer].DevId, strTftpPath));
                    _client.SendSetTftp(dicTftpClient[transfer].OldDevType, dicTftpClient[transfer].DevId, FtpUpgradeType.UpgradeType._4ZwjRecover, strTftpPath, TFTP_PORT);
                    SetStatus(dicTftpClient[transfer], UpdateZwjStatus.type.WaitRestart, string.Empty);
                    StartTimeOutThread(dicTftpClient[transfer]);
                }
                else if (dicTftpClient[transfer].UpgradeStatus == UpdateZwjStatus.type.SendTftpZwjFile)
                {
                    SetStatus(dicTftpClient[transfer], UpdateZwjStatus.type.SetTftp, string.Empty);

                    // These four cross-version upgrade types expect the device to restart twice,
                    // and every other type expects one restart.
                    if (dicTftpClient[transfer].UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_4X ||
                        dicTftpClient[transfer].UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_5X ||
                        dicTftpClient[transfer].UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_4X_To_5X ||
                        dicTftpClient[transfer].UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_8X)
                    {
                        SetStatus(dicTftpClient[transfer], UpdateZwjStatus.type.WaitZwjSecondRestart, string.Empty);
                    }
                    else
                    {
                        SetStatus(dicTftpClient[transfer], UpdateZwjStatus.type.WaitRestart, string.Empty);
                    }
                  

                    LogFile.LogHit(string.Format("设备{0} 发送TFTP路径：{1}", dicTftpClient[transfer].DevId, strTftpPath));
                    // The same four types address the command by NewDevType, and the rest use
                    // OldDevType.
                    if (dicTftpClient[transfer].UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_4X ||
                        dicTftpClient[transfer].UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_5X ||
                        dicTftpClient[transfer].UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_4X_To_5X ||
                        dicTftpClient[transfer].UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_8X)
                    {
                        _client.SendSetTftp(dicTftpClient[transfer].NewDevType, dicTftpClient[transfer].DevId, FtpUpgradeType.UpgradeType.ToolSetZwj, strTftpPath, TFTP_PORT);
                    }
                    else
                    {
                        _client.SendSetTftp(dicTftpClient[transfer].OldDevType, dicTftpClient[transfer].DevId, FtpUpgradeType.UpgradeType.ToolSetZwj, strTftpPath, TFTP_PORT);
                    }
                    
                    StartTimeOutThread(dicTftpClient[transfer]);

                }
                else
                {
                    // A completion that arrives in any other status sends no command and is only
                    // logged.
                    LogFile.LogErr(string.Format("设备{0} 当前升级状态为{1},忽略此消息", dicTftpClient[transfer].DevId, dicTftpClient[transfer].UpgradeStatus));
                }
            }
            else
            {
                LogFile.LogErr("TFTP发送错误找不到对应升级任务");
            }
        }

        /// <summary>
        /// TFTP error callback. It fails the row with a message that says which file was being
        /// sent, followed by the error text.
        /// </summary>
        private void Aa_OnError(ITftpTransfer transfer, TftpTransferError error)
        {
            LogFile.LogHit(string.Format("TFTP客户端错误日志：{0} {1}", transfer.Filename, error.ToString()));
            if (dicTftpClient.ContainsKey(transfer))
            {
                if (dicTftpClient[transfer].UpgradeStatus == UpdateZwjStatus.type.SendTftpUpgradeFile)
                {
                    SetStatus(dicTftpClient[transfer], UpdateZwjStatus.type.Failed, string.Format("{0}:{1}", Common.Resource.Resource.sendUpgradeFileFailed, error.ToString()));
                }
                else if (dicTftpClient[transfer].UpgradeStatus == UpdateZwjStatus.type.SendTftpZwjFile)
                {
                    SetStatus(dicTftpClient[transfer], UpdateZwjStatus.type.Failed, string.Format("{0}:{1}", Common.Resource.Resource.sendZwjFileFailde, error.ToString()));
                }
                else
                {
                    // Errors that arrive outside the two sending states leave the row's status
                    // unchanged.
                    LogFile.LogErr(string.Format("设备{0} 当前升级状态为{1},忽略此消息", dicTftpClient[transfer].DevId, dicTftpClient[transfer].UpgradeStatus));
                }
            }
            else
            {
                LogFile.LogErr("TFTP发送错误找不到对应升级任务");
            }
        }

        /// <summary>
        /// The thread is a background thread, so it does not keep the process alive on exit.
        /// </summary>
        public void StartThread()
        {
            _threadTimer = new Thread(RunThread);
            _threadTimer.IsBackground = true;
            _threadTimer.Start();
        }

        /// <summary>
        /// Loops without end. Every two seconds it requests last record times, but only while
        /// _client.AllowGetLastDfTime is true.
        /// </summary>
        private void RunThread()
        {
            try
            {
                BTS.RefreshLanguage(BTS.Language, null);
                while (true)
                {
                    if (_client.AllowGetLastDfTime)
                    {
                        _client.SendGetLastRecDfTime();
                    }
                    Thread.Sleep(2000);
                }
            }
            catch (AbandonedMutexException)
            {

            }
            catch (Exception eX)
            {
                LogFile.LogErr(eX.ToString());
            }
        }


        protected void _client_OnLineMsg(NetEvent e)
        {
            try
            {
                // Message types that are not listed are ignored. Exceptions from any handler are
                // caught below and only logged.
                switch (e.MsgType)
                {
                    case NetEvent.type.ServerStatus:
                        Refresh();
                        break;
                    case NetEvent.type.StatusChange:
                        OnServerOffline(e);
                        break;
                    case NetEvent.type.DevStatus:
                        OnUpdateDev(e);
                        break;
                    case NetEvent.type.RespGetZwjIP:
                        OnRespGetZwjIP(e);
                        break;
                    case NetEvent.type.RespGetZwjVer:
                        OnRespGetZwjVer(e);
                        break;
                    case NetEvent.type.RespGetZwjSn:
                        OnRespZwjSn(e);

                        break;
                    case NetEvent.type.DevInfoPlus:
                        OnDevInfoPlus(e);
                        break;
                    case NetEvent.type.RespUpdateZwj:
                        OnSendUpdateZwj(e);
                        break;
                    case NetEvent.type.TimeOutUpdateZwj:
                        OnSendUpdataZwjTimeOut(e);
                        break;
                    case NetEvent.type.RespSetTftp:
                        OnRespSetTftp(e);
                        break;
                    case NetEvent.type.VerPlus:
                        OnUpdateZwjVerPlus(e);
                        break;
                    case NetEvent.type.Progress:
                        OnUpdateProgress(e);
                        break;
                    case NetEvent.type.RespSendZlk:
                        OnRespSendMapToSvr(e, false);
                        break;
                    case NetEvent.type.RespSendZlkPlus:
                        OnRespSendMapToSvr(e, true);
                        break;
                    case NetEvent.type.RespChgZlk:
                        OnRespSendMap(e, false);
                        break;
                    case NetEvent.type.RespChgZlkPlus:
                        OnRespSendMap(e, true);
                        break;
                    // All four move and backup replies share OnRespMove, and only RespMoveEx
                    // passes true.
                    case NetEvent.type.RespMoveEx:
                        OnRespMove(e, true);
                        break;
                    case NetEvent.type.RespMoveDir:
                        OnRespMove(e, false);
                        break;
                    case NetEvent.type.RespMoveTemp:
                        OnRespMove(e, false);
                        break;
                    case NetEvent.type.RespBackupEx:
                        OnRespMove(e, false);
                        break;
                    case NetEvent.type.RespConfigEx:
                        OnRespTempMap(e);
                        break;
                    case NetEvent.type.RespGetLastRecDfTime:
                        OnRespGetLastDfTime(e);
                        break;
                    case NetEvent.type.SetChlParal:
                        // For both channel events, Msg1 is unboxed as a uint result code. The bool
                        // tells OnRespChlParal which of the two requests it answers.
                        OnRespChlParal(e, true, Client.ResultSuccess((uint)e.Msg1));
                        break;
                    case NetEvent.type.SetChlOrigin:
                        OnRespChlParal(e, false, Client.ResultSuccess((uint)e.Msg1));
                        break;
                }
            }
            catch (System.Exception eX)
            {
                LogFile.LogErr(eX.ToString());
            }
        }

        /// <summary>
        /// Msg1 is unboxed as a uint and stored as the row's IP string. An event for a device with
        /// no row is ignored.
        /// </summary>
        private void OnRespGetZwjIP(NetEvent e)
        {
            UpdateDevInfo updateInfo = LookForRow(e.DevType, e.DevID);
            if (updateInfo != null)
            {
                uint nIp = (uint)e.Msg1;
                updateInfo.DevIP = StrChg.GetIpFromUint32(nIp);
            }
        }

        /// <summary>
        /// 获取中网卡SN信息
        /// </summary>
        private void OnRespZwjSn(NetEvent e)
        {
            // The device and its row must both exist. The GUID comes from the device object that
            // _client holds, not from the event data.
            Device dev = _client.LookForDev((DevType.type)e.DevType, e.DevID);
            if (dev == null)
            {
                return;
            }
            UpdateDevInfo updateInfo = LookForRow(e.DevType, e.DevID);
            if (updateInfo == null)
            {
                return;
            }

            SetZwjGuid(updateInfo, dev.ZwjGuid);
        }

        /// <summary>
        /// Acts only while an update is running. The row is looked up by device id with the flag
        /// set to true, and the GUID is taken only when the event's device type equals the row's
        /// NewDevType.
        /// </summary>
        private void OnDevInfoPlus(NetEvent e)
        {
            if (!_isRunningUpdate)
            {
                return;
            }

            Device dev = _client.LookForDev((DevType.type)e.DevType, e.DevID);
            if (dev == null)
            {
                return;
            }
            UpdateDevInfo updateInfo = LookForRow(e.DevID, true);
            if (updateInfo == null)
            {
                return;
            }

            if (updateInfo.NewDevType == e.DevTypee)
            {
                SetZwjGuid(updateInfo, dev.ZwjGuid);
            }
        }

        /// <summary>
        /// Ignores a blank GUID and stores the first non-blank one it gets. A later, different GUID
        /// replaces it and sets GuidTip with the old value, except for ZWJ_4S_2X_To_8X rows, which
        /// keep the stored GUID. Refresh runs whenever strGuid is non-blank, even if nothing
        /// changed.
        /// </summary>
        private void SetZwjGuid(UpdateDevInfo row, string strGuid)
        {

            if (string.IsNullOrWhiteSpace(strGuid))
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(row.GUID))
            {
                row.GUID = strGuid;
            }
            else if (row.GUID != strGuid)
            {
                if (row.UpdateTypee != UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_8X)
                {
                    LogFile.LogHit(string.Format("设备{0}原GUID为{1},升级后GUID为{2}", row.DevId, row.GUID, strGuid));
                    row.GuidTip = string.Format(Common.Resource.Resource1.guidChanged, row.GUID);
                    row.GUID = strGuid;
                }
            }

            Refresh();
        }

        private void OnRespGetZwjVer(NetEvent e)
        {
            byte[] btData = e.Msg1 as byte[];

            // Msg2 must be this instance, so replies to version requests sent by other callers are
            // ignored. GetNewZwjVer passes this when it sends a request.
            if (e.Msg2 != this)
            {
                return;
            }
            if (btData != null)
            {

                // Before an update starts, the reply records the old version and the GUID and
                // marks the row if any channel is busy. During an update it records the new
                // version instead.
                if (!_isRunningUpdate)
                {
                    UpdateDevInfo updateInfo = LookForRow(e.DevType, e.DevID);
                    if (updateInfo != null)
                    {
                        string strVerTmp = StrChg.ByteToStr(btData, true);

                        updateInfo.OldVerStr = strVerTmp;
                        Device dev = _client.LookForDev((DevType.type)e.DevType, e.DevID);
                        if (dev != null)
                        {
                            updateInfo.GUID = dev.ZwjGuid;
                        }

                        // For a direct upgrade of version 1X or 4X, a channel whose work type
                        // AllowUpdate rejects marks the row ChlRunning. For other versions, any
                        // running channel marks it ChlWorking.
                        if (_type == Type.UpgradeDirect)
                        {
                            ZWjVersion zwjver = GetZwjVerType(strVerTmp);
                            IList<Channel> lstChl = _client.LookForChls((DevType.type)e.DevType, e.DevID);
                            foreach (Channel chl in lstChl)
                            {
                                if (zwjver == ZWjVersion.ZWJ_4S_1X || zwjver == ZWjVersion.ZWJ_4S_4X)
                                {
                                    if (!WorkType.AllowUpdate(chl.WorkTypee))
                                    {
                                        SetStatus(updateInfo, UpdateZwjStatus.type.ChlRunning, "");
                                    }
                                }
                                else
                                {
                                    if (chl.IsRunning)
                                    {
                                        SetStatus(updateInfo, UpdateZwjStatus.type.ChlWorking, "");
                                    }
                                }
                            }
                        }
                        else if (_type == Type.UpgradeSmooth || _type== Type.Recovery || _type == Type.BackupData || _type == Type.Smooth8X)
                        {
                            IList<Channel> lstChl = _client.LookForChls((DevType.type)e.DevType, e.DevID);
                            foreach (Channel chl in lstChl)
                            {
                                if (chl.IsRunning)
                                {
                                    SetStatus(updateInfo, UpdateZwjStatus.type.ChlWorking, "");
                                }
                            }
                        }
                    }
                }
                else
                {
                    UpdateDevInfo updateInfo = LookForRow(e.DevID, true);
                    if (updateInfo != null)
                    {
                        // This compares status values by enum order, so a row still below Ready
                        // only has its status logged and keeps no version.
                        if (updateInfo.UpgradeStatus < UpdateZwjStatus.type.Ready)
                        {
                            LogFile.LogErr(string.Format("设备{0}当前状态为{1}", e.DevID, updateInfo.UpgradeStatus));
                        }
                        else
                        {
                            updateInfo.NewVerStr = StrChg.ByteToStr(btData, true);
                            // A new version equal to the old one means the device does not yet
                            // report the new firmware. Another query is queued on a pool thread
                            // without resetting its counter, so retries stop after ten.
                            if (updateInfo.NewVerStr == updateInfo.OldVerStr)
                            {
                                new Action<UpdateDevInfo, bool>(GetNewZwjVer).BeginInvoke(updateInfo, false, null, null);
                            }
                        }
                    }
                    // This runs whether or not the row was found, and the null check keeps
                    // SetZwjGuid from getting a missing row.
                    Device dev = _client.LookForDev((DevType.type)e.DevType, e.DevID);
                    if (dev != null && updateInfo != null)
                    {
                        SetZwjGuid(updateInfo, dev.ZwjGuid);
                    }
                    CheckFinish();
                }
                Refresh();
            }
        }

        /// <summary>
        /// Only handled while an update is running and not yet finished. Msg1, Msg2 and Msg3 are
        /// unboxed as uints for the count, the index and the progress.
        /// </summary>
        private void OnUpdateProgress(NetEvent e)
        {
            if (!_isRunningUpdate)
            {
                return;
            }
            if (_isUpdateFinished)
            {
                return;
            }
            uint nXwjCount = (uint)e.Msg1;
            uint nXwjIndex = (uint)e.Msg2;
            uint nProgress = (uint)e.Msg3;

            LogFile.LogDebug(string.Format("XwjCount:{0},XwjIndex:{1},progress:{2}", nXwjCount, nXwjIndex, nProgress));
            // Only events whose count is zero are applied to the row, and any nonzero count is
            // ignored.
            if (nXwjCount != 0)
            {
                return;
            }

            UpdateDevInfo row = LookForRow(e.DevType, e.DevID);
            if (row == null)
            {
                return;
            }

            // Values above 100 are failure codes. Codes 200 to 204 map to resource texts, for
            // example 201 to upgradeMd5Err. Any other code above 100 still fails the row, but with
            // empty text.
            if (nProgress > 100)
            {
                string s = string.Empty;
                switch (nProgress)
                {
                    case 200:
                        s = Common.Resource.Resource.upgradeTypeErr;
                        break;
                    case 201:
                        s = Common.Resource.Resource.upgradeMd5Err;
                        break;
                    case 202:
                        s = Common.Resource.Resource.upgreadTftpErr;
                        break;
                    case 203:
                        s = Common.Resource.Resource.upgradeRecorveErr;
                        break;
                    case 204:
                        s = Common.Resource.Resource.upgradeVerErr;
                        break;
                }
                SendUpgradeResult(false, string.Format("设备类型:{0},设备号:{1},当前状态{2},中位机返回升级失败 {3}", row.OldDevType, row.DevId, row.UpgradeStatus, s));
                SetStatus(row, UpdateZwjStatus.type.Failed, s);
                CheckFinish();
            }
            else
            {
                UpdateProgress(row, (int)nProgress);
            }
        }


        /// <summary>
        /// Returns the same dictionary that OnRespGetLastDfTime fills, keyed by the uid from
        /// ValueValidate.MakeDevUid.
        /// </summary>
        public Dictionary<uint, DateTime> DicLastRecDf
        {
            get { return _dicLastRecDf; }
        }

        private void OnRespGetLastDfTime(NetEvent e)
        {
            BTSCS.ProtocLastRecDfResp p = e.Msg1 as BTSCS.ProtocLastRecDfResp;
            if (p == null)
            {
                return;
            }

            foreach (BTSCS.TZwjLastDfTime row in p.DevsList)
            {
                // A Time of zero or less is stored as DateTime.MinValue. Entries for devices
                // missing from the reply are left as they were.
                if (row.Time <= 0)
                {
                    _dicLastRecDf[ValueValidate.MakeDevUid((byte)row.DevType, row.DevID)] = DateTime.MinValue;
                }
                else
                {
                    // Time counts seconds from the Unix epoch shifted to local time. For example,
                    // a Time of 3600 gives one hour after the local epoch.
                    _dicLastRecDf[ValueValidate.MakeDevUid((byte)row.DevType, row.DevID)] = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)).AddSeconds(row.Time);
                }
            }
        }

        /// <summary>
        /// Always refreshes the display. If an update is running and not finished, it ends the
        /// whole update.
        /// </summary>
        private void OnServerOffline(NetEvent e)
        {
            Refresh();
            if (_isRunningUpdate && !_isUpdateFinished)
            {
                var lst = GetSelectRows();
                foreach (UpdateDevInfo row in lst)
                {
                    // Only selected rows with a status from PreLoad up to, but not including,
                    // SetTftp are failed. Rows at SetTftp or later keep their status.
                    if (row.UpgradeStatus >= UpdateZwjStatus.type.PreLoad && row.UpgradeStatus < UpdateZwjStatus.type.SetTftp)
                    {
                        SendUpgradeResult(false, string.Format("设备类型:{0},设备号:{1},当前状态{2},服务器掉线，升级失败", row.OldDevType, row.DevId, row.UpgradeStatus));
                        SetStatus(row, UpdateZwjStatus.type.Failed, string.Format(Common.Resource.Resource1.failed,UpdateZwjStatus.Text(row.UpgradeStatus) + " - " + Common.Resource.Resource.svrOffline));
                    }
                }
                _isUpdateFinished = true;
                // Reserve modes switch to reserveFinish here. This relies on the Type enum order,
                // where every reserve value sorts at or after Type.reserve.
                if(Typee >= Type.reserve)
                {
                    Typee = Type.reserveFinish;
                }
                Release();
                // With NoMessageBox set, the disconnect is only logged, and no dialog is shown.
                if (!NoMessageBox)
                {
                    MessageBox.Show(Common.Resource.Resource.svrDisconnect);
                }
                else
                {
                    LogFile.LogErr(Common.Resource.Resource.svrDisconnect);
                }
            }
           
        }

        /// <summary>
        /// Only acts while an update is running and not finished. Msg1 is unboxed as a bool that
        /// tells whether the device came online.
        /// </summary>
        private void OnUpdateDev(NetEvent e)
        {
            if (!_isRunningUpdate)
            {
                return;
            }

            if (_isUpdateFinished)
            {
                return;
            }
            UpdateDevInfo row = LookForRow(e.DevID, true);
            if (row == null)
            {
                return;
            }

            UpdateZwjStatus.type oldStatus = row.UpgradeStatus;

            if ((bool)e.Msg1)
            {
                // An online event is taken only when the device is back as its new type, or in
                // Recovery mode, or when the row has no new type.
                if (e.DevType == (byte)row.NewDevType || _type == Type.Recovery || row.NewDevType == DevType.type.Unknown)
                {
                    // With no new type, a row waiting for a restart finishes only when the device
                    // comes back under its old type.
                    if (row.NewDevType == DevType.type.Unknown)
                    {
                        if (oldStatus == UpdateZwjStatus.type.WaitRestart)
                        {
                            if (e.DevType == (byte)row.OldDevType)
                            {
                                SetStatus(row, UpdateZwjStatus.type.Finish);
                            }
                        }
                    }
                    else
                    {
                        // After the first restart, or a Zwj change, the new version is queried
                        // with the retry counter reset, except in Recovery mode. After that,
                        // direct, recovery and reserve modes finish.
                        if (oldStatus == UpdateZwjStatus.type.WaitRestart || oldStatus == UpdateZwjStatus.type.WaitChangeZwj)
                        {
                            if (_type != Type.Recovery)
                            {
                                if (row.OldDev != null && e.DevType < (byte)DevType.type.MAX)
                                {
                                    new Action<UpdateDevInfo, bool>(GetNewZwjVer).BeginInvoke(row, true, null, null);
                                }
                            }
                            if (_type == Type.UpgradeDirect || _type == Type.Recovery || _type >= Type.reserve)
                            {
                                SetStatus(row, UpdateZwjStatus.type.Finish);
                            }
                            else if (row.UpdateTypee == UpdateDevInfo.UpdateType.undefined || 
                                row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_4X
                                || row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_5X
                                || row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_4X_To_5X
                                || row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_8X)
                            {
                                RunSetDevInfo(row, row.NewDevType, true);
                            }
                            else
                            {
                                SetStatus(row, UpdateZwjStatus.type.Finish);
                            }
                        }
                        else if (oldStatus == UpdateZwjStatus.type.WaitZwjSecondRestart)
                        {
                            if (row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_8X)
                            {
                                SetStatus(row, UpdateZwjStatus.type.SendMap);
                                _runTimeOutCount = 0;
                                RunSend8XMap(row);
                            }
                            else if(row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_4X
                                || row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_5X
                                || row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_4X_To_5X)
                            {
                                SetStatus(row, UpdateZwjStatus.type.ResetMap);
                                _runTimeOutCount = 0;
                                RunSendMapToSvr(row);
                               
                            }
                            else
                            {
                                SetStatus(row, UpdateZwjStatus.type.Finish);
                            }
                        }
                    }
                    
                }
            }
            else
            {
                // Going offline is expected in the wait states, so those are skipped, and so is
                // Finish. Any other state, unless it is already Failed, fails the row as offline.
                switch (oldStatus)
                {
                    case UpdateZwjStatus.type.WaitRestart:
                    case UpdateZwjStatus.type.WaitZwjSecondRestart:
                    case UpdateZwjStatus.type.WaitChangeZwj:
                    case UpdateZwjStatus.type.Finish: break;
                    default:
                        if (oldStatus != UpdateZwjStatus.type.Failed)
                        {
                            LogFile.LogErr(string.Format("设备{0}升级状态{1}时掉线，升级失败", e.DevID, oldStatus));
                            SetStatus(row, UpdateZwjStatus.type.Failed, Common.Resource.Resource.devOffline);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Sends at most one version query per call, after a two-second sleep. The count kept per
        /// device id stops queries after ten, and bZero starts the count again. For example, a call
        /// that finds the count at 9 sends the query and stores 10, and the next call sends
        /// nothing.
        /// </summary>
        void GetNewZwjVer(UpdateDevInfo updateInfo, bool bZero = false)
        {
            ushort nDevID = updateInfo.DevId;
            if (bZero)
            {
                dicDevGetZWJcount[nDevID] = 0;
            }
            int nCount = 0;
            if (dicDevGetZWJcount.ContainsKey(nDevID))
            {
                nCount = dicDevGetZWJcount[nDevID];
            }

            // _isClosed stops further queries once it is set.
            if (nCount < 10 && !_isClosed)
            {
                Thread.Sleep(2000);
                _client.SendGetZwjVer(updateInfo.NewDevType, nDevID, this);
                LogFile.LogHit(string.Format("设备{0},获取zwj版本,次数{1}", nDevID, nCount + 1));
                nCount++;
            }
            dicDevGetZWJcount[nDevID] = nCount;
        }

        private void OnSendUpdateZwj(NetEvent e)
        {
            // Msg1 is unboxed as a byte result, and Msg2 and Msg3 as int index and count. Any
            // nonzero result fails the row.
            byte nRet = (byte)e.Msg1;
            int nIndex = (int)e.Msg2;
            int nCount = (int)e.Msg3;

            bool bRefresh = false;

            UpdateDevInfo updateInfo = LookForRow(e.DevType, e.DevID);
            if (updateInfo != null)
            {
                if (nRet != 0)
                {
                    SendUpgradeResult(false, string.Format("设备类型:{0},设备号:{1},当前状态{2},发送升级包中位机返回失败:{3}，升级失败", updateInfo.OldDevType, updateInfo.DevId, updateInfo.UpgradeStatus, nRet));
                    SetStatus(updateInfo, UpdateZwjStatus.type.Failed, Common.Resource.Resource.sendUpgradePackageFailed);

                    bRefresh = true;
                }
                else
                {
                    // The percent uses integer division. For example, index 37 of 150 gives
                    // 3700/150 = 24.
                    int nPercent = nIndex * 100 / nCount;
                    uint nUid = ValueValidate.MakeDevUid(e.DevType, e.DevID);
                    // _dicProgress keeps the last percent for each device uid, so UpdateProgress
                    // and a refresh happen only when the percent changes.
                    if (!_dicProgress.ContainsKey(nUid) || _dicProgress[nUid] != nPercent)
                    {
                        UpdateProgress(updateInfo, nIndex * 100 / nCount);
                        bRefresh = true;
                    }
                    _dicProgress[nUid] = nPercent;

                    // An index past count + 1 while in SendFile means the whole package was sent,
                    // so the row goes to WaitRestart. Direct and reserve modes then call NextZwj.
                    if (nIndex > nCount + 1 && updateInfo.UpgradeStatus == UpdateZwjStatus.type.SendFile)
                    {
                        SetStatus(updateInfo, UpdateZwjStatus.type.WaitRestart, "");
                        if (_type == Type.UpgradeDirect || _type >= Type.reserve)
                        {
                            NextZwj();
                        }
                        bRefresh = true;
                    }
                }
            }

            
            // Refresh and CheckFinish run only when a status or percent changed.
            if (bRefresh)
            {
                Refresh();
            }
            if (bRefresh)
            {
                CheckFinish();
            }
        }
        /// <summary>
        /// 设置设备信息
        /// </summary>
        /// <param name="bNewDev">是否新设备</param>
        public void RunSetDevInfo(UpdateDevInfo row, DevType.type devType, bool bNewDev = false)
        {
            // The method needs an upgrade connection, and the packet carries the device type given
            // by the caller, not one read from the row.
            if (row.ClientUpgrade == null)
            {
                LogFile.LogErr(string.Format("ClientUpgrade == null"));
                return;
            }

            // The status is set only while an update is running. bNewDev picks NewZwjInfo or
            // OldZwjInfo and also fills the packet's IsNewDev field.
            if (_isRunningUpdate)
            {
                if (bNewDev)
                {
                    SetStatus(row, UpdateZwjStatus.type.NewZwjInfo);
                }
                else
                {
                    SetStatus(row, UpdateZwjStatus.type.OldZwjInfo);
                }
            }
            LogFile.LogHit(string.Format("设备{0}平滑升级发送设置{1}设备信息", row.DevId, bNewDev ? "新" : "旧"));
            UPGRADE_ZWJ.PacketSetDevInfo p = new UPGRADE_ZWJ.PacketSetDevInfo((byte)devType);
            p.DevID = row.DevId;
            p.IsNewDev = bNewDev;
            row.ClientUpgrade.SendCmd(p);
        }
    }
}
