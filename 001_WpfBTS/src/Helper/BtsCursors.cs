/*
 * Gives the drag cursors as standard WPF cursors: a hand for dropping a main channel, a cross for
 * an aux channel, and the same no-entry cursor for both when a drop is refused.
 */
using System.Windows.Input;

namespace WpfBTS.Helper
{
    /// <summary>
    /// 通道映射拖动时的光标: 主通道/辅助通道, 可放下/不可放下
    /// </summary>
    public static class BtsCursors
    {
        public static Cursor MapMainAllowCur { get { return Cursors.Hand; } }
        public static Cursor MapMainNotAllowCur { get { return Cursors.No; } }
        public static Cursor MapAuxAllowCur { get { return Cursors.Cross; } }
        public static Cursor MapAuxNotAllowCur { get { return Cursors.No; } }
    }
}
