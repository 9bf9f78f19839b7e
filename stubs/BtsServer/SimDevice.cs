// Stands in for a middle machine as the BTS server sees it: what the stand-in server keeps per
// device (versions, IP, pushed images, maps, backup files), changed by the requests it answers.
using System.Collections.Generic;
using System.Linq;
using Common;
using Network;

namespace BtsServer
{
    public class SimDevice
    {
        /// <summary>
        /// 中位机上的一个备份文件
        /// </summary>
        public class SimFile
        {
            public byte FileType;
            public byte UnitID;
            public string Name;
            public byte[] Data;
        }

        public Device Dev = new Device();
        public uint IP;
        /// <summary>
        /// 下位机的初始版本(数据文件中给出)
        /// </summary>
        public string XwjVer;
        /// <summary>
        /// 最后一次推送的中位机升级包
        /// </summary>
        public byte[] ZwjImage;
        /// <summary>
        /// 最后一次推送的下位机升级包及其下位机号
        /// </summary>
        public byte[] XwjImage;
        public byte[] XwjImageTargets;
        /// <summary>
        /// 各通道总线上能搜到的BMS的ID(数据文件的bms行)
        /// </summary>
        public List<uint> BmsIDs = new List<uint>();
        public string TftpPath;
        public FtpUpgradeType.UpgradeType TftpType;
        public List<PacketSetChlMapDb.ChlMap> ChlMap = new List<PacketSetChlMapDb.ChlMap>();
        public BTSPLUS.TPacketSetAuxMap AuxMap;
        public string Remark = string.Empty;
        /// <summary>
        /// 外部设备转换器的配置
        /// </summary>
        public string PlcConfigJson;
        public string PlcConfigGuid;
        public List<SimFile> Files = new List<SimFile>();
        /// <summary>
        /// 服务器为该设备保存的备份, 按中位机版本, 每个版本一组文件
        /// </summary>
        public SortedDictionary<string, SortedDictionary<string, byte[]>> SvrVersions = new SortedDictionary<string, SortedDictionary<string, byte[]>>();
        public string CurSvrVersion = string.Empty;
        public List<UPGRADE_ZWJ.PacketSetChlMove.MoveChlInfo> MovedChls = new List<UPGRADE_ZWJ.PacketSetChlMove.MoveChlInfo>();
        /// <summary>
        /// 正在接收的升级包
        /// </summary>
        public List<byte> Receiving;

        /// <summary>
        /// 收到的校准命令, 按顺序
        /// </summary>
        public List<PacketCali> CaliCmds = new List<PacketCali>();

        /// <summary>
        /// 校准命令: 记下命令; 读采样时回应该通道最后一次设置的码值
        /// </summary>
        public PacketCaliResp Cali(PacketCali pkt)
        {
            PacketCaliResp resp = new PacketCaliResp();
            if (pkt.Cmd == (ushort)PacketCali.type.GET_CHL_SAMPLE)
            {
                PacketCali last = CaliCmds.LastOrDefault(c => c.ChlID == pkt.ChlID && c.Cmd <= (ushort)PacketCali.type.SET_DV);
                resp.Value = last == null ? 0 : last.Value;
            }
            else
            {
                CaliCmds.Add(pkt);
            }
            return resp;
        }
    }
}
