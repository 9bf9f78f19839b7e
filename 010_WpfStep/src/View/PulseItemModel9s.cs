/*
 * Grid row for a 9-series pulse table that reads and writes straight through to the wrapped
 * PulseSegment9. Any null typed into the text columns is stored as an empty string.
 */
using Common;
using System.ComponentModel;

namespace WpfStep.View
{
    /// <summary>
    /// 9系列脉冲表格的一行: 直接编辑所包的段 pulseSegment9 (各项为显示文字)
    /// </summary>
    public class PulseItemModel9s : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every text property below reads and writes this segment, so edits take effect on it at
        /// once.
        /// </summary>
        public PulseSegment9 pulseSegment9 { get; }

        public PulseItemModel9s(PulseSegment9 segment)
        {
            pulseSegment9 = segment;
        }

        /// <summary>
        /// PulseMode and Index live only in this row and are not stored in the segment.
        /// </summary>
        public BTS9.BTS.PulseModes PulseMode { get; set; }

        public string Index { get; set; }

        /// <summary>
        /// Value is the segment mode's text; null becomes "".
        /// </summary>
        public string Value { get => pulseSegment9.Mode.Text; set => pulseSegment9.Mode.Text = value ?? ""; }
        public string Width { get => pulseSegment9.Width; set => pulseSegment9.Width = value ?? ""; }
        public string MeasureVoltH { get => pulseSegment9.MeasureVoltH; set => pulseSegment9.MeasureVoltH = value ?? ""; }
        public string MeasureVoltL { get => pulseSegment9.MeasureVoltL; set => pulseSegment9.MeasureVoltL = value ?? ""; }
        public string CurrH { get => pulseSegment9.CurrH; set => pulseSegment9.CurrH = value ?? ""; }
        public string CurrL { get => pulseSegment9.CurrL; set => pulseSegment9.CurrL = value ?? ""; }
        public string CutoffVolt { get => pulseSegment9.CutoffVolt; set => pulseSegment9.CutoffVolt = value ?? ""; }

        /// <summary>
        /// 段的内容在别处改过后, 让表格重读所有项
        /// </summary>
        public void Refresh()
        {
            // An empty property name tells WPF bindings that every property may have changed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }
    }
}
