// The BTS server stand-in's answers to the channel-info window (008 WinChannelInfoViewModel): the
// middle machine's fingerprint, the fingerprints of the boards a channel uses and the versions its
// test uses, taken from the data file's devices and boards (serial number = GUID).
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Nda;
using Network;

namespace BtsServer
{
    public partial class Server
    {
        /// <summary>
        /// v: 设备类型, 设备号, 单元号, 通道号, 测试号. 回应的 Msg2 为请求方(owner), GetVersionInfo 的 Msg3 为通道号
        /// </summary>
        private void AnswerChlInfo(Connection conn, string name, int seq, object[] v, byte devType, ushort devID, SimDevice dev)
        {
            byte unitID = (byte)v[2];
            int chlID = (int)v[3];
            Channel chl = Channels.FirstOrDefault(c => !c.IsAux && (byte)c.DevType == devType && c.DevID == devID && c.UnitID == unitID && c.ChlID == chlID);
            uint result = dev == null || chl == null ? 1u : 0u;
            // 通道辅助通道所在的板(板号从0起)
            List<int> auxBoards = chl == null ? new List<int>() : Channels.Where(c => c.IsAux && c.DevType == chl.DevType && c.DevID == devID && c.AuxMapChlID == chlID)
                .Select(c => c.XwjID).Distinct().ToList();
            Device.XwjInfo xwj;
            switch (name)
            {
                case "GetZwjSnEx":
                    {
                        NdaDefine.NdaZwjSn zwj = new NdaDefine.NdaZwjSn();
                        if (dev != null)
                        {
                            zwj.btGuid = dev.Dev.ZwjGuid.Str16ToBuf().ToArray();
                            zwj.btSN = dev.Dev.ZwjGuid.StrToByte();
                        }
                        SendEvent(conn, seq, NetEvent.type.GetZwjSn, devType, devID, result, 2, zwj, null, result, unitID);
                    }
                    break;
                case "GetXwjSn":
                    {
                        // 主通道的板与辅助通道的板, 下位机号从1起
                        List<NdaDefine.NdaXwjSn> list = new List<NdaDefine.NdaXwjSn>();
                        foreach (int board in auxBoards.Prepend(chl == null ? -1 : chl.XwjID).Distinct())
                        {
                            if (dev != null && dev.Dev.DicXwjInfo.TryGetValue(board + 1, out xwj))
                            {
                                list.Add(new NdaDefine.NdaXwjSn { btXwjID = (byte)(board + 1), btGuid = xwj.Guid.Str16ToBuf().ToArray(), btSN = xwj.Guid.StrToByte() });
                            }
                        }
                        SendEvent(conn, seq, NetEvent.type.GetXwjSn, devType, devID, result, 2, list, null, null, unitID);
                    }
                    break;
                case "GetVersionInfo":
                    {
                        // 服务器版本按客户端显示的名称; 辅板的板号从0起
                        NdaDefine.NdaVersionInfo info = new NdaDefine.NdaVersionInfo { btServerVer = ("BTSServer(R3)-" + SvrVerStr).StrToByte() };
                        if (dev != null && chl != null)
                        {
                            info.btZwjVer = dev.Dev.ZwjVer.StrToByte();
                            if (dev.Dev.DicXwjInfo.TryGetValue(chl.XwjID + 1, out xwj))
                            {
                                info.btMainXwjVer = xwj.Ver.StrToByte();
                            }
                            foreach (int board in auxBoards.Where(b => dev.Dev.DicXwjInfo.ContainsKey(b + 1)))
                            {
                                info.auxXwjVer.Add(new NdaDefine.NdaAuxXwjVer { btXwjID = (byte)board, btXwjVer = dev.Dev.DicXwjInfo[board + 1].Ver.StrToByte() });
                            }
                        }
                        SendEvent(conn, seq, NetEvent.type.GetVersionInfo, devType, devID, result, 2, info, null, chlID, unitID);
                    }
                    break;
            }
        }
    }
}
