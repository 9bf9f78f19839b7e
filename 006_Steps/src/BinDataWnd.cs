using System;
using System.Windows.Forms;
using Common;

namespace Steps
{
    /// <summary>
    /// bin 数据窗口
    /// </summary>
    public partial class BinDataWnd : Form
    {
        public enum ShowMode
        {
            Normal,
            Redisplay,
            CtrlBinData,
            CtrlRedisplay,
            MiscConfig,
        }

        /// <summary>
        /// 页中的编辑窗口标题改变时调用
        /// </summary>
        public EventHandler<CommItemEvent> RefreshText;
    }
}
