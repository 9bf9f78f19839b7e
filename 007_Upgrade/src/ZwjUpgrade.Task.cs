/*
 * Moves one upgraded device row's settings through the statuses TempMap, ChlParal, Move and
 * Finish. Each stage reads the old and new device's data from MySQL into a pending dictionary
 * (_dicMap, _dicParalChl, _dicMoveChl), sends one request per entry through _client, and starts a
 * timeout thread. The matching OnResp handler rebuilds the entry's key from the reply, copies the
 * entry to a failure collection if the result is bad, and removes it. When the dictionary is
 * empty, the handler aborts the timeout thread, sets the next status and starts the next stage. A
 * failed reply does not halt the chain.
 */
using BTSPLUS;
using BTSCS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Common;
using Network;
using Proto;

namespace Upgrade
{
    /// <summary>
    /// 综往机升级类
    /// </summary>
    public partial class ZwjUpgrade : IStepDownloadStepGuidFile
    {
        /// <summary>
        /// The values are not fully sequential: Smooth8X is 4, reserve 5, reserveWait 6,
        /// reserveRunning 7 and reserveFinish 8, then Smooth1230X continues at 9 and OprUpdateVer
        /// through OprUpdateTask take 10 to 13.
        /// </summary>
        public enum Type
        {
            undefine = -1,
            UpgradeDirect = 0, //直接升级（断电升级）
            UpgradeSmooth,//平滑升级
            BackupData,//备份数据不升级
            Recovery,//从备份的数据中恢复
            Smooth8X,//用于工厂升级时,8X平滑升级阶段
            reserveRunning = 7,//升级中,如再有升级出发,转到该状态
            reserve = 5,//预约状态
            reserveWait,//预约等待状态
            reserveFinish = 8,//预约完成状态
            Smooth1230X,//1.2.30.X 平滑升级
            OprUpdateVer,//以下为打开窗体时定下的操作: 升级到指定版本
            OprCurrUpgradeVer,//升级到当前升级包的版本
            OprZwjVer,//设置服务器当前的中位机文件版本
            OprUpdateTask,//升级到指定版本的任务已开始
        };

        //开始线程                                             
        public delegate void StartUpFTPDelegate();

        //最后的线程函数执行完后发通知改变设备总和状态
        private delegate void DelegateChangeZwjFileFinish(UpdateDevInfo row, ushort sDevID, bool bResult);

        /// <summary>
        /// 添加通道温箱映射
        /// </summary>
        /// <param name="row"></param>
        private void RunTempMap(UpdateDevInfo row)
        {
            // Both dictionaries are recreated on each call, so entries still pending from an
            // earlier row are dropped. _dicMap holds the teams awaiting a reply, and OnRespTempMap
            // copies failed ones into _dicFaildTempMap.
            _dicMap = new Dictionary<string, TempBoxMapTeam>();
            _dicFaildTempMap = new Dictionary<string, TempBoxMapTeam>();

            #region 构建映射模板
            // Three Add teams with no database items are seeded under their own Key. OnRespTempMap
            // clears an Add entry by the key "Add-<type>", so a seeded team is only cleared if its
            // Key renders in that form.
            TempBoxMapTeam mapTeam = new TempBoxMapTeam()
            {
                OtherDevType = OtherDev.type.BoostDevice,
                Action = TempBoxMap.Action.Add
            };
            _dicMap[mapTeam.Key] = mapTeam;

            mapTeam = new TempBoxMapTeam()
            {
                OtherDevType = OtherDev.type.Thermostat,
                Action = TempBoxMap.Action.Add
            };
            _dicMap[mapTeam.Key] = mapTeam;

            mapTeam = new TempBoxMapTeam()
            {
                OtherDevType = OtherDev.type.KangTaiTH2015A,
                Action = TempBoxMap.Action.Add
            };
            _dicMap[mapTeam.Key] = mapTeam;
            #endregion

            //1.先读取新设备温箱映射
            string strMysqlComm = "SELECT * FROM thermostat_map " +
                             $"WHERE dev_uid = {ValueValidate.MakeDevUid((byte)row.NewDevType, (int)row.DevId)} " +
                             $"ORDER BY thermostat_id ASC,floor_id ASC ";
            DataView dv = MySqlHelper.Execute(_client.SvrIP, strMysqlComm);
            for (int i = 0; i < dv.Count; i++)
            {
                int type = Sql.ParseInt32(dv, i, "thermostat_type");
                // Only the new device's seven-layer temperature box rows are kept. Each one
                // becomes a Del item, so these mappings on the new device are removed while the
                // old device's mappings are added.
                if (type != (int)OtherDev.type.TempBox7Layer)
                {
                    continue;
                }
                
                int nThermostatID = Sql.ParseInt32(dv, i, "thermostat_id");
                int nFloorID = Sql.ParseInt32(dv, i, "floor_id");
                int nUnitID = Sql.ParseInt32(dv, i, "unit_id");
                int nChlID = Sql.ParseInt32(dv, i, "chl_id");

                TempBoxMapItem map = new TempBoxMapItem();
                map.DevType = row.NewDevType;
                map.DevID = row.DevId;
                map.UnitID = nUnitID;
                map.ChlID = nChlID;
                map.ThermostatID = nThermostatID;
                map.FloorID = nFloorID;
                map.OtherDevType = (OtherDev.type)type;
                map.Action = TempBoxMap.Action.Del;
                
                // Del teams are keyed per item Key. OnRespTempMap rebuilds a Del key as
                // action-type-ThermostatID-FloorID, so a Del entry is only cleared when map.Key
                // renders as ThermostatID-FloorID. Rows that produce the same key share one team.
                string strKey = $"{map.Action}-{map.OtherDevType}-{map.Key}";
                if (!_dicMap.ContainsKey(strKey))
                {
                    _dicMap[strKey] = new TempBoxMapTeam();
                }
                _dicMap[strKey].Action = map.Action;
                _dicMap[strKey].OtherDevType = map.OtherDevType;
                _dicMap[strKey].ListMap.Add(map);
            }

            //2.再读取旧设备温箱映射
            strMysqlComm = "SELECT * FROM thermostat_map " +
                           $"WHERE dev_uid = {ValueValidate.MakeDevUid((byte)row.OldDevType, (int)row.DevId)} " +
                           $"ORDER BY thermostat_id ASC,floor_id ASC ";
            dv = MySqlHelper.Execute(_client.SvrIP, strMysqlComm);
            for (int i = 0; i < dv.Count; i++)
            {
                int nThermostatID = Sql.ParseInt32(dv, i, "thermostat_id");
                int nFloorID = Sql.ParseInt32(dv, i, "floor_id");
                int nUnitID = Sql.ParseInt32(dv, i, "unit_id");
                int nChlID = Sql.ParseInt32(dv, i, "chl_id");
                int nDevType = Sql.ParseInt32(dv, i, "thermostat_type");

                // Items read from the old device are addressed to the new device type and the same
                // DevId, so the old mappings are recreated on the new device.
                TempBoxMapItem map = new TempBoxMapItem();
                map.DevType = row.NewDevType;
                map.DevID = row.DevId;
                // Plus devices are addressed by channel only. The old channel is looked up for its
                // RealChlID, and the new ChlID is RealChlID + 1 (RealChlID 3 gives ChlID 4), with
                // UnitID left unset. A failed lookup is logged and the row is skipped.
                if (DevType.IsPlus(map.DevType))
                {
                    var chl = _client.LookForChl(row.OldDevType, (int)row.DevId, nUnitID, nChlID);
                    if (chl == null)
                    {
                        LogFile.LogErr(
                            $"查找通道{row.OldDevType}-{row.DevId}-{nUnitID}-{nChlID}失败");
                        continue;
                    }
                    map.ChlID = chl.RealChlID + 1;
                }
                else
                {
                    map.UnitID = nUnitID;
                    map.ChlID = nChlID;
                }
                map.ThermostatID = nThermostatID;
                map.FloorID = nFloorID;
                map.OtherDevType = (OtherDev.type)nDevType;
                map.Action = TempBoxMap.Action.Add;
                
                // All Add items of one device type share one team keyed "Add-<type>". This is the
                // same key an Add reply rebuilds, since Add replies carry no thermostat or floor.
                string strKey = $"{map.Action}-{map.OtherDevType}";
                if (!_dicMap.ContainsKey(strKey))
                {
                    _dicMap[strKey] = new TempBoxMapTeam();
                }
                _dicMap[strKey].Action = map.Action;
                _dicMap[strKey].OtherDevType = map.OtherDevType;
                _dicMap[strKey].ListMap.Add(map);
            }

            if (_dicMap.Count <= 0)
            {
                LogFile.LogHit($"设备{row.DevId}无温箱映射");
                SetStatus(row, UpdateZwjStatus.type.ChlParal);
                RunChlParal(row);
                return;
            }
            
            // Every team is sent before the timeout thread starts. Replies are matched and counted
            // down in OnRespTempMap.
            foreach (var map in _dicMap)
            {
                RunSendSingleTempMap((byte) row.NewDevType, row.DevId, map.Value);
            }
            StartTimeOutThread(row);
        }

        /// <summary>
        /// 发送温箱映射及附加数据表
        /// </summary>
        /// <param name="btNewDevType"></param>
        /// <param name="sDevID"></param>
        /// <param name="mapTeam"></param>
        private void RunSendSingleTempMap(byte btNewDevType, ushort sDevID, TempBoxMapTeam mapTeam)
        {
            // Seven-layer items are regrouped by ThermostatID-FloorID, and one message is sent per
            // group. For example, items on thermostat 1 floors 1 and 2 plus thermostat 2 floor 1
            // give three messages for the same team.
            if (mapTeam.OtherDevType == OtherDev.type.TempBox7Layer)
            {
                //七层温箱数据独特，同恒温箱、恒温点的软件不一致，均需拆分
                Dictionary<string, List<TempBoxMapItem>> dicMap = new Dictionary<string, List<TempBoxMapItem>>();
                for (int i = 0, n = mapTeam.ListMap.Count; i < n; i++)
                {
                    TempBoxMapItem map = mapTeam.ListMap[i];
                    string key = $"{map.ThermostatID}-{map.FloorID}";
                    if (!dicMap.ContainsKey(key))
                    {
                        dicMap[key] = new List<TempBoxMapItem>();
                    }
                    dicMap[key].Add(map);
                }

                foreach (var map in dicMap)
                {
                    _client.SendTempMap(btNewDevType, sDevID, map.Value, mapTeam.Action, mapTeam.OtherDevType);
                }
                return;
            }

            // Every other device type goes out as one message holding the whole team list.
            _client.SendTempMap(btNewDevType, sDevID, mapTeam.ListMap, mapTeam.Action,mapTeam.OtherDevType);
        }
        
        /// <summary>
        /// 添加温箱映射结果响应
        /// </summary>
        /// <param name="e"></param>
        protected void OnRespTempMap(NetEvent e)
        {
            // Replies are ignored unless an update is running and not yet finished, the row
            // exists, and it is still in the TempMap stage. Replies arriving after a timeout or a
            // stage change therefore do nothing.
            if (!_isRunningUpdate) return;
            if (_isUpdateFinished) return;//定时器判定50秒后未完成时
            UpdateDevInfo row = LookForRow(e.DevID, true);
            if (row == null) return;
            if (row.UpgradeStatus != UpdateZwjStatus.type.TempMap) return;

            //判断来自哪个主机
            uint nResult = (uint) e.Msg1;
            string strKey = string.Empty;
            if (e.Msg2 is TRespThermostat)
            {
                TRespThermostat proto = e.Msg2 as TRespThermostat;
                OtherDev.type otherDevType = (OtherDev.type) (int) proto.DevType;
                // Any Operation value other than 1 is treated as Del.
                TempBoxMap.Action action = proto.Operation == 1 ? TempBoxMap.Action.Add : TempBoxMap.Action.Del;//proto.Operation: 1增加映射关系 0删除

                if (action == TempBoxMap.Action.Del)
                {
                    // A Del reply without thermostat data cannot be matched, so it is logged and
                    // dropped, and its entry stays pending.
                    if (proto.Thermostat == null)
                    {
                        LogFile.LogErr("proto.Thermostat = null");
                        return;
                    }

                    strKey = $"{action}-{otherDevType}-{proto.Thermostat.ThermostatID}-{proto.Thermostat.FloorID}";
                }
                else
                {
                    strKey = $"{action}-{otherDevType}";
                }
            }
            else if (e.Msg2 is ProtocSetTempMapResp)//采集盒之间用协议1的消息机制去设置温箱映射
            {
                ProtocSetTempMapResp proto = e.Msg2 as ProtocSetTempMapResp;
                OtherDev.type otherDevType = (OtherDev.type) proto.OtherDevType;
                // Type is cast directly to the action enum, so its numbering must match
                // TempBoxMap.Action.
                TempBoxMap.Action action = (TempBoxMap.Action)proto.Type;

                if (action == TempBoxMap.Action.Del)
                {
                    strKey = $"{action}-{otherDevType}-{proto.ThermostatID}-{proto.FloorID}";
                }
                else
                {
                    strKey = $"{action}-{otherDevType}";
                }
            }
            
            // Unknown keys are ignored, so repeated replies do nothing. For a seven-layer Add team
            // sent as several messages, the first reply removes the entry and later replies end
            // here. A failed result is copied to _dicFaildTempMap, but the entry is still removed
            // so the stage can complete.
            if (!_dicMap.ContainsKey(strKey)) return;
            if (!Client.ResultSuccess(nResult)) _dicFaildTempMap[strKey] = _dicMap[strKey];
            _dicMap.Remove(strKey);

            // The last outstanding reply aborts the timeout thread, advances the row to ChlParal
            // and starts that stage.
            if (_dicMap.Count <= 0)
            {
                if (_threadTimeOut != null && _threadTimeOut.IsAlive)
                {
                    _threadTimeOut.Abort();
                }
                SetStatus(row, UpdateZwjStatus.type.ChlParal);
                RunChlParal(row);
            }
        }

        /// <summary>
        /// 便利所有并联组通道，然后设置
        /// </summary>
        /// <param name="row"></param>
        private void RunChlParal(UpdateDevInfo row)
        {
            // Parallel groups are read for both devices. Rows of multichl sharing an insert_time
            // form one group, and each group is keyed by its first channel.
            _dicParalChl = new Dictionary<long, List<Channel>>();
            _dicFaildeParalChl = new Dictionary<long, List<Channel>>();

            #region 新设备并联
            string strMysqlComm = "select * from multichl where dev_uid = " + ValueValidate.MakeDevUid((byte)row.NewDevType, (int)row.DevId);
            var newDevParallChls = new List<Tuple<string, Channel>>();
            DataView dv = MySqlHelper.Execute(_client.SvrIP, strMysqlComm);
            if (dv.Count > 0)
            {
                for (int i = 0; i < dv.Count; ++i)
                {
                    Channel chl = new Channel();
                    chl.DevType = row.NewDevType;
                    chl.DevID = row.DevId;
                    chl.UnitID = Sql.ParseByte(dv, i, "unit_id");
                    chl.ChlID = Sql.ParseByte(dv, i, "chl_id");
                    string strInsertTime = Sql.ParseStr(dv, i, "insert_time");
                    newDevParallChls.Add(new Tuple<string, Channel>(strInsertTime, chl));
                }

                foreach (var newTable in from table in newDevParallChls
                    group table by table.Item1
                    into newTable
                    select newTable)
                {
                    List<Channel> chl = new List<Channel>();
                    foreach (var tuple in newTable)
                    {
                        chl.Add(tuple.Item2);
                    }

                    // New-device keys have zero in the high 32 bits: unit 2, channel 5 gives (2 <<
                    // 16) + 5 = 131077.
                    long key = (long)((chl[0].UnitID) << 16) + chl[0].ChlID;
                    _dicParalChl[key] = chl;
                }
            }
            #endregion

            #region 老设备并联
            strMysqlComm = "select * from multichl where dev_uid = " + ValueValidate.MakeDevUid((byte)row.OldDevType, (int)row.DevId);
            var oldDevParallChls = new List<Tuple<string, Channel>>();
            dv = MySqlHelper.Execute(_client.SvrIP, strMysqlComm);
            if (dv.Count > 0)
            {
                for (int i = 0; i < dv.Count; ++i)
                {
                    Channel chl = new Channel();
                    // Channels read from the old device get the new device type and the same
                    // DevId, so their groups are set on the new device.
                    chl.DevType = row.NewDevType;
                    chl.DevID = row.DevId;
                    chl.UnitID = Sql.ParseByte(dv, i, "unit_id");
                    chl.ChlID = Sql.ParseByte(dv, i, "chl_id");
                    string strInsertTime = Sql.ParseStr(dv, i, "insert_time");
                    oldDevParallChls.Add(new Tuple<string, Channel>(strInsertTime, chl));
                }

                foreach (
                    var newTable in from table in oldDevParallChls
                        group table by table.Item1 into newTable select newTable)
                {
                    List<Channel> chl = new List<Channel>();
                    foreach (var tuple in newTable)
                    {
                        chl.Add(tuple.Item2);
                    }

                    // Old-device keys add 1 << 32: unit 2, channel 5 gives 4294967296 + 131077 =
                    // 4295098373. Two groups on one device with the same first channel overwrite
                    // each other here.
                    long key = (((long) 1) << 32) + (chl[0].UnitID << 16) + chl[0].ChlID;
                    _dicParalChl[key] = chl;
                }
            }
            #endregion

            if (_dicParalChl.Count <= 0)
            {
                LogFile.LogHit($"设备{row.DevId}无并联");
                SetStatus(row, UpdateZwjStatus.type.Move);
                RunMoveTestData(row);
                return;
            }

            // Groups are sent one second apart, and the sleep blocks the calling thread. N groups
            // therefore take about N seconds before the timeout thread starts.
            foreach (var chl in _dicParalChl)
            {
                RunSendSingleChlParal(chl.Key, chl.Value);
                System.Threading.Thread.Sleep(1000);
            }

            StartTimeOutThread(row);
        }

        /// <summary>
        /// 逐个并联通道组设置
        /// </summary>
        /// <param name="nKey">低32位unit+chl，高32位，0x00000001表示来自老设备，0x00000000表示来自新设备</param>
        /// <param name="listChl"></param>
        private void RunSendSingleChlParal(long nKey, List<Channel> listChl)
        {
            // Groups from the old device are written to the new device with a set request. Groups
            // already on the new device are deleted instead: the first channel carries the rest in
            // ParallChls and is sent as a delete request.
            if ((nKey >> 32) == 0x00000001)
            {
                _client.SendSetParalDB(listChl);
                return;
            }

            listChl[0].ParallChls.Clear();
            for (int i = 1; i < listChl.Count; i++)
            {
                listChl[0].ParallChls.Add(listChl[i]);
            }
            _client.SendDelParalDB(listChl[0]);
        }

        //通道组的添加通道组的添加结果响应
        protected void OnRespChlParal(NetEvent e, bool bSet, bool bResult)
        {
            if (!_isRunningUpdate) return;
            if (_isUpdateFinished) return;
            UpdateDevInfo row = LookForRow(e.DevID, true);
            if (row == null) return;
            if (row.UpgradeStatus != UpdateZwjStatus.type.ChlParal) return;

            // Msg2 and Msg3 give the unit and channel. bSet selects the old-device key form with 1
            // << 32, and otherwise the new-device form, matching the keys built in RunChlParal.
            var nUnit = (int)e.Msg2;
            var nChl = (int)e.Msg3;
            long key = 0;
            if (bSet)
            {
                key = (((long) 1) << 32) + (nUnit << 16) + nChl;
            }
            else
            {
                key = (nUnit << 16) + nChl;
            }
            
            // As in the temperature map stage, unknown keys are ignored and failures are copied to
            // _dicFaildeParalChl but still removed. The last reply aborts the timeout and starts
            // the data move.
            if (!_dicParalChl.ContainsKey(key)) return;
            if (!bResult) _dicFaildeParalChl[key] = _dicParalChl[key];
            _dicParalChl.Remove(key);
            if (_dicParalChl.Count <= 0)
            {
                if (_threadTimeOut != null && _threadTimeOut.IsAlive)
                {
                    _threadTimeOut.Abort();
                }
                SetStatus(row, UpdateZwjStatus.type.Move);
                RunMoveTestData(row);
            }
        }
        
        /// <summary>
        /// 转移测试数据
        /// </summary>
        /// <param name="row"></param>
        private void RunMoveTestData(UpdateDevInfo row)
        {
            // With no channels to move, the row goes straight to Finish and no timeout is started.
            if (row.ListAllMoveChl.Count <= 0)
            {
                SetStatus(row, UpdateZwjStatus.type.Finish);
                return;
            }

            // Each channel is sent with a running index from 0 to n-1 and stored under that index,
            // so OnRespMove can match replies by Msg3.
            int index = 0;
            foreach (var chl in row.ListAllMoveChl)
            {
                RunSingleMoveTestData(row.NewDevType,chl, index,row.GuidMove);
                _dicMoveChl[index] = chl;
                ++index;
            }

            _runTimeOutCount = 0;
            StartTimeOutThread(row);
        }

        /// <summary>
        /// 转移单个通道数据
        /// </summary>
        /// <param name="chl"></param>
        /// <param name="index">索引值</param>
        /// <param name="guid">Guid文件路径</param>
        private void RunSingleMoveTestData(DevType.type newDevType, Channel chl, int index,byte[] guid)
        {
            // The old channel's range, current test id, steps, step model and DBC data are loaded
            // from the server. The step list is then converted into modelStep before the guid
            // files are downloaded.
            MySql.GetChlRange(_client.SvrIP, chl);
            uint nTestID = MySql.GetCurrTestID(chl);
            var listStep = MySql.GetStepInfo(_client.SvrIP, (byte)chl.DevType, chl.DevID, chl.UnitID, chl.ChlID, 0);
            Step modelStep = MySql.GetStepChlInfo(_client.SvrIP, (byte) chl.DevType, chl.DevID, chl.UnitID, chl.ChlID, 0);
            DBCDecode.GetChlDBCdata(_client.SvrIP, (byte) chl.DevType, chl.DevID, chl.UnitID, chl.ChlID, modelStep.ListDbc,modelStep.Smbus, modelStep.CusVarGroup,0);
            ProtoStep.StepFromProto(listStep, chl.ChgParalRange, chl.DevType, modelStep);

            // The download manager reports back through this object. The loop polls every 100 ms
            // and gives up after 500*60*10 = 300000 polls, about 500 minutes; it then logs and
            // sends anyway. RunMoveTestData calls this in a loop, so each channel blocks here in
            // turn.
            DownloadStepGuidFileManager downloadStepGuidManagerTask =
                new DownloadStepGuidFileManager(modelStep, chl,this, nTestID);
            int nTime = 0;
            while (!downloadStepGuidManagerTask.IsDownloadFinish)
            {
                System.Threading.Thread.Sleep(100);
                ++nTime;
                if (nTime >= 500*60*10)
                {
                    LogFile.LogErr($"下载GUID文件超时");
                    break;
                }
            }

            var nStartXmlInfo = MySql.GetXmlInfoFromSql(_client.SvrIP, (byte)chl.DevType, chl.DevID, chl.UnitID,
                chl.ChlID, nTestID, 0);

            //这个中转时的通道号要使用新的设备的，防止升级后，通道改变，导致转移不成功
            Channel chlNew = new Channel();
            chlNew.DevType = newDevType;
            chlNew.DevID = chl.DevID;
            chlNew.UnitID = chl.UnitID;
            // Plus devices get RealChlID + 1 as the new channel id and other types keep ChlID, the
            // same rule RunTempMap and OnRespMove use.
            if (DevType.IsPlus(newDevType))
            {
                chlNew.ChlID = chl.RealChlID + 1;
            }
            else
            {
                chlNew.ChlID = chl.ChlID;
            }

            // The barcode is looked up for the old channel and its test id and is carried on the
            // new channel.
            chlNew.Barcode = MySql.GetBarcode(chl, chl.TestID);
            _client.SendUpgradeMove(chl, chlNew,modelStep, index, guid, nStartXmlInfo);
        }
        
        /// <summary>
        /// 转移通道数据结果响应
        /// </summary>
        /// <param name="e"></param>
        protected void OnRespMove(NetEvent e,bool bSuccess)
        {
            if (!_isRunningUpdate) return;
            if (_isUpdateFinished) return;
            UpdateDevInfo row = LookForRow(e.DevID, true);
            if (row == null) return;
            if (row.UpgradeStatus != UpdateZwjStatus.type.Move) return;

            // Msg3 is the index assigned in RunMoveTestData. A failed move adds the channel to
            // _listFailedMoveChl, but its index is still removed below.
            int index = (int) e.Msg3;
            if (!_dicMoveChl.ContainsKey(index)) return;
            if (!bSuccess) _listFailedMoveChl.Add(_dicMoveChl[index]);

            // Only a successful move result carrying start XML info rewrites the stored XML.
            // Adapter info is read using the first ListChlTestID tuple. The tuple list is then
            // replaced by one tuple for the new channel, with its id chosen by the reply's device
            // type, and the XML is updated using the table name found for the old channel.
            if (e.MsgType == NetEvent.type.RespUpdateDevMoveDataResult && bSuccess)
            {
                StepStartXmlInfo xmlInfo = e.Msg5 as StepStartXmlInfo;
                if (xmlInfo != null)
                {
                    var chl = _dicMoveChl[index];
                    string adapterInfoXmlStr = string.Empty;
                    if (xmlInfo.ListChlTestID.Count > 0)
                    {
                        var U1 = xmlInfo.ListChlTestID[0].Item1;
                        var U2 = xmlInfo.ListChlTestID[0].Item2;
                        var U3 = xmlInfo.ListChlTestID[0].Item3;
                        var U4 = xmlInfo.ListChlTestID[0].Item4;
                        adapterInfoXmlStr = MySql.GetAdapterInfoXmlStrFromSqlStepStartXml(
                            e.Client.SvrIP, e.DevType, (ushort)U1, (byte)U2, (int)U3, U4);
                    }

                    string strTableNameXml =
                        MySql.GetXmlInfoTableNameFromSql(e.Client.SvrIP, (byte) chl.DevType, chl.DevID, chl.UnitID,
                            chl.ChlID, 0);
                    var nNewChlID = DevType.IsPlus((DevType.type) e.DevType) ? chl.RealChlID + 1 : chl.ChlID;
                    var nNewTestID = MySql.GetCurrTestID(e.Client.SvrIP, e.DevType, (int) e.DevID, (int) e.UnitID, nNewChlID);
                    xmlInfo.ListChlTestID = new List<Tuple<uint, uint, int, uint>>();
                    xmlInfo.ListChlTestID.Add(
                        new Tuple<uint, uint, int, uint>(ValueValidate.MakeDevUid(e.DevType, (int)e.DevID), (uint)e.UnitID, nNewChlID,
                            nNewTestID));
                    string adapterMapXmlInfo = xmlInfo.AdapterMapXmlInfo;
                    MySql.UpdateXmlInfo(xmlInfo, adapterInfoXmlStr, adapterMapXmlInfo, e.Client.SvrIP, e.DevType, e.DevID, e.UnitID,
                        strTableNameXml, 0);
                }
            }

            // When the last index is removed, the timeout is aborted and the failed channels are
            // joined into the Finish text. Two failed channels A and B give "A,B," trimmed to
            // "A,B" after the resource prefix; with no failures the text stays empty.
            _dicMoveChl.Remove(index);
            if (_dicMoveChl.Count <= 0)
            {
                if (_threadTimeOut != null && _threadTimeOut.IsAlive)
                {
                    _threadTimeOut.Abort();
                }

                string strResult = string.Empty;
                foreach (var fail in _listFailedMoveChl)
                {
                    strResult = strResult + fail + ",";
                }
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    strResult = Common.Resource.Resource.moveFailedChl + strResult.TrimEnd(',');
                }

                SetStatus(row, UpdateZwjStatus.type.Finish, strResult);
            }
        }
    }
}
