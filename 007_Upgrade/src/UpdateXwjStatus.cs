/*
 * Holds one lower machine's row in the lower-machine upgrade list: identity, channel types, GUID,
 * old and new versions, progress, and the current stage from the ordered type enum. ToString gives
 * the stage name for display, and Info gives a short identifier for messages.
 */
using System.Collections.Generic;
using Common;

namespace Upgrade
{
    /// <summary>
    /// 一个下位机的升级信息(下位机升级列表的一行)
    /// </summary>
    public class UpdateXwjStatus
    {
        /// <summary>
        /// 按升级流程的先后排列: LoadGuid到UpdateSuccess之前为升级中, Update之后已发完升级包
        /// </summary>
        public enum type
        {
            /// <summary>
            /// Undefine comes first, so it is the value UpdateStatus has in a new row.
            /// </summary>
            Undefine,
            ChlRunning,
            SelectedButWating,
            Wait,
            FileLoading,
            LoadGuid,
            SendFile,
            Update,
            RestartZwj,
            UpdateSuccess,
            Finish,
            Failed,
        }

        public int Index { get; set; }
        public bool IsCheck { get; set; }
        public DevType.type DevType { get; set; }
        public ushort DevID { get; set; }
        public int XwjID { get; set; }
        public ChlType.type ChlType { get; set; }
        /// <summary>
        /// Plus设备一个下位机的各数据类型(类型值+100)
        /// </summary>
        public List<ChlType.type> ListChlTypePlus { get; private set; } = new List<ChlType.type>();
        /// <summary>
        /// Read-only text derived from ChlType, for display binding.
        /// </summary>
        public string ChlTypeStr { get { return ChlType.ToString(); } }
        /// <summary>
        /// 扩展查询(GetXwjVerEx)得到的下位机
        /// </summary>
        public bool IsXwjEx { get; set; }
        public string GUID { get; set; } = string.Empty;
        public string GuidToolTip { get; set; } = string.Empty;
        public string OldVer { get; set; } = string.Empty;
        public string NewVer { get; set; } = string.Empty;
        public int Progress { get; set; }
        public type UpdateStatus { get; set; }
        public string ToolTip { get; set; } = string.Empty;

        /// <summary>
        /// 提示中列出的下位机: 类型-设备号-下位机号
        /// </summary>
        public string Info()
        {
            // Example: device 5, lower machine 2 gives "<DevType>-5-2".
            return string.Format("{0}-{1}-{2}", DevType, DevID, XwjID);
        }

        public override string ToString()
        {
            // Returns the stage name, such as "SendFile", wherever the object is shown directly.
            return UpdateStatus.ToString();
        }
    }
}
