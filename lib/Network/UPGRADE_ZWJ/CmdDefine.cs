/*
 * Defines the command codes and byte enums of the smooth-upgrade link. Every UPGRADE_ZWJ packet
 * passes one of these codes to its Packet base constructor, and the request and the reply for one
 * operation share the same code.
 */
namespace UPGRADE_ZWJ
{
    /// <summary>
    /// 平滑升级连接的命令字与取值
    /// </summary>
    public class CmdDefine
    {
        /// <summary>
        /// Codes run from 0x01 to 0x0D without gaps, so a new command needs a code that is not yet
        /// used here.
        /// </summary>
        public const ushort SET_DEV_INFO = 0x01;
        public const ushort GET_ZWJ_SN = 0x02;
        public const ushort GET_ZWJ_FILE_INFO = 0x03;
        public const ushort GET_ZWJ_FILE = 0x04;
        public const ushort SET_UPGRADE_FILE = 0x05;
        public const ushort GET_SVR_FILE = 0x06;
        public const ushort SET_ZWJ_FILE = 0x07;
        public const ushort SYNC_TESTID = 0x08;
        public const ushort GET_SVR_FILE_VERSION = 0x09;
        public const ushort SET_CUR_SVR_FILE_VERSION = 0x0A;
        public const ushort GET_SVR_FILE_INFO = 0x0B;
        public const ushort SET_RMK_INFO = 0x0C;
        public const ushort SET_CHL_MOVE = 0x0D;

        /// <summary>
        /// 取文件时的数据类型
        /// </summary>
        public enum DATA_TYPE : byte
        {
            Exe = 0,
            BACKUP_DATA = 1,
            DATA_TYPE_FILE_CONTENT = 2,
            DATA_TYPE_FINISH = 3,
        }

        /// <summary>
        /// 写回文件时的结束标志
        /// </summary>
        public enum END_FLAG : byte
        {
            /// <summary>
            /// The end flag is carried both by the request that writes a file back and by its
            /// reply; FLAG_FALSE is the last value, 3.
            /// </summary>
            NOT_END = 0,
            END = 1,
            ALL_END = 2,
            FLAG_FALSE = 3,
        }
    }
}
