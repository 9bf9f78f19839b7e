/*
 * Holds a pulse's display settings as text plus a list of value/time points, and formats them into
 * a short label and a multi-line tooltip. The tooltip shows the high and low voltages with the
 * voltage unit, then a header row, then one tab-separated row per list entry.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Common;
using static Common.PulseStep;

namespace Steps
{
    public class PulseDisplay
    {
        public string _pulseType = PulseStep.Text(type.Normal);
        public string _pulseCount = "1";
        public string _voltH = string.Empty;
        public string _voltL = string.Empty;
        public string _valueUnit = "A";
        public string _voltUnit = "V";
        public List<PulseDisplayItem> _listPulse = new List<PulseDisplayItem>();

        public override string ToString() // 描述字串
        {
            return string.Format("{0}:{1}", Common.Resource.Resource.pulseType, _pulseType);
        }

        public string ToolTip()
        {
            string msg = string.Format("{0}:{1}{2}\n{3}:{4}{5}\n{6}({7})\t{8}\n",
                Common.Resource.Resource.VoltH, _voltH, _voltUnit,
                Common.Resource.Resource.VoltL, _voltL, _voltUnit,
                Common.Resource.Resource.pulseValue, _valueUnit, Common.Resource.Resource.pulseWidth
            );

            foreach (PulseDisplayItem item in _listPulse)
            {
                // Each row prints the value as it is, then its time as formatted by
                // SystemUnit.SetTimeDispaly with both flags set.
                msg += string.Format("{0}\t\t{1}\n", item._value, SystemUnit.SetTimeDispaly(item._time, true, true));
            }
            // Only the trailing newlines are removed, so an empty list leaves the tooltip ending
            // at the header row.
            return msg.TrimEnd(new char[]{ '\n' });
        }
    }

    public class PulseDisplayItem
    {
        public double _value = 0;
        public double _time = 0;
    }
}
