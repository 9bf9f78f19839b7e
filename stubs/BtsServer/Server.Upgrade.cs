// Stands in for the BTS server: the requests of a middle-machine smooth upgrade (temperature box
// maps, moving a test to the upgraded device); it keeps what they set per device.
using System.Collections.Generic;
using System.Linq;
using Common;
using Network;

namespace BtsServer
{
    public partial class Server
    {
        /// <summary>
        /// 每台设备的温箱映射
        /// </summary>
        public Dictionary<SimDevice, List<TempBoxMapItem>> TempMaps { get; private set; } = new Dictionary<SimDevice, List<TempBoxMapItem>>();
        /// <summary>
        /// 转移到每台设备的测试: 单元号, 通道号, 条码, 工步文件
        /// </summary>
        public Dictionary<SimDevice, List<object[]>> MovedTests { get; private set; } = new Dictionary<SimDevice, List<object[]>>();

        private bool AnswerUpgradeRequest(Connection conn, string name, int seq, object[] v, byte devType, ushort devID, SimDevice dev)
        {
            uint result = dev == null ? 1u : 0u;
            switch (name)
            {
                case "TempMap":
                    {
                        List<TempBoxMapItem> listMap = (List<TempBoxMapItem>)v[2];
                        TempBoxMap.Action action = (TempBoxMap.Action)v[3];
                        OtherDev.type otherDevType = (OtherDev.type)v[4];
                        TempBoxMapItem first = listMap.FirstOrDefault() ?? new TempBoxMapItem();
                        if (dev != null)
                        {
                            if (!TempMaps.ContainsKey(dev))
                            {
                                TempMaps[dev] = new List<TempBoxMapItem>();
                            }
                            if (action == TempBoxMap.Action.Add)
                            {
                                TempMaps[dev].AddRange(listMap);
                            }
                            else
                            {
                                TempMaps[dev].RemoveAll(m => listMap.Any(d => d.Key == m.Key && d.UnitID == m.UnitID && d.ChlID == m.ChlID));
                            }
                        }
                        object resp;
                        if (DevType.IsPlus(devType))
                        {
                            resp = new Proto.TRespThermostat
                            {
                                DevType = (uint)otherDevType,
                                Operation = (uint)action,
                                Thermostat = new Proto.TThermostat { ThermostatID = (uint)first.ThermostatID, FloorID = (uint)first.FloorID },
                            };
                        }
                        else
                        {
                            resp = new BTSCS.ProtocSetTempMapResp { OtherDevType = (uint)otherDevType, Type = (uint)action, ThermostatID = (uint)first.ThermostatID, FloorID = (uint)first.FloorID };
                        }
                        SendEvent(conn, seq, NetEvent.type.RespConfigEx, devType, devID, result, 0, result, resp);
                        return true;
                    }
                case "UpgradeMove":
                    if (dev != null)
                    {
                        if (!MovedTests.ContainsKey(dev))
                        {
                            MovedTests[dev] = new List<object[]>();
                        }
                        MovedTests[dev].Add(new object[] { v[4], v[5], v[6], v[7] });
                    }
                    SendEvent(conn, seq, dev != null ? NetEvent.type.RespMoveEx : NetEvent.type.RespMoveDir, devType, devID, result, 0, result, null, (int)v[8], (byte)v[4]);
                    return true;
            }
            return false;
        }
    }
}
