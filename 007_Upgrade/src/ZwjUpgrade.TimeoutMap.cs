/*
 * Drives the later stages of a device upgrade from network replies and timeouts. Each reply
 * handler finds the UpdateDevInfo row for the device and checks that it is still in the expected
 * UpgradeStatus. It then stops the pending timeout thread and moves the row on with SetStatus. The
 * channel-map stage goes from ResetMap (RunSendMapToSvr copies stored map rows from the old device
 * type to the new one) to SendMap (RunSend4XMap or RunSend8XMap) to TempMap through RunTempMap.
 * Each send starts a background wait through StartTimeOutThread; if the status is unchanged when
 * the wait ends, OnTimeOut resends, counting tries in the shared _runTimeOutCount, which the
 * success handlers reset to zero.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BTSCS;
using Network;

using System.Threading;
using Google.ProtocolBuffers;

namespace Upgrade
{
    public partial class ZwjUpgrade : IStepDownloadStepGuidFile
    {
        /// <summary>
        /// Handles a timeout on the upgrade-data send. A device with no row is ignored; otherwise
        /// the result is reported as failed, with the row's current status in the message, and the
        /// row moves to Failed with the timeout text.
        /// </summary>
        private void OnSendUpdataZwjTimeOut(NetEvent e)
        {
            var row = LookForRow(e.DevType,e.DevID);
            if (row == null)
                return;
            SendUpgradeResult(false, string.Format("设备类型:{0},设备号:{1},当前状态{2},发送升级数据包回应超时，升级失败", row.OldDevType, row.DevId, row.UpgradeStatus));
            SetStatus(row, UpdateZwjStatus.type.Failed, Common.Resource.Resource.sendUpgradePackageTimeout);
        }
       
        /// <summary>
        /// Handles the device's reply to the TFTP setup. A nonzero e.Result fails the row. Zero
        /// sets progress to 100 and, only while the row is still in SetTftp, picks the next status
        /// from the row's upgrade type.
        /// </summary>
        private void OnRespSetTftp(NetEvent e)
        {
            uint result = e.Result;
            UpdateDevInfo row = LookForRow(e.DevType, e.DevID);
            if (row != null)
            {
                if (result != 0)
                {
                    SendUpgradeResult(false, string.Format("设备类型:{0},设备号:{1},当前状态{2},发送升级包中位机返回失败:{3}，升级失败",
                        new object[]{row.OldDevType, row.DevId, row.UpgradeStatus, result}));
                    SetStatus(row, UpdateZwjStatus.type.Failed, Common.Resource.Resource.sendUpgradePackageFailed);
                    // This return skips the CheckFinish call at the end, so CheckFinish runs only
                    // after a success or when no row was found.
                    return;
                }
                UpdateProgress(row, 100);
                // The status check stops a repeated reply from resending or advancing a row that
                // has already moved past SetTftp.
                if (row.UpgradeStatus == UpdateZwjStatus.type.SetTftp)
                {
                    // For this upgrade type the buffer from _parent.GetBoostBuf is sent to the
                    // device under its old type and ID, and the row waits in SendFile. Without an
                    // old device the row fails with devNull.
                    if (row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_1X_To_2X)
                    {
                        Device oldDev = row.OldDev;
                        if (oldDev != null)
                        {
                            byte[] buf = _parent.GetBoostBuf(row);
                            _client.SendUpdateZwj((byte)oldDev.DevType, oldDev.DevID, buf);
                            SetStatus(row, UpdateZwjStatus.type.SendFile,"");
                        }
                        else
                        {
                           SetStatus(row,  UpdateZwjStatus.type.Failed, Common.Resource.Resource.devNull);
                        }
                    }
                    else if (row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_2X_To_8X)
                    {
                        // This status also gets the ten-minute limit in RunThreadTimeOut.
                        SetStatus(row, UpdateZwjStatus.type.WaitZwjSecondRestart,"");
                    }
                    else
                    {
                        // Every other upgrade type waits for a single restart.
                        SetStatus(row, UpdateZwjStatus.type.WaitRestart,"");
                    }
                }
            }
            CheckFinish();
        }

        /// <summary>
        /// Handles a version report: once the row has reached WaitRestart or a later status, copies
        /// the device's ZwjVer from the client's device list into row.NewVerStr, then refreshes.
        /// </summary>
        private void OnUpdateZwjVerPlus(NetEvent e)
        {
            // Reports whose e.DevType is below 25 are dropped before any lookup.
            if (e.DevType < 25)
                return;
            // The row is found by device ID alone, with true as the second argument, not by type
            // and ID as in the other handlers.
            var row = LookForRow(e.DevID, true);
            if (row == null)
                return;
            if (!_isRunningUpdate)
                return;
            // The >= test depends on the declared order of UpdateZwjStatus: every status declared
            // after WaitRestart passes as well.
            if (row.UpgradeStatus >= UpdateZwjStatus.type.WaitRestart)
            {
                var dev = row.OldDev;
                if (dev != null)
                {
                    // For N_To_N the lookup uses the old device type; every other upgrade type
                    // looks the device up under row.NewDevType with the same ID.
                    if (row.UpdateTypee == UpdateDevInfo.UpdateType.ZWJ_4S_N_To_N)
                    {
                        var dt = _client.LookForDev((byte) dev.DevType, dev.DevID);
                        if (dt != null)
                        {
                            row.NewVerStr = dt.ZwjVer;
                           
                        }
                    }
                    else
                    {
                        var dt = _client.LookForDev(row.NewDevType, dev.DevID);
                        if (dt != null)
                        {
                            row.NewVerStr = dt.ZwjVer;
                           
                        }
                    }
                   
                }
            }
            // Runs whenever the row was found and an update is running, even if no version was
            // copied.
            Refresh(); 
        }

        /// <summary>
        /// Creates a new background thread on each call and overwrites _threadTimeOut, so the reply
        /// handlers can abort only the most recent thread. As a background thread it doesn't keep
        /// the process alive.
        /// </summary>
        private void StartTimeOutThread(UpdateDevInfo row)
        {
            _threadTimeOut = new Thread(this.RunThreadTimeOut);
            _threadTimeOut.IsBackground=true;
            _threadTimeOut.Start(row);
        }
        /// <summary>
        /// Reads the row's status once at the start and sleeps for that status's limit. It calls
        /// OnTimeOut only if the status is the same after waking; if a handler has moved the row
        /// on, the thread just returns.
        /// </summary>
        protected void RunThreadTimeOut(object objRow)
        {
            try
            {
                // Called with the current BTS.Language before any resource text is used on this
                // thread.
                BTS.RefreshLanguage(BTS.Language, null);
                var row = (UpdateDevInfo)objRow;
                if (row.UpgradeStatus == UpdateZwjStatus.type.SendMap)
                {
                    // The map, reset and parallel steps allow a flat 20 seconds.
                    Thread.Sleep(1000*20);
                    if (row.UpgradeStatus != UpdateZwjStatus.type.SendMap)
                        return;
                    OnTimeOut(objRow);
                }
                else if (row.UpgradeStatus == UpdateZwjStatus.type.ResetMap)
                {
                    Thread.Sleep(1000*20);
                    if (row.UpgradeStatus != UpdateZwjStatus.type.ResetMap)
                        return;
                    OnTimeOut(objRow);
                }
                
                else if (row.UpgradeStatus == UpdateZwjStatus.type.ChlParal)
                {
                    Thread.Sleep(1000*20);
                    if (row.UpgradeStatus != UpdateZwjStatus.type.ChlParal)
                        return;
                    OnTimeOut(objRow);
                }
                else if (row.UpgradeStatus == UpdateZwjStatus.type.Move)
                {
                    // The limit grows with the number of channels being moved, 40 seconds each:
                    // three entries in _dicMoveChl give 120 seconds. An empty dictionary gives
                    // zero, so the check runs at once.
                    Thread.Sleep(1000 * 40*_dicMoveChl.Count);
                    if (row.UpgradeStatus != UpdateZwjStatus.type.Move)
                        return;
                    OnTimeOut(objRow);
                }
                else if (row.UpgradeStatus == UpdateZwjStatus.type.TempMap)
                {
                    // Same scaling on _dicMap for TempMap: two entries wait 80 seconds, and none
                    // means no wait.
                    Thread.Sleep(1000 * 40*_dicMap.Count);
                    if (row.UpgradeStatus != UpdateZwjStatus.type.TempMap)
                        return;
                    OnTimeOut(objRow);
                }
                else if (row.UpgradeStatus == UpdateZwjStatus.type.WaitRestart)
                {
                    // Both restart states allow ten minutes (1000 × 60 × 10 ms).
                    Thread.Sleep(1000 * 60 * 10);
                    if (row.UpgradeStatus != UpdateZwjStatus.type.WaitRestart)
                        return;
                    OnTimeOut(objRow);
                }
                else if (row.UpgradeStatus == UpdateZwjStatus.type.WaitZwjSecondRestart)
                {
                        Thread.Sleep(1000 * 60 * 10);
                        if (row.UpgradeStatus != UpdateZwjStatus.type.WaitZwjSecondRestart)
                            return;
                        OnTimeOut(objRow);
                }
                else
                {
                    // A status with no timeout rule is only logged; the row is neither retried nor
                    // failed.
                    LogFile.LogErr(string.Format("RunThreadTimeOut 当前流程无超时检查", row.UpgradeStatus));
                }
            }
            catch (ThreadAbortException)
            { }
            catch (Exception ex)
            {
                // ThreadAbortException, raised when a reply handler aborts the wait, is swallowed
                // above. Any other exception is logged and the thread ends without changing the
                // row.
                LogFile.LogErr("RunThreadTimeOut " + ex.ToString());
            }
        }

        /// <summary>
        /// Handles an expired wait. Retried steps share _runTimeOutCount: timeouts one to three
        /// raise it from 0 to 3 and resend, and the fourth timeout sees 3 and fails the row, so a
        /// step gets three resends. This runs on the timeout thread, so the resends and their
        /// pauses happen there too.
        /// </summary>
        private void OnTimeOut(object objRow)
        {
            var row = (UpdateDevInfo)objRow;
            switch (row.UpgradeStatus)
            {
                case UpdateZwjStatus.type.SendMap:
                {
                    if (_runTimeOutCount >= 3)
                    {
                        LogFile.LogErr("发送映射命令重发3次，认为发送失败");
                        SetStatus(row, UpdateZwjStatus.type.Failed, Common.Resource.Resource.failedSendMap);
                        return;
                    }
                    _runTimeOutCount++;
                    LogFile.LogHit(string.Format("第{0}次重发映射", _runTimeOutCount));
                    // Takes the same Plus or non-Plus branch as OnRespSendMapToSvr. The Run method
                    // starts the next timeout thread itself.
                    if (DevType.IsPlus(row.NewDevType))
                    {
                        RunSend8XMap(row);
                    }
                    else
                    {
                        RunSend4XMap(row);
                    }
                }
                    break;
                case UpdateZwjStatus.type.ResetMap:
                {
                    if (_runTimeOutCount >= 3)
                    {
                        LogFile.LogErr("重置映射命令重发3次，认为发送失败");
                        SetStatus(row, UpdateZwjStatus.type.Failed, Common.Resource.Resource.failedSetMapDb);
                        return;
                    }
                    _runTimeOutCount++;
                    LogFile.LogHit(string.Format("第{0}次重置映射", _runTimeOutCount));
                    // RunSendMapToSvr queries the database again and starts its own new timeout
                    // thread.
                    RunSendMapToSvr(row);
                }
                    break;
                case UpdateZwjStatus.type.Move:
                {
                    if (_runTimeOutCount >= 3)
                    {
                        LogFile.LogErr("迁移命令重发3次，认为发送失败");
                        SetStatus(row, UpdateZwjStatus.type.Failed, Common.Resource.Resource.failedMove);
                        return;
                    }
                    _runTimeOutCount++;
                    LogFile.LogHit(string.Format("第{0}次重发迁移", _runTimeOutCount));
                    // Every channel in _dicMoveChl is sent again under the same row.GuidMove, and
                    // the new wait is started here.
                    foreach (var kv in _dicMoveChl)
                    {
                        RunSingleMoveTestData(row.NewDevType,kv.Value,kv.Key,row.GuidMove);
                    }
                    StartTimeOutThread(row);
                }
                    break;
                case UpdateZwjStatus.type.ChlParal:
                {
                    if (_runTimeOutCount >= 3)
                    {
                        LogFile.LogErr("通道并联命令重发3次，认为发送失败");
                        SetStatus(row, UpdateZwjStatus.type.Failed, Common.Resource.Resource.failedSetParal);
                        return;
                    }
                    _runTimeOutCount++;
                    LogFile.LogHit(string.Format("第{0}次重发迁移", _runTimeOutCount));
                    foreach (var kv in _dicParalChl)
                    {
                        RunSendSingleChlParal(kv.Key, kv.Value);
                        // The one-second pause after each channel runs on the timeout thread, so n
                        // channels delay the new wait by about n seconds.
                        Thread.Sleep(1000);
                    } 
                    StartTimeOutThread(row);
                }
                    break;
                case UpdateZwjStatus.type.TempMap:
                {
                    if (_runTimeOutCount >= 3)
                    {
                        LogFile.LogErr("温箱映射命令重发3次，认为发送失败");
                        SetStatus(row, UpdateZwjStatus.type.Failed, Common.Resource.Resource.failedSetTempMap);
                        return;
                    }
                    _runTimeOutCount++;

                    LogFile.LogHit(string.Format("第{0}次重发温箱映射", _runTimeOutCount));
                    foreach (var kv in _dicMap)
                    {
                        // Each value in _dicMap is resent to the device under its new type and ID.
                        RunSendSingleTempMap((byte)row.NewDevType, row.DevId, kv.Value);
                    }
                    StartTimeOutThread(row);
                }
                    break;
                // Restart waits are never retried: the first timeout fails the row.
                case UpdateZwjStatus.type.WaitRestart:
                case UpdateZwjStatus.type.WaitZwjSecondRestart:
                {
                    LogFile.LogErr("等待中位机重启超时，认为升级失败");
                    SetStatus(row, UpdateZwjStatus.type.Failed, Common.Resource.Resource.failedWaitZwjRestart);
                }
                    break;
                default:
                {
                    LogFile.LogErr(string.Format("RunTimeOut 当前流程无超时检查", row.UpgradeStatus));
                }
                    break;

            }
        }

        /// <summary>
        /// ResetMap step. It reads the map rows stored under the old device UID and sends them as
        /// the set to write, with the rows already stored under the new UID as the set to delete,
        /// in one SendSetChlMapDb call addressed by the new type and device ID. If the old UID has
        /// no rows there is nothing to copy, so the row goes straight to TempMap. The reply arrives
        /// in OnRespSendMapToSvr.
        /// </summary>
        private void RunSendMapToSvr(UpdateDevInfo row)
        {
            // The UID comes from ValueValidate.MakeDevUid with the old type. Ordering by unit,
            // channel map ID and aux map ID keeps the list order the same on every call.
            var strSql = "select * from bts612_chlmap where dev_uid = " +
                         ValueValidate.MakeDevUid((byte) row.OldDevType, (int) row.DevId) +
                         " order by unit_id asc ,chl_map_id asc, aux_chl_map_id asc";
            DataView dv = MySqlHelper.Execute(_client.SvrIP, strSql);
            if (dv.Count <= 0)
            {
                LogFile.LogHit($"设备{row.DevId}无通道映射");
                SetStatus(row, UpdateZwjStatus.type.TempMap,"");
                RunTempMap(row);
                return;
            }
            List<PacketSetChlMapDb.ChlMap> lst = new List<PacketSetChlMapDb.ChlMap>();
            for (int i = 0; i < dv.Count; i++)
            {
                PacketSetChlMapDb.ChlMap inp = new PacketSetChlMapDb.ChlMap();
                inp.UnitIDMap = Sql.ParseByte(dv, i, "unit_id");
                inp.ChlIDMap = Sql.ParseByte(dv, i, "chl_map_id");
                inp.AuxChlIDMap = Sql.ParseByte(dv, i, "aux_chl_map_id");
                inp.RealChlID = Sql.ParseByte(dv, i, "real_chl_id");
                lst.Add(inp);
            }
            // The same query under the new type gives the entries to delete; if there are none, an
            // empty delete list is sent.
            strSql = "select * from bts612_chlmap where dev_uid = " +
                     ValueValidate.MakeDevUid((byte) row.NewDevType, (int) row.DevId) +
                     " order by unit_id asc ,chl_map_id asc, aux_chl_map_id asc";
            dv = MySqlHelper.Execute(_client.SvrIP, strSql);
            List<PacketDelChlMap.ChlMap> lstDel = new List<PacketDelChlMap.ChlMap>();
            for (int i = 0; i < dv.Count; i++)
            {
                PacketDelChlMap.ChlMap inp = new PacketDelChlMap.ChlMap();
                inp.UnitIDMap = Sql.ParseByte(dv, i, "unit_id");
                inp.ChlIDMap = Sql.ParseByte(dv, i, "chl_map_id");
                inp.AuxChlIDMap = Sql.ParseByte(dv, i, "aux_chl_map_id");
                inp.RealChlID = Sql.ParseByte(dv, i, "real_chl_id");
                lstDel.Add(inp);
            }    
            _client.SendSetChlMapDb(row.NewDevType, row.DevId, lstDel,lst);
            // Started after the send, so a missing reply leads to the ResetMap retry in OnTimeOut.
            StartTimeOutThread(row);
        }

        /// <summary>
        /// Reply to the ResetMap send. It is ignored unless an update is running and not finished,
        /// the row exists and the row is still in ResetMap, so a late or repeated reply can't move
        /// a row twice.
        /// </summary>
        private void OnRespSendMapToSvr(NetEvent e,bool bResult)
        {
            if (!_isRunningUpdate)
                return;
            if (_isUpdateFinished)
                return;
            UpdateDevInfo row = LookForRow(e.DevID, true);
            if (row == null)
                return;
            if (row.UpgradeStatus != UpdateZwjStatus.type.ResetMap)
                return;
            // Ends the pending wait early; RunThreadTimeOut swallows the resulting
            // ThreadAbortException.
            if (_threadTimeOut != null && _threadTimeOut.IsAlive)
            {
                _threadTimeOut.Abort();
            }
            if (bResult)
            {
                SetStatus(row, UpdateZwjStatus.type.SendMap, "");
                // Resets the shared counter so the SendMap step gets its own three resends before
                // its first send starts a new wait.
                _runTimeOutCount = 0;
                // IsPlus on the new type chooses between the protobuf aux-map message
                // (RunSend8XMap) and the fixed PacketSendChlMap70 packet (RunSend4XMap).
                if (DevType.IsPlus(row.NewDevType))
                {
                    RunSend8XMap(row);
                }
                else
                {
                    RunSend4XMap(row);
                }
            }
            else
            {
                SetStatus(row, UpdateZwjStatus.type.Failed, Common.Resource.Resource.failedSetMapDb);
            }
        }

        /// <summary>
        /// SendMap step for non-Plus types. It first calls the two MySql helpers with the old type,
        /// new type and device ID, then sends every old-UID map row in one PacketSendChlMap70
        /// tagged with row.GuidMove. OnTimeOut calls this method again, so the helpers also run
        /// again on each resend.
        /// </summary>
        private void RunSend4XMap(UpdateDevInfo row)
        {
            MySql.ZwjUpgradeMoveBusIndexMap(_client.SvrIP, row.OldDevType, row.NewDevType, row.DevId);
            MySql.ZwjUpgradeMoveExternalAdapterMapMap(_client.SvrIP, row.OldDevType, row.NewDevType, row.DevId);
            var strSql = "select * from bts612_chlmap where dev_uid = " +
                         ValueValidate.MakeDevUid((byte) row.OldDevType, (int) row.DevId) +
                         " order by unit_id asc ,chl_map_id asc, aux_chl_map_id asc";
            DataView dv = MySqlHelper.Execute(_client.SvrIP, strSql);
            // With no old rows there is nothing to map, so the row moves to TempMap and no timeout
            // thread is started here.
            if (dv.Count <= 0)
            {
                LogFile.LogHit($"设备{row.DevId}无通道映射");
                SetStatus(row, UpdateZwjStatus.type.TempMap, "");
                RunTempMap(row);
                return;
            }
            PacketSendChlMap70 pkt = new PacketSendChlMap70();
            pkt.DevType = (byte)row.NewDevType;
            // DevId is narrowed to ushort for the packet field.
            pkt.DevID = (ushort) row.DevId;
            pkt.Guid = row.GuidMove;
            for (int i = 0; i < dv.Count; i++)
            {
                PacketSendChlMap70.ChlMap map = new PacketSendChlMap70.ChlMap();
                map.UnitIDMap = Sql.ParseByte(dv, i, "unit_id");
                map.ChlIDMap = Sql.ParseByte(dv, i, "chl_map_id");
                map.AuxChlIDMap = Sql.ParseByte(dv, i, "aux_chl_map_id");
                map.RealChlID = Sql.ParseByte(dv, i, "real_chl_id");
                pkt.ListMap.Add(map);
            }
            // The reply is handled by OnRespSendMap, which accepts it only while the row is in
            // SendMap.
            _client.SendCmd(pkt);
            StartTimeOutThread(row);
        }
       
        /// <summary>
        /// SendMap step for Plus types. It builds one TPacketSetAuxMap that lists, for each main
        /// channel, the auxiliary channels mapped to it, and sends it with SendSetMapPlus. The same
        /// two database helpers run first, as in RunSend4XMap.
        /// </summary>
        private void RunSend8XMap(UpdateDevInfo row)
        {
            MySql.ZwjUpgradeMoveBusIndexMap(_client.SvrIP, row.OldDevType, row.NewDevType, row.DevId);
            MySql.ZwjUpgradeMoveExternalAdapterMapMap(_client.SvrIP, row.OldDevType, row.NewDevType, row.DevId);

            var strSql = "select * from bts612_chlmap where dev_uid = " +
                         ValueValidate.MakeDevUid((byte) row.OldDevType, (int) row.DevId) +
                         " order by unit_id asc ,chl_map_id asc, aux_chl_map_id asc";
            DataView dv = MySqlHelper.Execute(_client.SvrIP, strSql);
            if (dv.Count <= 0)
            {
                LogFile.LogHit($"设备{row.DevId}无通道映射");
                SetStatus(row, UpdateZwjStatus.type.TempMap,"");
                RunTempMap(row);
                return;
            }

            // Rows are grouped under a 16-bit key made from chl_map_id and unit_id, so each key
            // holds one mapped channel's rows in the aux_chl_map_id order set by the query.
            Dictionary<ushort, List<ChlBase>> dicChl = new Dictionary<ushort, List<ChlBase>>();
            for (int i = 0; i < dv.Count; i++)
            {
                byte unit = Sql.ParseByte(dv, i, "unit_id");
                ushort chl =ValueValidate.MakeUint16( Sql.ParseByte(dv, i, "chl_map_id") , unit );
                if (!dicChl.ContainsKey(chl))
                    dicChl[chl] = new List<ChlBase>();
                var ch = new ChlBase();
                ch.ChlType = (ChlType.type)Sql.ParseByte(dv,i, "chl_type");
                ch.RealChlID = Sql.ParseInt32(dv, i, "real_chl_id");
                dicChl[chl].Add(ch);
            }
            var builder = BTSPLUS.TPacketSetAuxMap.CreateBuilder();
            builder.IsTotalMap = 1;
            
            foreach (var kv in dicChl)
            {
                // A group is used only if it has at least two rows and its first row is a Main
                // channel. That first row becomes the main channel and the remaining rows are its
                // auxiliaries.
                if (kv.Value.Count <= 1)
                    continue;
                if(kv.Value[0].ChlType != ChlType.type.Main)
                    continue;
                var mc = BTSPLUS.TAuxChlMap.CreateBuilder();
                // IDs are sent as RealChlID plus one, so a stored 0 goes out as 1; the auxiliary
                // IDs below get the same +1.
                mc.MainChlID = (uint) (kv.Value[0].RealChlID + 1);
                List<BTSPLUS.TAuxChl> lst = new List<BTSPLUS.TAuxChl>();

                for (int i = 1; i < kv.Value.Count; i++)
                {
                    // Each auxiliary row is expanded by its channel type into one or more TAuxChl
                    // entries; a type that GetPlusAuxChl doesn't list adds nothing.
                    foreach (var t in GetPlusAuxChl((uint) (kv.Value[i].RealChlID + 1), kv.Value[i].ChlType))
                    {
                        lst.Add(t);
                    }
                }
                // A main channel whose auxiliaries all expand to nothing is left out of the
                // packet.
                if (lst.Count > 0)
                {
                    // GroupBy keeps the order in which data types first appear and the original
                    // order within each type, and TypeIndex counts from 1 within each type.
                    // Example: auxiliaries Photic then PhonePhotic give P_DATA, P_DATA,
                    // AUDIO_DATA, so P_DATA gets indexes 1 and 2 and AUDIO_DATA gets 1, added to
                    // mc in that grouped order.
                    var dicAux = lst.GroupBy(table => table.DataType).Select(newTable => newTable);
                    foreach (var dt in dicAux)
                    {
                        var lstAux = dt.ToList();
						for (int j = 0; j < lstAux.Count; j++)
                        {
                            // Built protobuf messages are immutable, so each entry is copied into
                            // a builder to set TypeIndex and rebuilt.
                            var aa = lstAux[j].ToBuilder();
                            aa.TypeIndex = (uint) (j + 1);
                            mc.AuxChlList.Add(aa.Build());
                        }
                       
                    }
   
                    builder.AuxMapSetList.Add(mc.Build());
                }
            }
            // Each call makes a new random GUID, so a resend from OnTimeOut carries a different
            // GUID from the first send, whereas the non-Plus packet reuses row.GuidMove.
            builder.Guid = ByteString.CopyFrom(Guid.NewGuid().ToByteArray());
            // The wait starts only when something was sent. With no auxiliary maps the row goes
            // straight to TempMap.
            if (builder.AuxMapSetCount > 0)
            {
                _client.SendSetMapPlus(row.NewDevType, row.DevId, builder.Build());
                StartTimeOutThread(row);
            }
            else
            {
                LogFile.LogHit(string.Format("设备{0}无辅助通道映射",row.DevId));
                SetStatus(row, UpdateZwjStatus.type.TempMap, "");
                RunTempMap(row);
            }
        }
        /// <summary>
        /// Expands one auxiliary channel type into the data channels it carries, all with the given
        /// channel ID. A data type that repeats gets TypeID 1, 2 and so on; PhoneBeiduData, for
        /// example, has V_DATA 1 to 12. A type not listed returns an empty list.
        /// </summary>
        private List<BTSPLUS.TAuxChl> GetPlusAuxChl(uint nRealChlID, ChlType.type t)
        {
            List<BTSPLUS.TAuxChl> lst = new List<BTSPLUS.TAuxChl>();
            switch (t)
            {
                case ChlType.type.Photic:
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.P_DATA, 1));
                    break;
                case ChlType.type.Phone:
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.AUDIO_DATA, 1));
                    break;
                case ChlType.type.GPRS:
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.IP_DATA, 1));
                    break;
                case ChlType.type.PhonePhotic:
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.P_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.AUDIO_DATA, 1));
                    break;
                case ChlType.type.GPRSPhoto:
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.P_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.IP_DATA, 1));
                    break;
                case ChlType.type.PhoneGPRS:
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.AUDIO_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.IP_DATA, 1));
                    break;
                case ChlType.type.PhoneGprsPhoto:
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.AUDIO_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.IP_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.P_DATA, 1));
                    break;
                case ChlType.type.Beidou:
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.L_DATA,1));
                    break;
                case ChlType.type.PhonePhotoBeiduData:
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.P_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.AUDIO_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.L_DATA, 1));
                    break;
                case ChlType.type.Pre485Data:
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.UPTRANS_DATA, 1));
                    break;
                case ChlType.type.Can1:
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.CAN_DATA, 1));
                    break;
                case ChlType.type.Can2:
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.RS485_DATA, 1));
                    break;
                case ChlType.type.Pre485DataCan1:
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.UPTRANS_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.CAN_DATA, 1));
                    break;
                case ChlType.type.Pre485DataCan2:
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.UPTRANS_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.RS485_DATA, 1));
                    break;
                case ChlType.type.Can1Can2:
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.CAN_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.RS485_DATA, 1));
                    break;
                case ChlType.type.Pre485DataCan1Can2:
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.UPTRANS_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.CAN_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.RS485_DATA, 1));
                    break;
                case ChlType.type.PreData485:
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.AUDIO_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.P_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.T_DATA, 1));
                    break;
                case ChlType.type.BeidouPreData:
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.AUDIO_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.P_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.V_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.T_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.H_DATA, 1));
                    break;
                case ChlType.type.PreData485485:
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.AUDIO_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.P_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.V_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.V_DATA, 2));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.T_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.T_DATA, 2));
                    break;
                case ChlType.type.PhotoPreData485:
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.AUDIO_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.P_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.R_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.R_DATA, 2));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.R_DATA, 3));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.R_DATA, 4));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.R_DATA, 5));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.R_DATA, 6));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.R_DATA, 7));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.R_DATA, 8));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.T_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.T_DATA, 2));
                    break;
                case ChlType.type.PhoneBeiduData:
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.AUDIO_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.P_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.V_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.V_DATA, 2));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.V_DATA, 3));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.V_DATA, 4));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.V_DATA, 5));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.V_DATA, 6));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.V_DATA, 7));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.V_DATA, 8));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.V_DATA, 9));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.V_DATA, 10));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.V_DATA, 11));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.V_DATA, 12));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.T_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.T_DATA, 2));
                    break;
                case ChlType.type.Video:
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.AUDIO_DATA, 1));
                    lst.Add(MakePlusAux(nRealChlID, BTSPLUS.TDataType.P_DATA, 1));
                    break;
            }
            return lst;
        }

        /// <summary>
        /// Builds one auxiliary entry. TypeIndex is left unset here and is assigned in RunSend8XMap
        /// after grouping.
        /// </summary>
        private BTSPLUS.TAuxChl MakePlusAux(uint nRealChlID, BTSPLUS.TDataType t, uint nTypeID)
        {
            var builder = BTSPLUS.TAuxChl.CreateBuilder();
            builder.AuxChlID = nRealChlID;
            builder.DataType = t;
            builder.TypeID = nTypeID;
            return builder.Build();
        }
        /// <summary>
        /// Reply to the SendMap step, with the same guards as OnRespSendMapToSvr but requiring
        /// SendMap. On success it resets the retry counter and starts TempMap through RunTempMap;
        /// on failure the row fails with failedSendMap.
        /// </summary>
        protected void OnRespSendMap(NetEvent e, bool bResult)
        {
            if (!_isRunningUpdate)
                return;
            if (_isUpdateFinished)
                return;
            UpdateDevInfo row = LookForRow(e.DevID, true);
            if (row == null)
                return;
            if (row.UpgradeStatus != UpdateZwjStatus.type.SendMap)
                return;
            // As in OnRespSendMapToSvr, the pending wait is aborted before the status changes.
            if (_threadTimeOut != null && _threadTimeOut.IsAlive)
            {
                _threadTimeOut.Abort();
            }
            if (bResult)
            {
                SetStatus(row, UpdateZwjStatus.type.TempMap,"");
                _runTimeOutCount = 0;
                RunTempMap(row);
            }
            else
            {
                SetStatus(row, UpdateZwjStatus.type.Failed, Common.Resource.Resource.failedSendMap);
            }
        }
    }
}
