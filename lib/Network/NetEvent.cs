/*
 * Carries one connection event to subscribers. The connection fills Client and SvrIP when raising
 * it. The other properties hold device keys, a result code and up to five untyped payloads whose
 * meaning depends on MsgType.
 */
using Common;

namespace Network
{
    /// <summary>
    /// 服务器连接上的一个事件: 上下线、状态变化或某个请求的回应
    /// </summary>
    public class NetEvent
    {
        /// <summary>
        /// 事件类型. 几处代码对同一件事用了不同的名字, 这些名字取同一个值
        /// </summary>
        public enum type
        {
            /// <summary>
            /// 与服务器连接成功
            /// </summary>
            DEV_SERVER_ONLINE,
            /// <summary>
            /// An alias with an explicit value takes its target's value, and the next plain member
            /// continues from there. So DEV_SERVER_ONLINE and OnLine are 0; DEV_SERVER_OFFLINE,
            /// OffLine and StatusChange are 1; and DEV_SERVER_STATUS is 2.
            /// </summary>
            OnLine = DEV_SERVER_ONLINE,
            /// <summary>
            /// 与服务器连接断开
            /// </summary>
            DEV_SERVER_OFFLINE,
            OffLine = DEV_SERVER_OFFLINE,
            /// <summary>
            /// StatusChange therefore compares equal to OffLine, so a test for one also matches the
            /// other.
            /// </summary>
            StatusChange = DEV_SERVER_OFFLINE,
            /// <summary>
            /// 服务器状态(版本、功能)已更新
            /// </summary>
            DEV_SERVER_STATUS,
            ServerStatus = DEV_SERVER_STATUS,
            /// <summary>
            /// 服务器的设备与通道列表已更新
            /// </summary>
            DEV_DEVLIST,
            /// <summary>
            /// 设备上线/下线: Msg1 是否在线(bool), Msg2 设备当前类型(byte)
            /// </summary>
            DEV_DEV_UPDATED,
            DevStatus = DEV_DEV_UPDATED,
            UpdateDev = DEV_DEV_UPDATED,
            /// <summary>
            /// 升级连接(UpgradeZwjClient)上线、掉线、收到回应(Msg1 为回应包)
            /// </summary>
            OnLineOk,
            OnLineOff,
            OnResponse,
            /// <summary>
            /// From here on each member is one more than the previous, so inserting or removing a
            /// member shifts all later values. NetCodec sends enum values as numbers with the type
            /// name, so both ends must agree on this order.
            /// </summary>
            BTS9_DEV_CHL_LIST,
            BTS9_DEV_UPDATED,
            BTS9_RESP_CHL_UPLOADDF,
            BTS9_RESP_CLEAR_ALARM,
            BTS9_RESP_CONTINUE,
            BTS9_RESP_JUMP,
            BTS9_RESP_MOVE,
            BTS9_RESP_RESET_BARCODE,
            BTS9_RESP_RESET_STEP,
            BTS9_RESP_SET_STEP,
            BTS9_RESP_START,
            BTS9_RESP_STOP,
            CHANGE_CHL,
            CHANGE_CHL_FAILED,
            COM_CLIENT_HEART_BEAT_RESP,
            CTRL_PRESSURE,
            CTRL_TEMP_BOX,
            CTRL_WATER,
            ClientOnline,
            DEL_CHL_MAP_IN_DB,
            DEV_ADD_LOG_DISK_ALARMLEVEL,
            DEV_CHLINFO,
            DEV_CHLMAP,
            DEV_DEL_OFFLINE_DEV,
            DEV_GET_SERVER_VERSION,
            DEV_PAN_EXCEPTION,
            DEV_PRL_ADD,
            DEV_PRL_UPDATE,
            DEV_PRL_UPDATE_FAILED,
            DEV_PRT_CHANGED,
            DEV_QURE_DEVINFO,
            DEV_QURE_DEV_VERSION,
            DEV_QURE_RESERVE_STOP,
            DEV_QURE_RESERVE_STOP_PLUS,
            DEV_REFRESH_ZWJ_STATUS,
            DEV_RESERVE_STOP_FAILED,
            DEV_RT_DATA,
            DEV_TEMP_BOX_MAP,
            DEV_TEMP_BOX_MAP_FAILED,
            DEV_TEST_RUNING_CMD_ARG_ERR,
            DevInfoPlus,
            GetChlView,
            /// <summary>
            /// DEV_CHLVIEW shares GetChlView's value, and GetVersionInfo follows at GetChlView plus
            /// one.
            /// </summary>
            DEV_CHLVIEW = GetChlView,
            GetVersionInfo,
            GetXwjSn,
            DEV_QURE_XWJLIST_SN = GetXwjSn,
            GetXwjVer,
            GetXwjVerEx,
            GetZwjSn,
            DEV_QURE_ZWJ_SN = GetZwjSn,
            HIS_CONTINUE,
            HIS_CONTINUE_FAILED,
            HIS_CONTINUE_TIMEOUT,
            MODIFY_DEVICE_ID,
            POPUP_CHLVIEW_FAILED,
            Progress,
            RESET_STEP_RESULT,
            RespBackupEx,
            RespChgZlk,
            RespChgZlkPlus,
            RespConfigEx,
            RespGetLastRecDfTime,
            RespGetZwjIP,
            RespGetZwjSn,
            RespGetZwjVer,
            RespMoveDir,
            RespMoveEx,
            RespMoveTemp,
            /// <summary>
            /// 搜索BMS的ID的回应: Msg1为发请求的一方, Msg2为找到的ID(List<uint>)
            /// </summary>
            RespSearchBmsID,
            RespSendZlk,
            RespSendZlkPlus,
            RespSetTftp,
            RespUpdateDevMoveDataResult,
            RespUpdateZwj,
            SET_CHANNEL_INFO,
            SET_CHL_MAP_IN_DB,
            SET_TEST_REMARK,
            START_BACKUP_STEP_START,
            STEP_SEND_AUX_MAP,
            STEP_SEND_BARCODE,
            STEP_SEND_MAP,
            STEP_SEND_START,
            STEP_SEND_STEP,
            STEP_START_CONFIRM,
            STEP_START_SPECIAL_CONTINUE,
            STEP_START_START,
            STEP_START_START_CUSTOM,
            SendUpDateXwj,
            SetChlOrigin,
            SetChlParal,
            TESTSTART_SEND_HEIGHTGUAGE_MAP,
            TESTSTART_SEND_PRESSURE_MAP,
            TESTSTART_SEND_WATER_MAP,
            TimeOutUpdateZwj,
            UpdateXwjProgress,
            UpdateXwjTimeOut,
            VerPlus,
        }

        /// <summary>
        /// Because aliases share values, a switch on MsgType can list only one name per value.
        /// </summary>
        public type MsgType { get; set; }
        /// <summary>
        /// 产生事件的连接
        /// </summary>
        public OnLine Client { get; set; }
        public string SvrIP { get; set; }
        public byte DevType { get; set; }
        /// <summary>
        /// Read-only view of the DevType byte as DevType.type; it has no setter of its own.
        /// </summary>
        public DevType.type DevTypee { get { return (DevType.type)DevType; } }
        public ushort DevID { get; set; }
        public byte UnitID { get; set; }
        /// <summary>
        /// 9系列通道的唯一号
        /// </summary>
        public uint Nuid { get; set; }
        /// <summary>
        /// 9系列: 回应所属中位机的设备类型
        /// </summary>
        public byte MidType { get; set; }
        /// <summary>
        /// Client9 fills it from the sixth Event9 value.
        /// </summary>
        public uint Result { get; set; }
        public object Msg1 { get; set; }
        public object Msg2 { get; set; }
        /// <summary>
        /// Client9 fills only Msg1 and Msg2 from Event9, leaving Msg3 to Msg5 null.
        /// </summary>
        public object Msg3 { get; set; }
        public object Msg4 { get; set; }
        public object Msg5 { get; set; }
    }
}
