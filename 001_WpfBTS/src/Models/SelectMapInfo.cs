/*
 * Holds the state of one drag from the channel list onto the map: the flag, both cursors, the
 * dragged row and the press point. Clear puts every member back to its default, so the next drag
 * starts from nothing.
 */
using System.Windows;
using System.Windows.Input;

namespace WpfBTS.Models
{
    /// <summary>
    /// 从通道列表拖到映射图上的通道: 拖动中, 可放下/不可放下时的光标, 拖的通道, 按下的位置
    /// </summary>
    public class SelectMapInfo
    {
        public bool IsDragging { get; set; }
        public Cursor SelectCursor { get; set; }
        public Cursor NoCursor { get; set; }
        public ResetChlMapNodeModel CurrentChlNode { get; set; }
        public Point MouseDownPoint { get; set; }

        public void Clear()
        {
            IsDragging = false;
            SelectCursor = null;
            NoCursor = null;
            CurrentChlNode = null;
            MouseDownPoint = new Point();
        }
    }
}
