/*
 * This part of Client sends two upgrade requests: one for a temperature box mapping and one for a
 * test move between channels. Both go out through SendFrame, so neither carries an owner.
 */
using System.Collections.Generic;
using Common;

namespace Network
{
    /// <summary>
    /// 中位机平滑升级用到的请求
    /// </summary>
    public partial class Client
    {
        /// <summary>
        /// 设置一组温箱映射, 回应RespConfigEx(Msg1结果, Msg2回应消息: Plus设备Proto.TRespThermostat, 其他BTSCS.ProtocSetTempMapResp)
        /// </summary>
        public void SendTempMap(byte devType, ushort devID, List<TempBoxMapItem> listMap, TempBoxMap.Action action, OtherDev.type otherDevType)
        {
            SendFrame("TempMap", devType, devID, listMap, action, otherDevType);
        }

        /// <summary>
        /// 把通道chlFrom的测试转移到升级后的通道chlTo: 带工步文件、条码与启动信息, 回应RespMoveEx(Msg3为index)
        /// </summary>
        public void SendUpgradeMove(Channel chlFrom, Channel chlTo, Step step, int index, byte[] guid, StepStartXmlInfo xmlInfo)
        {
            // The device type and ID come only from chlTo. chlFrom contributes just its unit and
            // channel numbers, and the barcode is chlTo's.
            SendFrame("UpgradeMove", (byte)chlTo.DevType, chlTo.DevID, chlFrom.UnitID, chlFrom.ChlID, chlTo.UnitID, chlTo.ChlID,
                chlTo.Barcode, new XmlStep().GetStepStr(step, string.Empty), index, guid, xmlInfo.AdapterMapXmlInfo);
        }
    }
}
