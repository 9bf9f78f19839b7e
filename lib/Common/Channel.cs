using System.Collections.Generic;
using System.Linq;

namespace Common
{
    /// <summary>
    /// 设备下的一个通道, 由Network.Client按服务器的通道列表维护
    /// </summary>
    public partial class Channel
    {
        public string SvrIP { get; set; }
        public DevType.type DevType { get; set; }
        public ushort DevID { get; set; }
        /// <summary>
        /// 通道所在的设备(中位机), 由Network.Client按设备列表设置
        /// </summary>
        public Device Zwj { get; set; }
        public byte UnitID { get; set; }
        public int ChlID { get; set; }
        /// <summary>
        /// 所在下位机的板号(从0起)
        /// </summary>
        public int XwjID { get; set; }
        /// <summary>
        /// 辅助通道所在下位机的板号(从0起)
        /// </summary>
        public int AuxXwjID { get; set; }
        /// <summary>
        /// 辅助通道
        /// </summary>
        public bool IsAux { get; set; }
        /// <summary>
        /// 辅助通道映射到的主通道号
        /// </summary>
        public int AuxMapChlID { get; set; }
        public bool IsOnline { get; set; }
        public bool IsRunning { get; set; }
        public uint TestID { get; set; }
        public string Remark { get; set; }
        public string Barcode { get; set; }
        /// <summary>
        /// 以本通道为首的并联通道
        /// </summary>
        public List<Channel> ParallChls { get; set; } = new List<Channel>();
        /// <summary>
        /// 显示给用户的单元号
        /// </summary>
        public int UnitIDDisplay
        {
            get { return UnitID; }
        }

        /// <summary>
        /// 数据库中的设备唯一号(设备类型与设备号)
        /// </summary>
        public uint DevUid
        {
            get { return ValueValidate.MakeDevUid((byte)DevType, DevID); }
            set
            {
                DevType = (DevType.type)ValueValidate.GetDevTypeFromDevUid(value);
                DevID = ValueValidate.GetDevIDFromDevUid(value);
            }
        }

        /// <summary>
        /// 通道的文字: [服务器 ][设备类型:]设备号-单元号-通道号[ 测试号]
        /// </summary>
        public string ToString(bool bDevType, bool bSvrIP, bool bTestID)
        {
            string str = string.Format("{0}-{1}-{2}", DevID, UnitID, ChlID);
            if (bDevType)
            {
                str = DevType + ":" + str;
            }
            if (bSvrIP)
            {
                str = SvrIP + " " + str;
            }
            if (bTestID)
            {
                str += " " + TestID;
            }
            return str;
        }

        public override string ToString()
        {
            return ToString(false, false, false);
        }

        /// <summary>
        /// 映射到本通道的辅助通道
        /// </summary>
        public List<Channel> ListAuxChl { get; set; } = new List<Channel>();

        /// <summary>
        /// 本通道显示的辅助数据名称: 每个映射来的辅助通道一项
        /// </summary>
        public List<string> GetAuxDataList(SystemSet.StartMode mode, bool bShowDbcComment)
        {
            return ListAuxChl.Select(aux => Resource.Resource.auxChannel + aux.ChlID).ToList();
        }
    }
}
