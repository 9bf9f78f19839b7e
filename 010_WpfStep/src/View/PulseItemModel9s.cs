using BTS = BTS9.BTS;
using Common;
using System.ComponentModel;

namespace WpfStep.View
{
    /// <summary>
    /// 9系列脉冲表的一行: 各列直接读写所包的 PulseSegment9 (显示文字)
    /// </summary>
    public class PulseItemModel9s : INotifyPropertyChanged
    {
        public PulseSegment9 pulseSegment9;
        private string _index;

        public PulseItemModel9s(PulseSegment9 segment)
        {
            pulseSegment9 = segment;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public BTS.PulseModes PulseMode { get; set; }

        public string Index
        {
            get => _index;
            set
            {
                _index = value;
                OnPropertyChanged(nameof(Index));
            }
        }

        public string Value
        {
            get => pulseSegment9.Mode.Text;
            set => pulseSegment9.Mode.Text = value ?? string.Empty;
        }

        public string Width
        {
            get => pulseSegment9.Width;
            set => pulseSegment9.Width = value ?? string.Empty;
        }

        public string MeasureVoltH
        {
            get => pulseSegment9.MeasureVoltH;
            set => pulseSegment9.MeasureVoltH = value ?? string.Empty;
        }

        public string MeasureVoltL
        {
            get => pulseSegment9.MeasureVoltL;
            set => pulseSegment9.MeasureVoltL = value ?? string.Empty;
        }

        public string CurrH
        {
            get => pulseSegment9.CurrH;
            set => pulseSegment9.CurrH = value ?? string.Empty;
        }

        public string CurrL
        {
            get => pulseSegment9.CurrL;
            set => pulseSegment9.CurrL = value ?? string.Empty;
        }

        public string CutoffVolt
        {
            get => pulseSegment9.CutoffVolt;
            set => pulseSegment9.CutoffVolt = value ?? string.Empty;
        }

        /// <summary>
        /// 段的值在别处改过后, 各列重新读取
        /// </summary>
        public void Refresh()
        {
            OnPropertyChanged(string.Empty);
        }

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
