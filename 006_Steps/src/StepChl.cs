/*
 * Pairs a channel with its zero-based position in a list. ToString numbers it from 1 when
 * ShowIndex is set, so index 0 shows as "1. " followed by the channel text. ToolTip returns the
 * channel's longer text.
 */
using Common;

namespace Steps
{
    /// <summary>
    /// 条码表中的一个通道：显示为通道名(ShowIndex 时带序号)，提示为通道的完整名称
    /// </summary>
    public class StepChl
    {
        public Channel Chl { get; private set; }
        public int Index { get; private set; }
        public bool ShowIndex { get; set; }

        public StepChl(Channel chl, int index)
        {
            Chl = chl;
            Index = index;
        }

        public string ToolTip()
        {
            return Chl.ToString(true, true, false);
        }

        public override string ToString()
        {
            return ShowIndex ? string.Format("{0}. {1}", Index + 1, Chl) : Chl.ToString();
        }
    }
}
