/*
 * Fetches a device's backup file list chunk by chunk, and then hands the row to the step that fits
 * its upgrade type: a TFTP upload, an archive, a format conversion or a direct update. Each
 * request method sends one chunk request and sets UpgradeStatus, and the matching OnResp handler
 * reads the reply and calls the request method again with the next offset, the next file or a
 * retry. When CurrZwjFileIndex reaches the list count, the request method instead branches on
 * _type and row.UpdateTypee. All progress lives on the UpdateDevInfo row: CurrZwjFileIndex,
 * RepeatedCount, Crc32, FileWriter/FStream and ZwjFileDir. A handler drops any reply that arrives
 * while UpgradeStatus is not the one its request set, so the status must be set before the command
 * is sent.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Common;
using UPGRADE_ZWJ;
using Network;
using Resource = Common.Resource;

namespace Upgrade
{
    public partial class ZwjUpgrade : IStepDownloadStepGuidFile
    {
        #region 中位机文件相关

        /// <summary>
        /// 获取中位机文件
        /// </summary>
        /// <param name="row"></param>
        /// <param name="sDevID"></param>
        /// <param name="dataType"></param>
        /// <param name="nOffset"></param>
        protected void RunGetBackupFile(UpdateDevInfo row, ushort sDevID, UPGRADE_ZWJ.CmdDefine.DATA_TYPE dataType, uint nOffset)
        {
            // Any exception is only logged, so a failure here leaves the row in whatever status
            // was last set rather than Failed.
            try
            {
                // Without a live upgrade connection the method returns silently, and no status
                // change or retry is scheduled, so the chain of requests simply stops.
                if(row.ClientUpgrade == null || !row.ClientUpgrade.Connected)
                {
                    LogFile.LogErr(string.Format("_clientUpgrade disconnect, RunGetBackupFile failed"));
                    return;
                }
                // While files remain, one chunk request is sent per call, and the reply handler
                // calls back in with the next offset or the next file.
                if (row.CurrZwjFileIndex < row.ListZwjFileName.Count)
                {
                    // The status must be GetZwjFile before the send, because
                    // OnRespGetZwjBackupFile ignores replies in any other status.
                    SetStatus(row, UpdateZwjStatus.type.GetZwjFile, "");
                    // Progress counts whole files with integer division, so with 5 files and index
                    // 2 it shows 2*100/5 = 40 and does not move while chunks of that file arrive.
                    UpdateProgress(row, row.CurrZwjFileIndex * 100 / row.ListZwjFileName.Count);
                    // Only the first chunk of each file is logged at hit level. Later offsets and
                    // the finish message go to the debug log to keep the main log short.
                    if (dataType == UPGRADE_ZWJ.CmdDefine.DATA_TYPE.DATA_TYPE_FILE_CONTENT && nOffset == 0)
                    {
                        LogFile.LogHit(string.Format("设备{0}平滑升级发送获取中位机文件{1}数据", sDevID, StrChg.ByteToStr(row.ListZwjFileName[row.CurrZwjFileIndex].FileName, true)));
                    }
                    else
                    {
                        LogFile.LogDebug(string.Format("设备{0}平滑升级发送获取中位机文件{1}数据,dataType:{2},offset:{3}", sDevID, StrChg.ByteToStr(row.ListZwjFileName[row.CurrZwjFileIndex].FileName, true), dataType, nOffset));
                    }
                    // The packet carries the old device type, the row GUID converted from hex
                    // text, the offset, and the expected length and raw name of the current file.
                    // The device uses these to choose which bytes to return.
                    PacketGetZwjBackupFile cmd = new PacketGetZwjBackupFile((byte)row.OldDevType);
                    cmd.DevID = sDevID;
                    cmd.DataType = dataType;
                    cmd.Guid = StrChg.Str16ToBuf(row.GUID).ToArray(); 
                    cmd.Offset = nOffset;
                    cmd.FileLen = row.ListZwjFileName[row.CurrZwjFileIndex].FileLen;
                    cmd.FileName = row.ListZwjFileName[row.CurrZwjFileIndex].FileName;
                    row.ClientUpgrade.SendCmd(cmd);
                }
                else
                {
                    // All listed files have been walked, including when the list is empty, so the
                    // branches below choose the next stage.
                    UpdateProgress(row, 100);

                    // A backup-only run ends here, and no device change follows.
                    if (_type == ZwjUpgrade.Type.BackupData)
                    {
                        SetStatus(row, UpdateZwjStatus.type.Finish, string.Empty);
                    }
                    else 
                    {
                        string strTftpPath = _parent.GetTftpPath(row);

                        // The 1X-to-2X path starts a second pass over the same file list, this
                        // time downloading from the server into a per-device directory under
                        // Liunx. The index, CRC, temp file and retry count are reset first so that
                        // pass starts clean at file 0, offset 0.
                        if (row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_1X_To_2X)
                        {
                            row.CurrZwjFileIndex = 0;
                            row.Crc32.Reset();
                            row.ZwjFileDir = "Liunx\\" + strTftpPath + "\\UpZwj\\" + sDevID.ToString();
                            DirectoryInfo info = new DirectoryInfo(row.ZwjFileDir);
                            info.Create();
                            ReleaseTempFile(row);
                            row.RepeatedCount = 0;
                            RunGetSvrBaclupFile(row, sDevID, UPGRADE_ZWJ.CmdDefine.DATA_TYPE.DATA_TYPE_FILE_CONTENT, 0);
                        }
                        else if (row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_8X)//4X需通知flash服务器升级
                        {
                            //先通知新设备升级
                            Device dv = _client.LookForDev(row.NewDevType, sDevID);
                            // The new device must already be online to receive its settings.
                            // Otherwise the row waits in WaitChangeZwj for that device to appear.
                            if (dv != null && dv.IsOnline)
                            {
                                RunSetDevInfo(row, row.NewDevType, true);
                            }
                            else
                            {
                                SetStatus(row, UpdateZwjStatus.type.WaitChangeZwj, "");
                            }
                        }
                        else if (row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_2X)
                        {
                            // These types only tell the old device the TFTP path in Ash1Set mode.
                            // The next step depends on the device's answer to that command.
                            SetStatus(row, UpdateZwjStatus.type.SetTftp, string.Empty);
                            _client.SendSetTftp(row.OldDevType, sDevID, Common.FtpUpgradeType.UpgradeType.Ash1Set, strTftpPath, TFTP_PORT);
                            LogFile.LogHit(string.Format("设备{0} 发送TFTP路径：{1}", sDevID, strTftpPath));
                        }
                        else if (row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_4X || row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_5X)
                        {
                            SetStatus(row, UpdateZwjStatus.type.SetTftp, string.Empty);
                            _client.SendSetTftp(row.OldDevType, sDevID, Common.FtpUpgradeType.UpgradeType.Ash1Set, strTftpPath, TFTP_PORT);
                            LogFile.LogHit(string.Format("设备{0} 发送TFTP路径：{1}", sDevID, strTftpPath));
                        }
                        else if (row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_4X_To_4X 
                            || row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_4X_To_5X 
                            || row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_5X_To_5X
                            || row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_8X_To_8X)
                        {
                            // Same-family and 4X-to-5X upgrades push the release update image
                            // directly over TFTP.
                            SetStatus(row, UpdateZwjStatus.type.SendTftpUpgradeFile, string.Empty);
                            SendUpgradeTftpFile(row);
                        }
                        else if(row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_N_To_N)
                        {
                            SetStatus(row, UpdateZwjStatus.type.SendTftpUpgradeFile, string.Empty);
                            SendUpgradeTftpFile(row);
                        }
                        else//2X到2X,同一个中位机设备编号不变，不需转换通道表 
                        {
                            // The fallback sends the assembled update buffer straight to the old
                            // device over the normal client connection, with no TFTP.
                            UpdateProgress(row, 0);
                            
                            // Channels are looked up before the update is sent. A 2X device gets
                            // all of its channel states reset first.
                            List<Channel> lst = _client.LookForChls(row.OldDevType, sDevID);//升级完成后恢复设备所有(支持的)通道连接状态                                                              
                            if(row.OldZwjVer == ZWjVersion.ZWJ_4S_2X)
                            {
                                _client.SendResetChlStatus(lst, true);
                            }
                            
                            SetStatus(row, UpdateZwjStatus.type.SendFile, string.Empty); 
                            _client.SendUpdateZwj((byte)row.OldDevType, sDevID, _parent.GetZwjBuf(row));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Opens TFTP on the old device and then uploads release/update/update.img from the local
        /// TFTP tree. Unlike SendZwjTftpFile, an exception here is only logged and the status the
        /// caller set is left unchanged.
        /// </summary>
        private void SendUpgradeTftpFile(UpdateDevInfo row)
        {
            try
            {
                string strTftpPath = _parent.GetTftpPath(row);                
                _client.SendSetTftp(row.OldDevType, row.DevId, Common.FtpUpgradeType.UpgradeType.Ash1Set, strTftpPath, TFTP_PORT);
                LogFile.LogHit(string.Format("设备{0} 发送TFTP路径：{1},通知中位机开启TFTP服务", row.DevId, strTftpPath));
                // The one-second pause gives the device time to act on the set-TFTP command before
                // the upload connects to its TFTP port.
                Thread.Sleep(1000);

                // The local path is relative to the working directory and mixes \ and /
                // separators, which Windows accepts.
                string localTarPath = "Liunx\\" + strTftpPath + "/release/update/update.img";
            
                Tftp.Net.TftpClient tftp = new Tftp.Net.TftpClient(IPAddress.Parse(row.DevIP),TFTP_PORT);
                
                LogFile.LogHit("tftp发送文件:" + localTarPath);
                
                // The remote name is only the file name, here update.img. The local directory
                // layout is not sent.
                Tftp.Net.ITftpTransfer t = tftp.Upload(Path.GetFileName(localTarPath));
                // A large block size means fewer round trips for the image. Octet mode sends the
                // bytes unchanged.
                t.BlockSize = 32760;
                t.TransferMode = Tftp.Net.TftpTransferMode.octet;
                // The transfer object is the key back to its row, so the Aa_On* handlers can tell
                // which device a TFTP event belongs to.
                dicTftpClient[t] = row;
                t.Start(new FileStream(localTarPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                t.OnError += Aa_OnError;
                t.OnFinished += Aa_OnFinished;
                t.OnProgress += Aa_OnProgress;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Uploads the converted flash_&lt;id&gt;.tar.bz2 archive to the device after asking it to
        /// start its TFTP service. Which device type and mode are sent depends on the upgrade type.
        /// </summary>
        private void SendZwjTftpFile(UpdateDevInfo row)
        {
            try
            {
                string strTftpPath = _parent.GetTftpPath(row);

                // 开启tftp服务
                if (row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_4X || row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_5X || row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_4X_To_5X)
                {
                    _client.SendSetTftp(row.NewDevType, row.DevId, Common.FtpUpgradeType.UpgradeType.Ash2UpZwj, strTftpPath, TFTP_PORT);
                }
                else if (row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_8X)
                {
                    _client.SendSetTftp(row.NewDevType, row.DevId, Common.FtpUpgradeType.UpgradeType.Ash2UpZwjTo4X, strTftpPath, TFTP_PORT);
                }
                else
                {
                    _client.SendSetTftp(row.OldDevType, row.DevId, Common.FtpUpgradeType.UpgradeType.Ash2UpZwj, strTftpPath, TFTP_PORT);
                }
                LogFile.LogHit(string.Format("设备{0} 发送TFTP路径：{1},通知中位机开启TFTP服务", row.DevId, strTftpPath));
                Thread.Sleep(1000);
                // For device 12 the local file is Liunx\<tftp path>/UpZwj/12/flash_12.tar.bz2, and
                // only flash_12.tar.bz2 is used as the remote name.
                string localTarPath = "Liunx\\" + strTftpPath + "/UpZwj/" + row.DevId.ToString() + "/flash_" + row.DevId.ToString() + ".tar.bz2";

                Tftp.Net.TftpClient tftp = new Tftp.Net.TftpClient(IPAddress.Parse(row.DevIP), TFTP_PORT);

                LogFile.LogHit("tftp发送文件:" + localTarPath);

                Tftp.Net.ITftpTransfer t = tftp.Upload(Path.GetFileName(localTarPath));
                t.BlockSize = 32760;
                t.TransferMode = Tftp.Net.TftpTransferMode.octet;
                dicTftpClient[t] = row;
                t.Start(new FileStream(localTarPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                t.OnError += Aa_OnError;
                t.OnFinished += Aa_OnFinished;
                t.OnProgress += Aa_OnProgress;
            }
            catch (Exception ex)
            {
                // Here a failure, such as a missing archive or an IP that does not parse, marks
                // the row Failed along with the exception text.
                SetStatus(row, UpdateZwjStatus.type.Failed, string.Format("{0}:{1}", Resource.Resource.sendZwjFileFailde, ex.ToString()));
            }
        }
        /// <summary>
        /// 获取中位机文件回应
        /// </summary>
        /// <param name="e"></param>
        protected void OnRespGetZwjBackupFile(NetEvent e, ushort sDevID)
        {
            try
            {                
                // The row is found by the connection that delivered the reply, not by sDevID.
                UpdateDevInfo row = LookForRow(e.Client);
                if (row == null)
                {
                    LogFile.LogErr("OnRespGetZwjBackupFile failed");
                    return;
                }
               
                LogFile.LogDebug(string.Format("设备{0}平滑升级获取中位机文件数据回应", sDevID));
                
                // A reply that arrives outside GetZwjFile, such as a late duplicate after a
                // failure, is dropped without changing anything.
                if (row.UpgradeStatus != UpdateZwjStatus.type.GetZwjFile)
                {
                    LogFile.LogErr(string.Format("OnRespGetZwjBackupFile 当前状态为:{0}", row.UpgradeStatus));
                    return;
                }

                PacketGetZwjBackupFileResp resp = e.Msg1 as PacketGetZwjBackupFileResp;
                if(resp == null)
                {
                    if(e.Msg1 != null)
                    {
                        LogFile.LogErr(string.Format("OnRespGetZwjBackupFile e.Msg1 is not Packet:{0}", e.Msg1.ToString()));                        
                    }
                    else
                    {
                        LogFile.LogErr(string.Format("OnRespGetZwjBackupFile e.Msg1 is not Packet"));                        
                    }
                    // A payload of the wrong packet type fails the row at once and is not retried.
                    SetStatus(row, UpdateZwjStatus.type.Failed, string.Format(Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                    return;
                }
                if (resp.Result > 0)
                {
                    LogFile.LogErr(string.Format("设备{0}平滑升级获取中位机文件数据回应:{1}", sDevID, resp.Result));
                    // The post-increment allows three retries: the counts seen are 0, 1 and 2. On
                    // the fourth error reply the row fails. Each retry starts the current file
                    // again from offset 0.
                    if (row.RepeatedCount++ < 3)
                    {
                        LogFile.LogHit(string.Format("设备{0} 第{1}次重复获取文件", sDevID, row.RepeatedCount));
                        RunGetBackupFile(row, sDevID, CmdDefine.DATA_TYPE.DATA_TYPE_FILE_CONTENT, 0);
                    }
                    else
                    {
                        SetStatus(row, UpdateZwjStatus.type.Failed, string.Format(Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                    }
                }
                else
                {
                    // In this pass the reply data is not saved or checked. Only its offset and
                    // length decide the next request.
                    if (resp.DataType == CmdDefine.DATA_TYPE.DATA_TYPE_FILE_CONTENT && row.CurrZwjFileIndex < row.ListZwjFileName.Count)
                    {
                        // The next offset is the reply offset plus the data length. For example,
                        // with FileLen 100000, a reply at 65536 carrying 34464 bytes reaches
                        // 100000, so the finish message is sent instead of another chunk.
                        if (resp.Offset + resp.FileDataLen >= row.ListZwjFileName[row.CurrZwjFileIndex].FileLen)
                        {
                            RunGetBackupFile(row, sDevID, CmdDefine.DATA_TYPE.DATA_TYPE_FINISH, 0);
                        }
                        else
                        {
                            RunGetBackupFile(row, sDevID, CmdDefine.DATA_TYPE.DATA_TYPE_FILE_CONTENT, resp.Offset + resp.FileDataLen);
                        }
                    }
                    else
                    {
                        // Any other data type, which means the reply to the finish message, moves
                        // to the next file at offset 0 and clears the retry count.
                        row.CurrZwjFileIndex++;
                        row.RepeatedCount = 0;
                        RunGetBackupFile(row, sDevID, CmdDefine.DATA_TYPE.DATA_TYPE_FILE_CONTENT, 0);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        protected void OnRespSetUpgradeFile(NetEvent e, ushort sDevID)
        {

        }
        #endregion 中位机文件相关

        #region 服务器中位机备份文件相关

        /// <summary>
        /// 从服务器获取中位机文件
        /// </summary>
        /// <param name="row"></param>
        /// <param name="sDevID"></param>
        /// <param name="dataType"></param>
        /// <param name="nOffset"></param>
        protected void RunGetSvrBaclupFile(UpdateDevInfo row, ushort sDevID, UPGRADE_ZWJ.CmdDefine.DATA_TYPE dataType, uint nOffset)
        {
            // Like RunGetBackupFile, but the chunks come from the server, and the reply handler
            // saves them and checks a CRC32 for each file.
            try
            {
                if (row.ClientUpgrade == null || !row.ClientUpgrade.Connected)
                {
                    LogFile.LogErr(string.Format("_clientUpgrade disconnect, RunGetSvrBaclupFile failed"));
                    return;
                }
                if (row.CurrZwjFileIndex < row.ListZwjFileName.Count)
                {
                    // The status must be GetSvrFile before sending, because OnRespGetSvrBaclupFile
                    // ignores replies in any other status.
                    SetStatus(row, UpdateZwjStatus.type.GetSvrFile, "");
                    UpdateProgress(row, row.CurrZwjFileIndex * 100 / row.ListZwjFileName.Count);
                    string strFileName = StrChg.ByteToStr(row.ListZwjFileName[row.CurrZwjFileIndex].FileName, true);
                    // The test is only the offset, so the finish request, which is sent with
                    // offset 0, is also logged at hit level.
                    if (nOffset == 0)
                    {
                        LogFile.LogHit(string.Format("设备{0}平滑升级发送从服务器获取中位机文件{1}数据", sDevID, strFileName));
                    }
                    else
                    {
                        LogFile.LogDebug(string.Format("设备{0}平滑升级发送从服务器获取中位机文件{1}数据,offset:{2}", sDevID, strFileName, nOffset));
                    }
                    PacketGetSvrBackupFile cmd = new PacketGetSvrBackupFile((byte)row.OldDevType);
                    cmd.DevID = sDevID;
                    cmd.DataType = dataType;
                    cmd.Guid = StrChg.Str16ToBuf(row.GUID).ToArray(); 
                    cmd.Offset = nOffset;
                    cmd.FileLen = row.ListZwjFileName[row.CurrZwjFileIndex].FileLen;
                    cmd.FileName = row.ListZwjFileName[row.CurrZwjFileIndex].FileName;
                    row.ClientUpgrade.SendCmd(cmd);
                }
                else
                {
                    UpdateProgress(row, 100);

                    string strTftpPath = _parent.GetTftpPath(row);

                    // In a 1X-to-2X upgrade the downloaded flash folder is zipped first, and then
                    // the old device is given the TFTP path in Ash1Set mode.
                    if (row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_1X_To_2X)
                    {
                        CompressZwjFlashFile(sDevID, strTftpPath);
                        SetStatus(row, UpdateZwjStatus.type.SetTftp, string.Empty);
                        _client.SendSetTftp(row.OldDevType, sDevID, Common.FtpUpgradeType.UpgradeType.Ash1Set, strTftpPath, TFTP_PORT);
                        LogFile.LogHit(string.Format("设备{0} 发送TFTP路径：{1}", sDevID, strTftpPath));
                    }
                    else if (row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_4X || row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_8X || row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_5X || row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_4X_To_5X)
                    {
                        // 开启tftp服务
                        SetStatus(row, UpdateZwjStatus.type.SendTftpZwjFile, string.Empty);

                        SendZwjTftpFile(row);

                    }
                    else
                    {
                        //中位机升级有可能需要转换，对于rack也需要要转换
                        if (_type == Type.Recovery && (GetZwjOldVerType(row) == ZWjVersion.ZWJ_4S_2X || GetZwjOldVerType(row) == ZWjVersion.ZWJ_4S_8X || GetZwjOldVerType(row) == ZWjVersion.ZWJ_4S_4X || GetZwjOldVerType(row) == ZWjVersion.ZWJ_4S_5X || GetZwjOldVerType(row) == ZWjVersion.ZWJ_4S_N))
                        {
                            if (GetZwjOldVerType(row) == ZWjVersion.ZWJ_4S_4X || GetZwjOldVerType(row) == ZWjVersion.ZWJ_4S_5X || GetZwjOldVerType(row) == ZWjVersion.ZWJ_4S_N || GetZwjOldVerType(row) == ZWjVersion.ZWJ_4S_8X)
                            {
                                // 开启tftp服务
                                SetStatus(row, UpdateZwjStatus.type.SendTftpZwjFile, string.Empty);
                                SendZwjTftpFile(row);
                            }
                            else
                            {
                                SetStatus(row, UpdateZwjStatus.type.SetTftp, string.Empty);
                                _client.SendSetTftp(row.OldDevType, sDevID, Common.FtpUpgradeType.UpgradeType.Ash2UpZwj, strTftpPath, TFTP_PORT);
                                LogFile.LogHit(string.Format("设备{0} 发送TFTP路径：{1}", sDevID, strTftpPath));
                            }
                        }
                        else
                        {
                            // All other cases reset progress and go to file conversion, or
                            // straight to the restore send in recovery mode.
                            UpdateProgress(row, 0);
                            RunChangeZwjFile(row);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Runs 7za.exe from the application folder to zip the per-device flash folder into
        /// Liunx\&lt;tftp path&gt;\flash_&lt;id&gt;.zip. WaitForExit blocks the calling thread
        /// until the archiver ends.
        /// </summary>
        private void CompressZwjFlashFile(ushort sDevID, string strTftpPath)
        {
            try
            {
                string strDstFile = "Liunx\\" + strTftpPath + "\\flash_" + sDevID.ToString() + ".zip";
                Process process = new Process();
                process.StartInfo.FileName = Application.StartupPath + "\\7za.exe";
                // The source is built from BTS.ZwjUpgradeTempDir(), not from row.ZwjFileDir, and
                // only the source argument is quoted.
                process.StartInfo.Arguments = " a -tzip " + strDstFile
                            + " \""+ BTS.ZwjUpgradeTempDir() + "\\" + strTftpPath + "\\UpZwj\\" + sDevID.ToString() + "\\flash\"";
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = true;
                LogFile.LogHit(string.Format("设备{0} 压缩文件:{1}", sDevID, process.StartInfo.Arguments));
                process.Start();
                process.WaitForExit();//等到线程完成               
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 从服务器获取中位机文件
        /// </summary>
        /// <param name="sDevID"></param>
        protected void OnRespGetSvrBaclupFile(NetEvent e, ushort sDevID)
        {
            try
            {
                // The row is found by the reply's connection, as in OnRespGetZwjBackupFile.
                UpdateDevInfo row = LookForRow(e.Client);
                if (row == null)
                {
                    LogFile.LogErr("OnRespGetSvrBaclupFile failed");
                    return;
                }             
                if (row.UpgradeStatus != UpdateZwjStatus.type.GetSvrFile)
                {
                    LogFile.LogErr(string.Format("OnRespGetSvrBaclupFile 当前状态为:{0}", row.UpgradeStatus));
                    return;
                }
                PacketGetSvrBackupFileResp resp = e.Msg1 as PacketGetSvrBackupFileResp;
                if (resp == null)
                {
                    if (e.Msg1 != null)
                    {
                        LogFile.LogErr(string.Format("OnRespGetSvrBaclupFile e.Msg1 is not Packet:{0}", e.Msg1.ToString()));
                    }
                    else
                    {
                        LogFile.LogErr(string.Format("OnRespGetSvrBaclupFile e.Msg1 is not Packet"));
                    }
                    SetStatus(row, UpdateZwjStatus.type.Failed, string.Format(Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                    return;
                }
                // On an error reply the running CRC is cleared along with the restart at offset 0,
                // because the checksum must cover the whole file from its first byte. Three
                // retries are allowed, as in the device-side handler.
                if (resp.Result > 0)
                {
                    LogFile.LogErr(string.Format("设备{0}平滑升级从服务器获取中位机文件数据回应:{1},offset:{2}", sDevID, resp.Result, resp.Offset));
                    if (row.RepeatedCount++ < 3)
                    {
                        LogFile.LogErr(string.Format("设备{0} 第{1}次重复获取文件", sDevID, row.RepeatedCount));
                        row.Crc32.Reset();
                        RunGetSvrBaclupFile(row, sDevID, CmdDefine.DATA_TYPE.DATA_TYPE_FILE_CONTENT, 0);
                    }
                    else
                    {
                        SetStatus(row, UpdateZwjStatus.type.Failed, string.Format(Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                    }
                }
                else
                {
                    if (resp.DataType == CmdDefine.DATA_TYPE.DATA_TYPE_FILE_CONTENT && row.CurrZwjFileIndex < row.ListZwjFileName.Count)
                    {
                        // The CRC is updated in arrival order. Because each request is sent only
                        // after the previous reply, the chunks arrive in file order and the
                        // running value matches the whole file.
                        row.Crc32.CalcCrc32(resp.FileData, 0);
                        if (!SaveZwjFile(row, resp))
                        {
                            SetStatus(row, UpdateZwjStatus.type.Failed, string.Format(Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                            return;
                        }
                        // The completion test uses the actual payload length, FileData.Length, so
                        // a reply that reaches FileLen ends the file with a finish request.
                        if (resp.Offset + resp.FileData.Length >= row.ListZwjFileName[row.CurrZwjFileIndex].FileLen)
                        {
                            RunGetSvrBaclupFile(row, sDevID, CmdDefine.DATA_TYPE.DATA_TYPE_FINISH, 0);
                        }
                        else
                        {
                            RunGetSvrBaclupFile(row, sDevID, CmdDefine.DATA_TYPE.DATA_TYPE_FILE_CONTENT, (UInt32)(resp.Offset + resp.FileData.Length));
                        }
                    }
                    else
                    {
                        // The finish reply carries the server's CRC32 in its first four bytes,
                        // read in machine byte order by BitConverter. A mismatch fails the row
                        // without a retry.
                        UInt32 nCrc32 = BitConverter.ToUInt32(resp.FileData, 0);
                        if (row.Crc32.Get() != nCrc32)
                        {
                            LogFile.LogErr(string.Format("设备{0} 从服务器获取中位机文件CRC32校验失败，获取到的CRC32为{1},计算的CRC32为:{2}",sDevID,nCrc32,row.Crc32.Get()));
                            SetStatus(row, UpdateZwjStatus.type.Failed, string.Format(Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                            return;
                        }
                        // SaveZwjFile opens a new stream only when FileWriter is null and names it
                        // after the entry at CurrZwjFileIndex. So the temp file is released before
                        // the index moves to the next file.
                        ReleaseTempFile(row);
                        row.CurrZwjFileIndex++;
                        row.Crc32.Reset();
                        row.RepeatedCount = 0;
                        RunGetSvrBaclupFile(row, sDevID, CmdDefine.DATA_TYPE.DATA_TYPE_FILE_CONTENT, 0);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 保存中位机备份文件
        /// </summary>
        /// <param name="row"></param>
        /// <param name="resp"></param>
        private bool SaveZwjFile(UpdateDevInfo row, PacketGetSvrBackupFileResp resp)
        {
            // A writer is opened lazily on the first chunk of each file. Every chunk is then
            // written at its own offset, which lets a retry from offset 0 rewrite the file in
            // place.
            try
            {
                if (row.CurrZwjFileIndex >= row.ListZwjFileName.Count)
                {
                    LogFile.LogErr(string.Format("设备{0} 保存中位机文件失败，当前文件序号{1},文件总数:{2}", row.DevId, row.CurrZwjFileIndex, row.ListZwjFileName.Count));
                    return false;
                }
                if (row.FileWriter == null)
                {
                    ReleaseTempFile(row);
                    string strSaveNamePath = row.ZwjFileDir + "\\" + StrChg.ByteToStr(row.ListZwjFileName[row.CurrZwjFileIndex].FileName, true);
                    // The stored name comes from the file list. A name such as ..\x that resolves
                    // outside ZwjFileDir is refused and the file is not written.
                    if (!IsPathInDir(row.ZwjFileDir, strSaveNamePath))
                    {
                        LogFile.LogErr(string.Format("设备{0} 保存中位机文件失败，文件路径不在目录{1}内:{2}", row.DevId, row.ZwjFileDir, strSaveNamePath));
                        return false;
                    }
                    // The file name may contain subfolders, so its parent directory is created
                    // before the file is opened.
                    DirectoryInfo info = new DirectoryInfo(Path.GetDirectoryName(strSaveNamePath));
                    info.Create();
                    // Create truncates any existing file, and each write seeks to the reply
                    // offset. A restarted transfer therefore overwrites in place.
                    row.FStream = new FileStream(strSaveNamePath, FileMode.Create, FileAccess.ReadWrite);
                    row.FileWriter = new MyBinaryWriter(row.FStream);
                    // The writer and reader share one FileStream, so moving either one moves the
                    // other's position too.
                    row.FileReader = new MyBinaryReader(row.FStream);
                    LogFile.LogDebug(string.Format("设备{0} 平滑升级开始接收文件:{1}", row.DevId, strSaveNamePath));
                }
                LogFile.LogDebug(string.Format("设备{0} 平滑升级开始写文件, offset:{1}, lenght:{2}", row.DevId, resp.Offset, resp.FileData.Length));
                row.FileWriter.Seek((long)resp.Offset, SeekOrigin.Begin);
                row.FileWriter.Write(resp.FileData);
                return true;
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr("保存中位机文件失败");
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Appending a separator to the base keeps a sibling like ZwjFileDir2 from passing the
        /// prefix test. The comparison ignores case, as Windows paths do, and takes \ and / alike
        /// (the paths mix them). An empty directory means the current directory.
        /// </summary>
        private static bool IsPathInDir(string strDir, string strPath)
        {
            // The base directory is made absolute, its separators are turned into /, and exactly
            // one trailing / is added.
            string strBase = Path.GetFullPath(string.IsNullOrEmpty(strDir) ? "." : strDir).Replace('\\', '/').TrimEnd('/') + "/";
            string strFull = Path.GetFullPath(strPath).Replace('\\', '/');
            // With base C:\a\Dir, the path C:\a\Dir\f.bin becomes C:/a/Dir/f.bin and passes.
            // C:\a\Dir\..\x resolves to C:/a/x and fails. The base directory itself also fails,
            // because it lacks the trailing slash.
            return strFull.StartsWith(strBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        ///  转换中位机文件
        /// </summary>
        /// <param name="row"></param>
        protected void RunChangeZwjFile(UpdateDevInfo row)
        {
            // Resets the per-file state before the stage that follows. In recovery that stage
            // sends the backup unchanged, and otherwise it compares versions and starts conversion
            // only when they differ.
            try
            {
                row.CurrZwjFileIndex = 0;
                row.Crc32.Reset();
                ReleaseTempFile(row);
               
                // Recovery skips the version check and starts sending the backup files, with
                // NOT_END and offset 0, from file 0.
                if (_type == ZwjUpgrade.Type.Recovery)
                {
                    //中位机回退不需要更改
                    row.RepeatedCount = 0;
                    RunSetZwjBackupFile(row, row.DevId, UPGRADE_ZWJ.CmdDefine.END_FLAG.NOT_END, 0);
                }
                else
                {
                    LogFile.LogHit(string.Format("设备{0}平滑升级转换中位机文件", row.DevId));

                    SetStatus(row, UpdateZwjStatus.type.ChangeFile, "");
                    int nVer = CheckZwjFileVer(row);
                    // A result of 0 covers an empty list, a read error and a source version above
                    // the target, and all of them fail the row.
                    if (nVer == 0)
                    {
                        LogFile.LogErr(string.Format("设备{0} 要转换的中位机文件版本为0", row.DevId));
                        SetStatus(row, UpdateZwjStatus.type.Failed, string.Format(Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                        return;
                    }
                    else if (nVer == row.ZwjBinVer)
                    {
                        LogFile.LogHit(string.Format("设备{0} 中位机文件版本都为{1}，不需要转换", row.DevId, nVer));
                        row.RepeatedCount = 0;
                        RunSetZwjBackupFile(row, row.DevId, UPGRADE_ZWJ.CmdDefine.END_FLAG.NOT_END, 0);
                    }
                    else
                    {
                        // The conversion can take up to 20 minutes, so it runs on a background
                        // thread. That thread does not keep the process alive, and it reports back
                        // through OnChangeZwjFileFinish.
                        Thread th = new Thread(new ParameterizedThreadStart(RunChangeZwjFileThread));
                        th.IsBackground = true;
                        th.Start(row);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 检查中位机文件版本
        /// </summary>
        /// <param name="row"></param>
        private int CheckZwjFileVer(UpdateDevInfo row)
        {
            // Returns the version stored in the first file, or 0 if it cannot be used. The streams
            // are closed in finally on every path.
            FileStream fs = null;
            BinaryReader br = null;
            try
            {
                if (row.ListZwjFileName.Count <= 0)
                {
                    LogFile.LogErr(string.Format("设备{0} 平滑升级检查中位机文件版本失败，文件数量为0", row.DevId));
                    return 0;
                }
                // Reads the leading Int32 of the first listed file as its format version. The path
                // is joined with a separator, as in SaveZwjFile.
                fs = new FileStream(row.ZwjFileDir + "\\" + StrChg.ByteToStr(row.ListZwjFileName[0].FileName, true), FileMode.Open, FileAccess.Read);
                br = new BinaryReader(fs);
                // BinaryReader reads these four bytes as a little-endian Int32. For example,
                // version 3 with a target of 5 returns 3, which leads to conversion, while version
                // 6 with a target of 5 returns 0.
                int nOldBinVer = br.ReadInt32();
                if (nOldBinVer > row.ZwjBinVer)
                {
                    LogFile.LogErr(string.Format("设备{0} 平滑升级不支持中位机文件版本{1}转换为{2}", row.DevId, nOldBinVer, row.ZwjBinVer));
                    return 0;
                }
                else
                {
                    LogFile.LogHit(string.Format("设备{0} 平滑升级，中位机文件版本{1}升级到{2}", row.DevId, nOldBinVer, row.ZwjBinVer));
                }
                return nOldBinVer;
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return 0;
            }
            finally
            {
                if (br != null)
                {
                    br.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. bSuccess stays false unless every step passes, and finally
        /// always reports the result, including after an early return or an exception.
        /// </summary>
        private void RunChangeZwjFileThread(object objRow)
        {
            bool bSuccess = false;
            UpdateDevInfo row = (UpdateDevInfo)objRow;
            ushort sDevID = row.DevId;
            try
            {
                BTS.RefreshLanguage(BTS.Language, null, false);

                using (new FuncTime("转换中位机文件", 10, true))
                {
                    // If the script fails to start or times out, the method returns early, and
                    // finally reports failure.
                    if(!ChangeFileToNext(row))
                    {
                        return;
                    }
                }                
                // Success is judged by the Done marker in ZwjFileDir, not by the script's exit
                // code.
                Thread.Sleep(1000);

                string strFinishFile = row.ZwjFileDir + "\\Done";
                if (File.Exists(strFinishFile))
                {
                    // When the device type changes, channel moving must also succeed, or the run
                    // counts as failed.
                    if(row.OldDevType != row.NewDevType)
                    {
                        if (!GetMoveChl(row, sDevID))
                        {
                            return;
                        }
                    }
                    
                    LogFile.LogHit(string.Format("设备{0} 删除文件:{1}", row.DevId, strFinishFile));
                    // The marker is deleted so that a later run cannot read a stale Done as its
                    // own success.
                    File.Delete(strFinishFile);
                    bSuccess = true;
                }
                else
                {
                    LogFile.LogErr(string.Format("设备{0} {1}文件不存在，转换文件版本失败", row.DevId, strFinishFile));
                    bSuccess = false;
                }

            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(string.Format("设备{0} 转换升级文件异常", row.DevId));
                LogFile.LogErr(ex.ToString());
            }
            finally
            {
                OnChangeZwjFileFinish(row, sDevID, bSuccess);
            }
        }

        /// <summary>
        /// Builds a python.exe command for convertall.py and waits for it. The method returns true
        /// when the process exits within 20 minutes, whatever its exit code.
        /// </summary>
        private bool ChangeFileToNext(UpdateDevInfo row)
        {
            string strPythonFile = Common.BTS.ExePath() + "\\pyzwjupdate\\convertall.py";
            // Debug setups look for the script one folder above the executable.
            if (TestSimuIni.IsBTSClientDebug())
            {
                strPythonFile = Common.BTS.ExePath() + "\\..\\pyzwjupdate\\convertall.py";
            }
            // For example: "<exe>\pyzwjupdate\convertall.py" "<ZwjFileDir>" 5 0. The last argument
            // is NewTestID when the device type changes, and 0 otherwise.
            string args = "\"" + strPythonFile + "\"" + " \"" + row.ZwjFileDir + "\"" + " " + row.ZwjBinVer;
            if (row.OldDevType != row.NewDevType)
            {
                args = args + " " + row.NewTestID;
            }
            else
            {
                args = args + " " + 0;
            }
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = "C:\\Python34\\python.exe";
            psi.Arguments = args;
            psi.WorkingDirectory = "";
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            psi.CreateNoWindow = true;

            Process process = Process.Start(psi);
            Common.LogFile.LogHit(string.Format("设备{0} 平滑升级执行命令:{1} {2}", row.DevId, psi.FileName, psi.Arguments));
            // Process.Start can return null when no new process is started. That is reported as a
            // failure.
            if (process == null)
            {
                Common.LogFile.LogErr(string.Format("设备{0} 调用Python转换中位机文件失败", row.DevId));
                return false;
            }
            // The wait is 20*60*1000 = 1,200,000 ms. A timeout returns false, but the script
            // process is not stopped.
            bool bSuccess = process.WaitForExit(20 * 60 * 1000);
            if (!bSuccess)
            {
                Common.LogFile.LogErr(string.Format("设备{0} 平滑升级执行命令失败", row.DevId));
            }
            return bSuccess;
        }
        #endregion 备份文件相关
    }
}
