/*
 * Represents one channel as the client sees it: its place (server, device type and number, unit,
 * channel), its links to parallel and auxiliary channels, and the state and real-time values the
 * server sends. Derived members build the device uid, the display numbers, the channel text used
 * in lists, and a ChlBase copy of the address. The rest of this partial class adds work type and
 * range data.
 */
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    /// <summary>
    /// 设备下的一个通道, 由Network.Client按服务器的通道列表维护
    /// </summary>
    public partial class Channel
    {
        /// <summary>
        /// Together with DevType, DevID, UnitID and ChlID it tells channels of different servers
        /// apart; ToString can show it.
        /// </summary>
        public string SvrIP { get; set; }
        public DevType.type DevType { get; set; }
        /// <summary>
        /// Changing DevType or DevID changes DevUid, which is computed from both.
        /// </summary>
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
        /// <summary>
        /// The test number as the client knows it; RtTestID holds the number found in real-time
        /// data.
        /// </summary>
        public uint TestID { get; set; }
        public string Remark { get; set; }
        public string Barcode { get; set; }
        /// <summary>
        /// 以本通道为首的并联通道
        /// </summary>
        public List<Channel> ParallChls { get; set; } = new List<Channel>();
        /// <summary>
        /// 通道在列表中的序号(从0开始)
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// 并联后可用的电流量程(mA)
        /// </summary>
        public List<float> ListParalRange { get; set; } = new List<float>();

        /// <summary>
        /// 锁定通道的用户与原因
        /// </summary>
        public class ChlLockInfo
        {
            public string UserName { get; set; } = string.Empty;
            public string LockReason { get; set; } = string.Empty;
        }

        #region 服务器发来的通道状态与实时数据
        public bool IsXwjOnline { get; set; }
        public bool IsAuxOnline { get; set; }
        public bool Locked { get; set; }
        /// <summary>
        /// Starts as an empty ChlLockInfo, so UserName and LockReason can be read without a null
        /// check unless the object is replaced with null.
        /// </summary>
        public ChlLockInfo LockInfo { get; set; } = new ChlLockInfo();
        public uint Cycle { get; set; }
        public uint StepID { get; set; }
        public StepType.type StepType { get; set; }
        /// <summary>
        /// 当前工步的电流量程(mA), 0 为未设
        /// </summary>
        public float CurrStepRange { get; set; }
        /// <summary>
        /// 电压量程(V); 辅助通道另有温度量程(℃)
        /// </summary>
        public uint VoltRange { get; set; }
        public float TempRange { get; set; }
        /// <summary>
        /// 电压(V)与温度(℃); 电流、容量、能量、功率为按量程缩放的原始值, 见 Unit.GetCurrScale
        /// </summary>
        public double Volt { get; set; }
        public double Curr { get; set; }
        public double Cap { get; set; }
        public double CCap { get; set; }
        public double DCap { get; set; }
        public double Eng { get; set; }
        public double CEng { get; set; }
        public double DEng { get; set; }
        public double Pow { get; set; }
        public double Temp { get; set; }
        /// <summary>
        /// 工步时间与总时间(s)
        /// </summary>
        public double TestTime { get; set; }
        public ulong TotalTime { get; set; }
        /// <summary>
        /// 自动线状态文字, 通道运行后清空
        /// </summary>
        public string AutoLineStatus { get; set; }
        /// <summary>
        /// 声光提示状态, 0 为无
        /// </summary>
        public int VoiceLightState { get; set; }
        /// <summary>
        /// 预约暂停的结束时间(1970年起的秒数), 0 为没有预约
        /// </summary>
        public uint ReservePauseTime { get; set; }
        /// <summary>
        /// 预约暂停超时的秒数
        /// </summary>
        public int ReservePauseTimeOut { get; set; }
        /// <summary>
        /// 辅助通道: 在所映射主通道上的序号(从1起)与类型
        /// </summary>
        public uint AuxID { get; set; }
        public ChlType.type ChlType { get; set; }
        /// <summary>
        /// 9系列: 实时值, 与 ChlRtParam9 的参数一一对应
        /// </summary>
        public List<double> ListRtValue9 { get; set; } = new List<double>();
        #endregion

        #region 客户端保存的通道信息

        /// <summary>
        /// 显示给用户的单元号
        /// </summary>
        public int UnitIDDisplay
        {
            // Returns the raw UnitID, so the display number and the internal number are the same.
            get { return UnitID; }
        }

        /// <summary>
        /// 显示给用户的通道号
        /// </summary>
        public int ChlIDDisplay
        {
            get { return ChlID; }
        }

        /// <summary>
        /// 数据库中的设备唯一号(设备类型与设备号)
        /// </summary>
        public uint DevUid
        {
            // Computed from DevType and DevID on every read; nothing is stored separately.
            get { return ValueValidate.MakeDevUid((byte)DevType, DevID); }
            set
            {
                // Setting the uid splits it back into DevType and DevID, so both change together.
                DevType = (DevType.type)ValueValidate.GetDevTypeFromDevUid(value);
                DevID = ValueValidate.GetDevIDFromDevUid(value);
            }
        }

        /// <summary>
        /// 通道的文字: [服务器 ][设备类型:]设备号-单元号-通道号[ 测试号]
        /// </summary>
        public string ToString(bool bDevType, bool bSvrIP, bool bTestID)
        {
            // DevID 12, UnitID 1 and ChlID 3 with all flags set give "<SvrIP> <DevType>:12-1-3
            // <TestID>".
            string str = string.Format("{0}-{1}-{2}", DevID, UnitID, ChlID);
            if (bDevType)
            {
                str = DevType + ":" + str;
            }
            if (bSvrIP)
            {
                // The server prefix is added after the type prefix, so the server address always
                // comes first.
                str = SvrIP + " " + str;
            }
            if (bTestID)
            {
                str += " " + TestID;
            }
            return str;
        }

        public string ToString(bool bSvrIP)
        {
            return ToString(false, bSvrIP, false);
        }

        public override string ToString()
        {
            // The default text is just DevID-UnitID-ChlID, e.g. "12-1-3".
            return ToString(false, false, false);
        }

        /// <summary>
        /// 通道地址的副本(通知中保存)
        /// </summary>
        public ChlBase CloneChlBase()
        {
            // A new object, so later changes to this channel do not alter the saved address.
            return new ChlBase { ChlType = ChlType, RealChlID = RealChlID, DevType = DevType, DevID = DevID, UnitID = UnitID, ChlID = ChlID };
        }

        /// <summary>
        /// 保护码(0为无保护)与保护时的值(plus设备)
        /// </summary>
        public uint PrtCode { get; set; }
        /// <summary>
        /// Has no initializer and stays null until it is set.
        /// </summary>
        public float[] PrtValue { get; set; }
        /// <summary>
        /// 保护时的充电、放电电能(设备原始值)
        /// </summary>
        public ulong nCEng { get; set; }
        public ulong nDEng { get; set; }
        /// <summary>
        /// 设备实时数据中的测试号
        /// </summary>
        public uint RtTestID { get; set; }
        /// <summary>
        /// 启动时输入的备注和BDMS条码
        /// </summary>
        public string StartRemark { get; set; }
        public string BdmsBarcode { get; set; }
        /// <summary>
        /// 并联的主通道(本通道为从通道时)
        /// </summary>
        public Channel ParallMainChl { get; set; }

        /// <summary>
        /// 映射到本通道的辅助通道
        /// </summary>
        public List<Channel> ListAuxChl { get; set; } = new List<Channel>();
        /// <summary>
        /// 9系列: 当前测试的实时参数, 由数据库的工步信息读得
        /// </summary>
        public ChlRtCustom ChlRtParam9 { get; set; }
        /// <summary>
        /// 需要重新读 ChlRtParam9; 测试号变了时 bTestIDChange 也置位
        /// </summary>
        public bool bRequery { get; set; } = true;
        public bool bTestIDChange { get; set; }
        #endregion


        /// <summary>
        /// 本通道显示的辅助数据名称: 每个映射来的辅助通道一项
        /// </summary>
        public List<string> GetAuxDataList(SystemSet.StartMode mode, bool bShowDbcComment)
        {
            // One entry per mapped aux channel: the resource text followed by that channel's
            // ChlID. An empty ListAuxChl gives an empty list.
            return ListAuxChl.Select(aux => Resource.Resource.auxChannel + aux.ChlID).ToList();
        }
    }
}
