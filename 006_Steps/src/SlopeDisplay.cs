/*
 * Holds a slope step's data for a step-table cell. ToString gives the short cell text with the
 * slope type. ToolTip builds a tab-separated table with one row per segment.
 */
using System;
using System.Collections.Generic;
using Common;

namespace Steps
{
    /// <summary>
    /// 斜率工步在工步表单元格中的显示：类型、段数与各段
    /// </summary>
    public class SlopeDisplay
    {
        public string _SlopeType = string.Empty;
        public string _slopeCount = "1";
        public string _valueUnit = "V";
        public List<SlopeDisplayItem> _listSlope = new List<SlopeDisplayItem>();

        public override string ToString() // 描述字串
        {
            return string.Format("{0}:{1}", Common.Resource.Resource.slopeType, _SlopeType);
        }

        public string ToolTip()
        {
            // The start and end headers carry _valueUnit in brackets, for example start(V) and
            // end(V), followed by the slope header and a newline.
            string msg = string.Format("{0}({1})\t{2}({1})\t{3}\n",
                Common.Resource.Resource.startValue, _valueUnit, Common.Resource.Resource.endValue, Common.Resource.Resource.slope);
            foreach (SlopeDisplayItem item in _listSlope)
            {
                // Two tabs between values push each number under its wider header.
                msg += string.Format("{0}\t\t{1}\t\t{2}\n", item._start, item._end, item._slope);
            }
            // The trailing newline is trimmed. With no segments, only the header line remains.
            return msg.TrimEnd(new char[] { '\n' });
        }
    }
}
