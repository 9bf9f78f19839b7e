/*
 * Holds all per-device state of a middle-machine upgrade as one row of the upgrade list. This
 * covers identity and type, selection and status, old and new versions, the backup-file transfer
 * position with its CRC and streams, and the channel-move data. The upgrade steps fill and read
 * the object in turn, so its members carry state between those steps rather than computing
 * anything.
 */
using System.Collections.Generic;
using System.IO;
using Common;
using Network;
using UPGRADE_ZWJ;

namespace Upgrade
{
    /// <summary>
    /// 一台中位机的升级信息(升级列表的一行)
    /// </summary>
    public class UpdateDevInfo
    {
        /// <summary>
        /// 升级方式: 旧版本到新版本
        /// </summary>
        public enum UpdateType
        {
            /// <summary>
            /// Names read as old series to new series; undefined is first, so it is the default
            /// value of UpdateTypee.
            /// </summary>
            undefined,
            ZWJ_4S_1X_To_1X,
            ZWJ_4S_1X_To_2X,
            ZWJ_4S_2X_To_2X,
            ZWJ_4S_2X_To_4X,
            ZWJ_4S_2X_To_5X,
            ZWJ_4S_2X_To_8X,
            ZWJ_4S_4X_To_4X,
            ZWJ_4S_4X_To_5X,
            ZWJ_4S_5X_To_5X,
            ZWJ_4S_8X_To_8X,
            ZWJ_4S_N_To_N,
        }

        /// <summary>
        /// 中位机备份文件的类型, 按取文件的顺序排列(平滑升级依次加一)
        /// </summary>
        public enum ZwjFileType
        {
            /// <summary>
            /// DevInfo comes first, so it is also the default value of CurrZwjFileType for a new
            /// row.
            /// </summary>
            DevInfo,
            MapInfo,
            TestIDInfo,
            TestSingleChlInfo,
        }

        /// <summary>
        /// Old and new type start equal, so the device keeps its type until NewDevType is changed.
        /// </summary>
        public UpdateDevInfo(Device dev)
        {
            OldDev = dev;
            OldDevType = dev.DevType;
            NewDevType = dev.DevType;
            DevId = dev.DevID;
        }

        public Device OldDev { get; set; }
        public DevType.type OldDevType { get; set; }
        public DevType.type NewDevType { get; set; }
        public ushort DevId { get; set; }
        public string DevIP { get; set; } = string.Empty;
        public bool IsChecked { get; set; }
        /// <summary>
        /// 不能升级的行不可勾选
        /// </summary>
        public bool ReadOnly { get; set; }
        /// <summary>
        /// Starts as Undefine until an upgrade step sets a stage.
        /// </summary>
        public UpdateZwjStatus.type UpgradeStatus { get; set; } = UpdateZwjStatus.type.Undefine;
        public UpdateType UpdateTypee { get; set; }
        public int Progress { get; set; }
        public string ToolTip { get; set; } = string.Empty;
        public ZWjVersion OldZwjVer { get; set; }
        public string OldVerStr { get; set; } = string.Empty;
        public string NewVerStr { get; set; } = string.Empty;
        /// <summary>
        /// 要升级到的版本(本地文件或版本服务器)
        /// </summary>
        public VersionInfoModel NewVerInfo { get; set; }
        public uint ZwjBinVer { get; set; }
        public string Zwj4SBinVer { get; set; } = string.Empty;
        public string GUID { get; set; } = string.Empty;
        public string GuidTip { get; set; } = string.Empty;
        public string ZwjSn { get; set; } = string.Empty;
        public uint OldTestID { get; set; }
        public uint NewTestID { get; set; }
        public byte[] GuidMove { get; set; }

        /// <summary>
        /// 平滑升级用的连接
        /// </summary>
        public UpgradeZwjClient ClientUpgrade { get; set; }
        public int RepeatedCount { get; set; }

        #region 备份文件
        public string ZwjFileDir { get; set; } = string.Empty;
        public ZwjFileType CurrZwjFileType { get; set; }
        public int CurrXwjIndex { get; set; }
        public uint GottonFileCount { get; set; }
        /// <summary>
        /// With a private setter, callers can fill and clear this list but not replace it; Crc32
        /// and the move-channel lists work the same way.
        /// </summary>
        public List<PacketGetBackupFileNameResp.FileInfo> ListZwjFileName { get; private set; } = new List<PacketGetBackupFileNameResp.FileInfo>();
        public int CurrZwjFileIndex { get; set; }
        /// <summary>
        /// One Crc32 object is created per device row and lives as long as the row.
        /// </summary>
        public Crc32 Crc32 { get; private set; } = new Crc32();
        /// <summary>
        /// The stream, writer and reader are assigned from outside; this class neither opens nor
        /// disposes them.
        /// </summary>
        public FileStream FStream { get; set; }
        public MyBinaryWriter FileWriter { get; set; }
        public MyBinaryReader FileReader { get; set; }
        #endregion

        #region 数据迁移
        public List<PacketSetChlMove.MoveChlInfo> ListMoveChl { get; private set; } = new List<PacketSetChlMove.MoveChlInfo>();
        public int CurrMoveChlPackIndex { get; set; }
        public List<Channel> ListAllMoveChl { get; private set; } = new List<Channel>();
        #endregion

        /// <summary>
        /// 设备号列显示的文字
        /// </summary>
        public override string ToString()
        {
            // Grids that show the object directly display the device number.
            return DevId.ToString();
        }

        /// <summary>
        /// 提示中列出的设备: 类型-设备号
        /// </summary>
        public string Info()
        {
            // Uses OldDevType, so device 3 gives "<OldDevType>-3" even after NewDevType has
            // changed.
            return string.Format("{0}-{1}", OldDevType, DevId);
        }
    }
}
