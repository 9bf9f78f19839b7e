/*
 * Runs the file-transfer phases of a device upgrade or restore as a chain of request and response
 * pairs over row.ClientUpgrade. Each Run method sends one packet and usually sets
 * row.UpgradeStatus; the matching OnResp handler checks that status and the packet's Result, then
 * calls the next Run method. The restore path pages through the server's backup versions, shows a
 * dialog to pick one, sets it as current and pages through its backup file names. The push path
 * sends each listed local file to the device in chunks with a running CRC32, closing each file
 * with END and the set with ALL_END. Per-device progress lives on the UpdateDevInfo row; the
 * chosen version and the version list are class fields shared across rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Common;
using Network;
using UPGRADE_ZWJ;


namespace Upgrade
{
    public partial class ZwjUpgrade : IStepDownloadStepGuidFile
    {
        /// <summary>
        /// Builds row.ListMoveChl from dataSerial.txt in row.ZwjFileDir, one MoveChlInfo per valid
        /// line. Bad lines are logged and skipped, so a file with no valid lines still returns true
        /// with an empty list. It returns false only when an exception is thrown, such as a missing
        /// file or directory.
        /// </summary>
        private bool GetMoveChl(UpdateDevInfo row, ushort sDevID)
        {
            StreamReader sr = null;
            try
            {
                // The list is cleared first so a repeated call never mixes entries from an earlier
                // read.
                row.ListMoveChl.Clear();
                sr = new StreamReader(row.ZwjFileDir + @"\dataSerial.txt", Encoding.Default);
                int index = 0;
                string str;
                while ((str = sr.ReadLine()) != null)
                {
                    // index counts every line read, skipped ones included, so the logged number
                    // matches the line's position in the file.
                    ++index;
                    // A line must hold exactly five '-'-separated fields: unit, channel, auxiliary
                    // channel, test ID and sequence ID, for example "3-5-0-1001-7".
                    string[] strs = str.Split('-');
                    if (strs.Count() != 5)
                    {
                        LogFile.LogErr(string.Format("设备{0} Done文件第{1}行参数错误:{2}", sDevID, index, str));
                        continue;
                    }
                    byte nUnitID = 0;
                    // A failed TryParse leaves 0, so text that is not a number, or a value over
                    // 255, is rejected by the zero check together with a real 0.
                    byte.TryParse(strs[0], out nUnitID);
                    if (nUnitID == 0)
                    {
                        LogFile.LogErr(string.Format("设备{0} Done文件第{1}行参数单元号为0:{2}", sDevID, index, str));
                        continue;
                    }
                    int nChlID = 0;
                    // The channel may parse as any int, but it is cast to byte below, so only its
                    // low 8 bits are sent: 300 becomes 44.
                    int.TryParse(strs[1], out nChlID);
                    if (nChlID == 0)
                    {
                        LogFile.LogErr(string.Format("设备{0} Done文件第{1}行参数通道号为0:{2}", sDevID, index, str));
                        continue;
                    }
                    byte nSecChlID = 0;
                    // Unlike unit, channel and test ID, the auxiliary channel and the sequence ID
                    // may be 0; only a parse failure rejects them.
                    if (!byte.TryParse(strs[2], out nSecChlID))
                    {
                        LogFile.LogErr(string.Format("设备{0} Done文件第{1}行参数辅助通道号解析失败:{2}", sDevID, index, str));
                        continue;
                    }
                    uint nTestID = 0;
                    uint.TryParse(strs[3], out nTestID);
                    if (nTestID == 0)
                    {
                        LogFile.LogErr(string.Format("设备{0} Done文件第{1}行参数测试ID为0:{2}", sDevID, index, str));
                        continue;
                    }
                    uint nSeqID = 0;
                    if (!uint.TryParse(strs[4], out nSeqID))
                    {
                        LogFile.LogErr(string.Format("设备{0} Done文件第{1}行参数SeqID解析失败:{2}", sDevID, index, str));
                        continue;
                    }
                    PacketSetChlMove.MoveChlInfo chl = new PacketSetChlMove.MoveChlInfo();
                    chl.MoveFromDevType = (byte)row.OldDevType;
                    // For Plus device types the device and unit come from the two bytes of sDevID,
                    // and the file's unit is ignored. With sDevID 0x0203 the device ID is 0x03 and
                    // the unit is 0x02. For other types the device ID is still the low byte, 0x03,
                    // and the unit comes from the line.
                    if (DevType.IsPlus(row.OldDevType))
                    {
                        chl.MoveFromDevID = (byte)sDevID;
                        chl.MoveFromUnitID = (byte)(sDevID >> 8);
                    }
                    else
                    {
                        chl.MoveFromDevID = (byte)(sDevID);
                        chl.MoveFromUnitID = (byte)nUnitID;
                    }
                    chl.MoveFromChlID = (byte)nChlID;
                    chl.MoveFromTestID = nTestID;
                    chl.MoveFromSeqID = nSeqID;
                    chl.MoveToDevType = (byte)row.NewDevType;
                    // The destination uses the same split rule, but it is chosen from NewDevType,
                    // so the source and destination can use different rules when the type changes.
                    if (DevType.IsPlus(row.NewDevType))
                    {
                        chl.MoveToDevID = (byte)sDevID;
                        chl.MoveToUnitID = (byte)(sDevID >> 8);
                    }
                    else
                    {
                        chl.MoveToDevID = (byte)sDevID;
                        chl.MoveToUnitID = (byte)nUnitID;
                    }
                    chl.MoveToChlID = (byte)nChlID;
                    // The destination test ID is always row.NewTestID; the test ID read from the
                    // line only fills the source side.
                    chl.MoveToTestID = row.NewTestID;
                    row.ListMoveChl.Add(chl);
                }
                // The reader is closed here and again in finally; the second Close on an already
                // closed StreamReader does nothing.
                sr.Close();
                return true;
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
                return false;
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }
        }

        /// <summary>
        /// Runs when the local file conversion step ends. On success it resets the file index, CRC
        /// and temporary file so the next phase starts from the first file at offset 0. It then
        /// moves the channels first when the device type changes, otherwise it goes straight to
        /// sending the backup files.
        /// </summary>
        private void OnChangeZwjFileFinish(UpdateDevInfo row, ushort sDevID, bool bResult)
        {
            try
            {
                // A failed conversion ends this device's upgrade here; the status text names the
                // step that was running.
                if (!bResult)
                {
                    SetStatus(row, UpdateZwjStatus.type.Failed,
                       string.Format(Common.Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                    return;
                }
                //下一步
                row.CurrZwjFileIndex = 0;
                row.Crc32.Reset();
                ReleaseTempFile(row);
                UpdateProgress(row, 0);
                if (row.OldDevType != row.NewDevType)
                {
                    //先转换通道
                    row.CurrMoveChlPackIndex = 0;
                    RunSetChlMove(row, sDevID);
                }
                else
                {//改备份数据文件
                    row.RepeatedCount = 0;
                    RunSetZwjBackupFile(row, sDevID, CmdDefine.END_FLAG.NOT_END, 0);
                }
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
            }
        }

        /// <summary>
        /// Sends one SetZwjBackupFile packet for the file at row.CurrZwjFileIndex. NOT_END carries
        /// up to 1000 bytes read from nOffset. END carries the 4-byte CRC32 of everything read from
        /// that file. Any other flag sends only the header fields set above. OnRespSetZwjBackupFile
        /// decides which call comes next.
        /// </summary>
        protected void RunSetZwjBackupFile(UpdateDevInfo row, ushort sDevID, CmdDefine.END_FLAG endFlag = CmdDefine.END_FLAG.NOT_END, uint nOffset = 0)
        {
            try
            {
                // Without a connected client nothing is sent and the status is left unchanged, so
                // the session waits until something else restarts it.
                if (row.ClientUpgrade == null || !row.ClientUpgrade.Connected)
                {
                    LogFile.LogErr(string.Format("_clientUpgrade disconnect, RunSetZwjBackupFile failed"));
                    return;
                }
                SetStatus(row, UpdateZwjStatus.type.SetZwjFile, "");
                PacketSetZwjBackupFile req = new PacketSetZwjBackupFile((byte)row.OldDevType);
                req.DevID = sDevID;
                req.Guid = row.GUID.Str16ToBuf().ToArray();
                req.FileEndFlag = endFlag;
                req.Offset = nOffset;
                string sFile = "";
                if (endFlag == CmdDefine.END_FLAG.NOT_END)
                {
                    // The index can run past the list, for example after the skip in the response
                    // handler, so it is checked before indexing.
                    if (row.CurrZwjFileIndex >= row.ListZwjFileName.Count)
                    {
                        LogFile.LogHit(string.Format("设备{0} 平滑升级发送中位机文件，当前文件序号:{1},文件总数:{2}", sDevID, row.CurrZwjFileIndex, row.ListZwjFileName.Count));
                        SetStatus(row, UpdateZwjStatus.type.Failed,
                           string.Format(Common.Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                        return;
                    }
                    // A null FileWriter means no file is open yet, so this is the first chunk of a
                    // new file. Later chunks reuse the open stream and only seek.
                    if (row.FileWriter == null)
                    {
                        // Progress is the share of files already started. With 2 of 8 files done
                        // it shows 2*100/8 = 25.
                        UpdateProgress(row, row.CurrZwjFileIndex * 100 / row.ListZwjFileName.Count);
                        ReleaseTempFile(row);
                        sFile = row.ListZwjFileName[row.CurrZwjFileIndex].FileName.ByteToStr(true);
                        string sFileName = row.ZwjFileDir + "\\" + sFile;
                        // The file name comes from the device's list and is joined to ZwjFileDir,
                        // so a name that resolves outside that directory stops the upgrade before
                        // any file is opened.
                        if (!IsPathUnderDir(row.ZwjFileDir, sFileName))
                        {
                            LogFile.LogErr(string.Format("设备{0} 文件{1}路径无效", sDevID, sFile));
                            SetStatus(row, UpdateZwjStatus.type.Failed,
                             string.Format(Common.Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                            return;
                        }
                        if (!File.Exists(sFileName))
                        {
                            //防止以前备份的文件存在后缀.0
                            sFileName = row.ZwjFileDir + "\\" + sFile + ".0";
                            if (File.Exists(sFileName))
                            {
                                LogFile.LogHit(string.Format("设备{0} 文件{1}不存在，添加.0后缀", sDevID, sFile));
                                row.ListZwjFileName[row.CurrZwjFileIndex].FileName = (sFile + ".0").StrToByte();
                            }
                            else
                            {
                                LogFile.LogErr(string.Format("设备{0} 文件{1}不存在", sDevID, sFile));
                                SetStatus(row, UpdateZwjStatus.type.Failed,
                                 string.Format(Common.Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                                return;
                            }
                        }
                        LogFile.LogHit(string.Format("设备{0} 平滑升级开始发送文件:{1}", sDevID, sFileName));
                        // The stream stays open on the row across responses and is shared by the
                        // writer and the reader built on it.
                        row.FStream = new FileStream(sFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                        row.FileWriter = new MyBinaryWriter(row.FStream);
                        row.FileReader = new MyBinaryReader(row.FStream);
                    }
                    // Each call seeks to the offset the device just confirmed, so a resend of
                    // offset 0 after an error rereads the file from its start.
                    row.FStream.Seek(nOffset, System.IO.SeekOrigin.Begin);
                    int nDataLen = 1000;
                    if (row.FStream.Length < nOffset + 1000)
                    {
                        nDataLen = (int)(nOffset + 1000 - row.FStream.Length);
                    }
                    byte[] data = row.FileReader.ReadBytes(nDataLen);
                    // The CRC accumulates every chunk in send order, so it is only correct if each
                    // chunk is read once from offset 0 onward. This is why every restart at offset
                    // 0 resets Crc32 first.
                    row.Crc32.CalcCrc32(data, 0);
                    sFile = row.ListZwjFileName[row.CurrZwjFileIndex].FileName.ByteToStr(true);
                    req.FileName = row.ListZwjFileName[row.CurrZwjFileIndex].FileName;
                    req.FileData = data;
                }
                else if (endFlag == CmdDefine.END_FLAG.END)
                {
                    if (row.CurrZwjFileIndex >= row.ListZwjFileName.Count)
                    {
                        LogFile.LogErr(string.Format("设备{0} 平滑升级发送中位机文件，当前文件序号:{1},文件总数:{2}", sDevID, row.CurrZwjFileIndex, row.ListZwjFileName.Count));
                        SetStatus(row, UpdateZwjStatus.type.Failed,
                           string.Format(Common.Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                        return;
                    }
                    LogFile.LogDebug(string.Format("设备{0} 平滑升级发送文件{1}完成", sDevID, row.ListZwjFileName[row.CurrZwjFileIndex].FileName.ByteToStr(true)));
                    req.FileName = row.ListZwjFileName[row.CurrZwjFileIndex].FileName;
                    // The END packet carries the accumulated CRC as bytes from BitConverter, which
                    // follows the machine's byte order, so the device can check the whole file.
                    req.FileData = BitConverter.GetBytes(row.Crc32.Get());
                }
                // sFile is set only in the NOT_END branch, so END and ALL_END log an empty file
                // name.
                LogFile.LogDebug(string.Format("设备{0} 平滑升级发送中位机文件{1},offset:{2},endFlag:{3}, length:{4}", sDevID, sFile, nOffset, endFlag, req.FileData.Count()));
                row.ClientUpgrade.SendCmd(req);
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
            }
        }

        /// <summary>
        /// Reports whether path resolves inside baseDir; an empty baseDir means the current
        /// directory. Any exception from path resolution returns false, so an invalid path counts
        /// as outside.
        /// </summary>
        private static bool IsPathUnderDir(string baseDir, string path)
        {
            try
            {
                // A trailing separator is added to the root so that "D:\x\12" does not accept
                // "D:\x\123\f". Only paths that begin with "D:\x\12\" pass.
                string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir)
                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(path);
                // The comparison ignores case, as Windows paths do.
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Handles the device's answer to each SetZwjBackupFile packet and moves the state machine
        /// on. The next step is chosen from the flag the device echoes back.
        /// </summary>
        protected void OnRespSetZwjBackupFile(NetEvent e, ushort sDevID)
        {
            try
            {
                UpdateDevInfo row = LookForRow(e.Client);
                if (row == null)
                {
                    LogFile.LogErr("OnRespSetZwjBackupFile failed");
                    return;
                }
                LogFile.LogDebug(string.Format("设备{0}平滑升级发送中位机文件数据回应", sDevID));
                // Answers that arrive after the row has left SetZwjFile, for example after a
                // failure, are dropped without any change.
                if (row.UpgradeStatus != UpdateZwjStatus.type.SetZwjFile)
                {
                    LogFile.LogErr(string.Format("设备{0} OnRespSetZwjBackupFile 当前状态为:{1}", sDevID, row.UpgradeStatus));
                    return;
                }
                PacketSetZwjBackupFileResp p = e.Msg1 as PacketSetZwjBackupFileResp;
                if (p == null)
                {
                    if (e.Msg1 != null)
                        LogFile.LogErr(String.Format("OnRespSetZwjBackupFile e.Msg1 is not Packet:{0}", e.Msg1.ToString()));
                    else
                        LogFile.LogErr(String.Format("OnRespSetZwjBackupFile e.Msg1 is not Packet"));
                    SetStatus(row, UpdateZwjStatus.type.Failed,
                       string.Format(Common.Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                    return;
                }
                if (p.Result > 0)
                {
                    LogFile.LogHit(string.Format("设备{0}平滑升级发送中位机文件数据回应:{1}", sDevID, p.Result));
                    // RepeatedCount is tested before it is incremented, so the current file is
                    // resent from offset 0 after the 1st, 2nd and 3rd error, and the 4th error
                    // fails the row. The count is reset only when a new file starts, so these
                    // three retries are shared by all chunks of one file.
                    if (row.RepeatedCount++ < 3)
                    {
                        LogFile.LogHit(string.Format("设备{0} 第{1}次重复发送文件", sDevID, row.RepeatedCount));
                        row.Crc32.Reset();
                        RunSetZwjBackupFile(row, sDevID, CmdDefine.END_FLAG.NOT_END, 0);
                    }
                    else
                    {
                        SetStatus(row, UpdateZwjStatus.type.Failed,
                           string.Format(Common.Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                    }
                    return;
                }
                // The device reports the offset and length it accepted, and the next chunk starts
                // right after them.
                if (p.FileEndFlag == CmdDefine.END_FLAG.NOT_END)
                {
                    if (row.FStream == null)
                    {
                        LogFile.LogErr(string.Format("设备{0} 平滑升级发送文件数据回应 _fileStream = null", sDevID));
                        SetStatus(row, UpdateZwjStatus.type.Failed,
                           string.Format(Common.Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                        return;
                    }
                    // Once the accepted data reaches the file length, the data part is done.
                    // ReleaseTempFile runs before END is sent, and the END step needs only the
                    // stored CRC.
                    if (p.Offset + p.FileDataLen >= row.FStream.Length)
                    {
                        ReleaseTempFile(row);
                        RunSetZwjBackupFile(row, sDevID, CmdDefine.END_FLAG.END, 0);
                    }
                    else
                        RunSetZwjBackupFile(row, sDevID, CmdDefine.END_FLAG.NOT_END, p.Offset + p.FileDataLen);
                }
                else if (p.FileEndFlag == CmdDefine.END_FLAG.END)
                {
                    // Moving on after END: only the entry right after the finished one is checked
                    // against this fixed path and skipped. A second match later in the list would
                    // still be sent.
                    ++row.CurrZwjFileIndex;
                    if (row.CurrZwjFileIndex < row.ListZwjFileName.Count)
                    {
                        string sFileName = row.ListZwjFileName[row.CurrZwjFileIndex].FileName.ByteToStr(true);
                        if (sFileName == "/flash/CycleData/TestIDMgr")
                        {
                            LogFile.LogHit(string.Format("设备{0} 过滤文件:{1}", sDevID, sFileName));
                            ++row.CurrZwjFileIndex;
                        }
                    }
                    // Each new file starts with a fresh CRC and retry count, at offset 0.
                    if (row.CurrZwjFileIndex < row.ListZwjFileName.Count)
                    {//还有下一个文件
                        row.Crc32.Reset();
                        row.RepeatedCount = 0;
                        RunSetZwjBackupFile(row, sDevID, CmdDefine.END_FLAG.NOT_END, 0);
                    }
                    else
                    {//所有文件发送完成
                        RunSetZwjBackupFile(row, sDevID, CmdDefine.END_FLAG.ALL_END, 0);
                    }
                }
                else
                {
                    // Any flag other than NOT_END and END is taken as the answer to ALL_END.
                    UpdateProgress(row, 100);
                    LogFile.LogHit(string.Format("设备{0} 平滑升级所有中位机文件发送完成:{1}", row.DevId, p.FileEndFlag));
                    ReleaseTempFile(row);
                    // A smooth upgrade waits for a second restart of the device; every other mode
                    // waits for a normal restart.
                    if (_type == Type.UpgradeSmooth)
                    {
                        SetStatus(row, UpdateZwjStatus.type.WaitZwjSecondRestart, "");
                    }
                    else
                        SetStatus(row, UpdateZwjStatus.type.WaitRestart, "");
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        protected void OnRespSyncTestID(NetEvent e, ushort sDevID)
        {
        }

        /// <summary>
        /// Asks the server for the next page of backup version names. nGottonFileCount tells it how
        /// many names the client already holds.
        /// </summary>
        protected void RunGetSvrFileVersion(UpdateDevInfo row, ushort sDevID, uint nGottonFileCount)
        {
            try
            {
                if (row.ClientUpgrade == null || !row.ClientUpgrade.Connected)
                {
                    LogFile.LogErr(string.Format("_clientUpgrade disconnect, RunGetSvrBaclupFile failed"));
                    return;
                }
                LogFile.LogHit(string.Format("设备{0} 发送获取服务器备份版本信息，当前已获取数量:{1}", sDevID, nGottonFileCount));
                UPGRADE_ZWJ.PacketGetSvrFileVersion req = new UPGRADE_ZWJ.PacketGetSvrFileVersion((byte)row.OldDevType);
                req.DevID = sDevID;
                req.GottonVersionNum = nGottonFileCount;
                row.ClientUpgrade.SendCmd(req);
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
            }
        }

        /// <summary>
        /// Collects the server's backup versions page by page into _listVersionName. An empty page
        /// means the list is complete, and the user is then asked to choose one. A Result above 0
        /// is only logged and the status is left unchanged.
        /// </summary>
        protected void OnRespGetSvrFileVersion(NetEvent e, ushort sDevID)
        {
            try
            {
                UpdateDevInfo row = LookForRow(e.Client);
                if (row == null)
                {
                    LogFile.LogErr("OnRespGetSvrFileVersion failed");
                    return;
                }
                LogFile.LogDebug(string.Format("设备{0}平滑升级发送获取服务器备份版本信息回应", sDevID));
                UPGRADE_ZWJ.PacketGetSvrFileVersionResp p = e.Msg1 as UPGRADE_ZWJ.PacketGetSvrFileVersionResp;
                if (p == null)
                {
                    if (e.Msg1 != null)
                        LogFile.LogErr(String.Format("OnRespGetSvrFileVersion e.Msg1 is not Packet:{0}", e.Msg1.ToString()));
                    else
                        LogFile.LogErr(String.Format("OnRespGetSvrFileVersion e.Msg1 is not Packet"));
                    return;
                }
                if (p.Result > 0)
                {
                    LogFile.LogHit(string.Format("设备{0}平滑升级发送中位机文件数据回应:{1}", sDevID, p.Result));
                    return;
                }
                // An empty page ends the paging loop that the else branch below keeps going.
                if (p.ListVersion.Count <= 0)
                {
                    SelVersion frmSel = new SelVersion();
                    frmSel.ListVersion = _listVersionName;
                    // Nothing happens if the dialog is cancelled; the row keeps its current
                    // status.
                    if (frmSel.ShowDialog() == DialogResult.OK)
                    {
                        //从4s降级，机器版本不是4s，提示检查是否作过备份
                        if (frmSel.Version.ToUpper().IndexOf("4S_") > 0)
                        {
                            // The prompt is reached only when "4S_" appears in the upper-cased
                            // version after its first character and the device's own version
                            // string does not appear in it. If the user answers anything but Yes,
                            // nothing is started.
                            string oldVer = row.OldVerStr;
                            if (frmSel.Version.IndexOf(oldVer) < 0)
                            {
                                if (MessageBox.Show(Common.Resource.Resource.zwjRecoverCheck,
                                                Common.Resource.Resource.ask, MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                                    return;
                            }
                        }
                        // The chosen version is stored in a class field rather than on the row,
                        // and RunSetCurSvrFileVersion reads it from there.
                        _isRunningUpdate = true;
                        _RecoverSvrVersion = frmSel.Version;
                        SetStatus(row, UpdateZwjStatus.type.Wait, "");
                        _parent.SetEnable(false);
                        RunSetCurSvrFileVersion(row);
                    }
                }
                else
                {
                    // The count of _listVersionName is sent as the number already received, so the
                    // list must hold only names from this query.
                    foreach (byte[] item in p.ListVersion)
                    {
                        _listVersionName.Add(item.ByteToStr(true));
                    }
                    RunGetSvrFileVersion(row, sDevID, (uint)_listVersionName.Count);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Tells the server which backup version the device should restore, using
        /// _RecoverSvrVersion as set by the version dialog. The SetCurSvrFileVer status lets the
        /// response handler accept the answer.
        /// </summary>
        public void RunSetCurSvrFileVersion(UpdateDevInfo row)
        {
            try
            {
                if (row.ClientUpgrade == null || !row.ClientUpgrade.Connected)
                {
                    LogFile.LogErr(string.Format("_clientUpgrade disconnect, RunGetZwjSn failed"));
                    return;
                }
                SetStatus(row, UpdateZwjStatus.type.SetCurSvrFileVer, "");
                ushort sDevID = row.DevId;
                LogFile.LogHit(string.Format("设备{0}平滑升级发送设置服务器备份文件版本", sDevID));

                UPGRADE_ZWJ.PacketSetCurSvrFileVersion req = new UPGRADE_ZWJ.PacketSetCurSvrFileVersion((byte)row.OldDevType);
                req.DevID = sDevID;
                req.FileVersion = _RecoverSvrVersion.StrToByte();
                row.ClientUpgrade.SendCmd(req);
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
            }
        }

        /// <summary>
        /// After the server accepts the chosen version, this resets the file-name paging state on
        /// the row and starts fetching the backup file names.
        /// </summary>
        protected void OnRespSetCurSvrFileVersion(NetEvent e, ushort sDevID)
        {
            try
            {
                UpdateDevInfo row = LookForRow(e.Client);
                if (row == null)
                {
                    LogFile.LogErr("OnRespSetCurSvrFileVersion failed");
                    return;
                }
                if (row.UpgradeStatus != UpdateZwjStatus.type.SetCurSvrFileVer)
                {
                    LogFile.LogErr(string.Format("设备{0} OnRespSetCurSvrFileVersion 当前状态为:{1}", sDevID, row.UpgradeStatus));
                    return;
                }
                PacketSetCurSvrFileVersionResp p = e.Msg1 as PacketSetCurSvrFileVersionResp;
                if (p == null)
                {
                    if (e.Msg1 != null)
                        LogFile.LogErr(String.Format("OnRespSetCurSvrFileVersion e.Msg1 is not Packet:{0}", e.Msg1.ToString()));
                    else
                        LogFile.LogErr(String.Format("OnRespSetCurSvrFileVersion e.Msg1 is not Packet"));
                    SetStatus(row, UpdateZwjStatus.type.Failed,
                       string.Format(Common.Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                    return;
                }
                if (p.Result > 0)
                {
                    LogFile.LogHit(string.Format("设备{0}平滑升级设置要恢复的文件版本回应:{1}", sDevID, p.Result));
                    SetStatus(row, UpdateZwjStatus.type.Failed,
                   string.Format(Common.Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                    return;
                }
                // GetZwjOldVerType is evaluated again for each comparison, up to five times.
                if (_type == Type.Recovery)
                {
                    if (GetZwjOldVerType(row) == ZWjVersion.ZWJ_4S_2X
                        || GetZwjOldVerType(row) == ZWjVersion.ZWJ_4S_8X
                        || GetZwjOldVerType(row) == ZWjVersion.ZWJ_4S_4X
                        || GetZwjOldVerType(row) == ZWjVersion.ZWJ_4S_5X
                        || GetZwjOldVerType(row) == ZWjVersion.ZWJ_4S_N)
                    {
                        // For a restore on these old versions, the local directory is set to a
                        // per-device folder under the TFTP path. DirectoryInfo.Create does nothing
                        // if the folder already exists.
                        row.ZwjFileDir = "Liunx\\" + _parent.GetTftpPath(row) + "\\UpZwj\\" + sDevID.ToString();
                        DirectoryInfo DeleFileFolder = new DirectoryInfo(row.ZwjFileDir);
                        DeleFileFolder.Create();
                        ReleaseTempFile(row);
                        row.CurrXwjIndex = 0;
                        row.CurrZwjFileType = UpdateDevInfo.ZwjFileType.DevInfo;
                        row.GottonFileCount = 0;
                        row.ListZwjFileName.Clear();
                        UpdateProgress(row, 0);
                        RunGetSvrBackupFileName(row, sDevID);
                    }
                    else
                    {
                        row.CurrXwjIndex = 0;
                        row.CurrZwjFileType = UpdateDevInfo.ZwjFileType.DevInfo;
                        row.GottonFileCount = 0;
                        row.ListZwjFileName.Clear();
                        UpdateProgress(row, 0);
                        RunGetSvrBackupFileName(row, sDevID);
                    }
                }
                else
                {
                    // Every branch resets the same fields. GottonFileCount must start at 0 and the
                    // list must be empty, because paging relies on the two staying in step.
                    row.CurrXwjIndex = 0;
                    row.CurrZwjFileType = UpdateDevInfo.ZwjFileType.DevInfo;
                    row.GottonFileCount = 0;
                    row.ListZwjFileName.Clear();
                    UpdateProgress(row, 0);
                    RunGetSvrBackupFileName(row, sDevID);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Requests the next page of backup file names for the chosen version. GottonFileCount
        /// tells the server how many names are already on the row.
        /// </summary>
        private void RunGetSvrBackupFileName(UpdateDevInfo row, ushort sDevID)
        {
            try
            {
                if (row.ClientUpgrade == null || !row.ClientUpgrade.Connected)
                {
                    LogFile.LogErr(string.Format("_clientUpgrade disconnect, RunGetSvrBackupFileName failed"));
                    return;
                }
                SetStatus(row, UpdateZwjStatus.type.GetZwjFileNameFromSvr, "");
                if (row.CurrZwjFileType == UpdateDevInfo.ZwjFileType.DevInfo)
                {
                    LogFile.LogHit(string.Format("设备{0}平滑升级发送获取中位机文件名称", sDevID));
                }
                else
                {
                    LogFile.LogDebug(string.Format("设备{0}平滑升级发送获取中位机文件名称,文件类型:{1},下位机号:{2}",
                        sDevID, row.CurrZwjFileType, row.CurrXwjIndex + 1));
                }
                UPGRADE_ZWJ.PacketGetSvrBackupFileName req = new UPGRADE_ZWJ.PacketGetSvrBackupFileName((byte)row.OldDevType);
                req.DevID = sDevID;
                // The server uses this count as the start of the next page, so it must equal
                // ListZwjFileName.Count.
                req.GottonFileNameNum = row.GottonFileCount;
                row.ClientUpgrade.SendCmd(req);
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
            }
        }

        /// <summary>
        /// Pages the server's backup file names into row.ListZwjFileName. An empty page means the
        /// list is complete, and the download of the backup data then starts with the first file at
        /// offset 0.
        /// </summary>
        protected void OnRespGetSvrBackupFileName(NetEvent e, ushort sDevID)
        {
            try
            {
                UpdateDevInfo row = LookForRow(e.Client);
                if (row == null)
                {
                    LogFile.LogErr("OnRespGetSvrBaclupFile failed");
                    return;
                }
                if (row.UpgradeStatus != UpdateZwjStatus.type.GetZwjFileNameFromSvr)
                {
                    LogFile.LogErr(string.Format("OnRespGetSvrBackupFileName 当前状态为:{0}", row.UpgradeStatus));
                    return;
                }
                UPGRADE_ZWJ.PacketGetSvrBackupFileNameResp p = e.Msg1 as UPGRADE_ZWJ.PacketGetSvrBackupFileNameResp;
                if (p == null)
                {
                    if (e.Msg1 != null)
                        LogFile.LogErr(String.Format("OnRespGetSvrBackupFileName e.Msg1 is not Packet:{0}", e.Msg1.ToString()));
                    else
                        LogFile.LogErr(String.Format("OnRespGetSvrBackupFileName e.Msg1 is not Packet"));
                    SetStatus(row, UpdateZwjStatus.type.Failed,
                       string.Format(Common.Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                    return;
                }
                if (p.Result > 0)
                {
                    LogFile.LogHit(string.Format("设备{0}平滑升级从服务器获取中位机文件名称回应:{1}", sDevID, p.Result));
                    SetStatus(row, UpdateZwjStatus.type.Failed,
                   string.Format(Common.Resource.Resource1.failed, UpdateZwjStatus.Text(row.UpgradeStatus)));
                    return;
                }
                // A non-empty page is appended and counted, and the next page is requested at
                // once, so the loop runs until the server returns an empty page.
                if (p.ListFileInfo.Count > 0)
                {
                    string sFileName = string.Empty;
                    foreach (UPGRADE_ZWJ.PacketGetBackupFileNameResp.FileInfo item in p.ListFileInfo)
                    {
                        // The names are joined with '、' only for the log line; the trailing
                        // separator is trimmed before logging.
                        sFileName += item.FileName.ByteToStr(true) + "、";
                    }
                    LogFile.LogHit(string.Format("设备{0}平滑升级获取中位机文件名称回应：{1}", sDevID, sFileName.TrimEnd('、')));
                    row.ListZwjFileName.AddRange(p.ListFileInfo);
                    // The count grows by the page size, which keeps it equal to the list length
                    // for the next request.
                    row.GottonFileCount += (uint)p.ListFileInfo.Count();
                    RunGetSvrBackupFileName(row, sDevID);
                }
                else
                {
                    UpdateProgress(row, 0);
                    row.CurrZwjFileIndex = 0;
                    row.RepeatedCount = 0;
                    // Progress, file index and retry count are reset before the first download so
                    // that the first file starts cleanly.
                    RunGetSvrBaclupFile(row, sDevID, UPGRADE_ZWJ.CmdDefine.DATA_TYPE.BACKUP_DATA, 0);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Sends the device's old version string as a remark and sets the status to Remark.
        /// </summary>
        private void RunSetRemarkInfo(UpdateDevInfo row, ushort sDevID)
        {
            try
            {
                if (row.ClientUpgrade == null || !row.ClientUpgrade.Connected)
                {
                    LogFile.LogErr(string.Format("_clientUpgrade disconnect, RunSetRemarkInfo failed"));
                    return;
                }
                SetStatus(row, UpdateZwjStatus.type.Remark, "");
                LogFile.LogHit(string.Format("设备{0}平滑升级发送备注信息", sDevID));

                UPGRADE_ZWJ.PacketSetRemarkInfo req = new UPGRADE_ZWJ.PacketSetRemarkInfo((byte)row.OldDevType);
                req.DevID = sDevID;
                string sVersion = row.OldVerStr;
                req.Remark = sVersion.StrToByte();
                row.ClientUpgrade.SendCmd(req);
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
            }
        }

    }
}
