/*
 * Implements a popup dialog for a voltage interval-difference setting: a record time in seconds,
 * an interval time in minutes and a voltage difference in millivolts. The caller sets DiffParam
 * before loading, and Win_Loaded turns its base values into text in those fixed units.
 * OkButton_Click checks that every field is filled, that the record time is a non-zero integer and
 * that the interval parses. It also limits the number of records per interval to 120. It then
 * builds a new parameter object in base units and closes.
 */
using Common.Resource;
using System;
using System.Windows;
using System.Windows.Controls;
using WpfControl.Utils;
using WpfCommon;
using WpfControl.Controls;

namespace WpfStep.View
{
    /// <summary>
    /// WinVoltIntervalDiff.xaml 的交互逻辑
    /// </summary>
    public partial class WinVoltIntervalDiff : WindowPopup, System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Takes a local copy of the handler so it cannot become null between the test and the
        /// invocation.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        private WpfCommon.WinStartType _StartType;

        /// <summary>
        /// 启动类型设置
        /// </summary>
        public WpfCommon.WinStartType StartType
        {
            get { return _StartType; }
            set
            {
                if (_StartType == value) return;
                _StartType = value;
                OnPropertyChanged(nameof(StartType));
            }
        }

        private bool _IsReadOnly;

        /// <summary>
        /// 只读属性
        /// </summary>
        public bool IsReadOnly
        {
            get { return _IsReadOnly; }
            set
            {
                if (_IsReadOnly == value) return;
                _IsReadOnly = value;
                OnPropertyChanged(nameof(IsReadOnly));
            }
        }

        private Common.SysConfigParam _sysConfig = WpfCommon.RuntimeData.SysConfig;

        /// <summary>
        /// Dialog input before loading and result after OK; OK assigns a new object rather than
        /// changing the one the caller passed in.
        /// </summary>
        private Common.VoltIntervalDiffParam _diffParam;

        public Common.VoltIntervalDiffParam DiffParam
        {
            get { return _diffParam; }
            set
            {
                if (object.Equals(_diffParam, value)) return;
                _diffParam = value;
                OnPropertyChanged(nameof(DiffParam));
            }
        }

        private string _RecordTime;

        public string RecordTime
        {
            get { return _RecordTime; }
            set
            {
                if (!string.Equals(_RecordTime, value, StringComparison.Ordinal))
                {
                    _RecordTime = value;
                    OnPropertyChanged(nameof(RecordTime));
                }
            }
        }
        private string _IntervalTime;

        public string IntervalTime
        {
            get { return _IntervalTime; }
            set
            {
                if (!string.Equals(_IntervalTime, value, StringComparison.Ordinal))
                {
                    _IntervalTime = value;
                    OnPropertyChanged(nameof(IntervalTime));
                }
            }
        }

        private string _VoltDiff;

        public string VoltDiff
        {
            get { return _VoltDiff; }
            set
            {
                if (!string.Equals(_VoltDiff, value, StringComparison.Ordinal))
                {
                    _VoltDiff = value;
                    OnPropertyChanged(nameof(VoltDiff));
                }
            }
        }

        /// <summary>
        /// Field setup is deferred to the Loaded handler so that DiffParam can be assigned after
        /// construction.
        /// </summary>
        public WinVoltIntervalDiff()
        {
            InitializeComponent();
            this.Loaded += Win_Loaded;
        }

        private void Win_Loaded(object sender, RoutedEventArgs e)
        {
            // With no DiffParam the three text fields stay null, and OK will then demand that each
            // be entered.
            if (_diffParam != null)
            {
                // The units here are fixed as seconds, minutes and millivolts rather than taken
                // from the user's unit settings.
                this.RecordTime = Common.SystemUnit.ToDisplayValueStr(_diffParam.RecordTime, Common.Unit.UnitIndex.s, 1000f, true, 0);
                this.IntervalTime = Common.SystemUnit.ToDisplayValueStr(_diffParam.IntervalTime, Common.Unit.UnitIndex.min, 1000f, true, 0);
                this.VoltDiff = Common.SystemUnit.ToDisplayValueStr(_diffParam.DiffVolt, Common.Unit.UnitIndex.mV, 1000f, true, 0);
            }

            this.DataContext = this;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.RecordTime))
            {
                MessageBoxEx.ShowError(string.Format(Resource1.empty, Resource.recordTime), Resource.error);
                return;
            }

            if (string.IsNullOrWhiteSpace(this.IntervalTime))
            {
                MessageBoxEx.ShowError(string.Format(Resource1.empty, Resource.intervalTime), Resource.error);
                return;
            }

            if (string.IsNullOrWhiteSpace(this.VoltDiff))
            {
                MessageBoxEx.ShowError(string.Format(Resource1.empty, Resource.VoltDiff), Resource.error);
                return;
            }

            int nRecord = 0;
            // The TryParse result is ignored, so non-integer text such as "1.5" or "abc" leaves
            // nRecord at 0 and is rejected with the same message as "0". A negative value passes
            // this check.
            int.TryParse(this.RecordTime, out nRecord);
            if(nRecord == 0)
            {
                MessageBoxEx.ShowError(string.Format(Resource1.canNotZero, Resource.recordTime), Resource.error);
                return;
            }

            double dInterval;
            // Interval text that does not parse as a double stops the save; it is reported with
            // the not-zero message.
            if (!double.TryParse(this.IntervalTime, out dInterval))
            {
                MessageBoxEx.ShowError(string.Format(Resource1.canNotZero, Resource.intervalTime), Resource.error);
                return;
            }
            // Records per interval = interval minutes × 60 / record seconds, truncated to an int.
            // Interval 10 and record 5 give 600 / 5 = 120, which is accepted; record 4 gives 150,
            // which is rejected.
            int nRecordCount = (int)(dInterval * 60.0 / nRecord);
            if (nRecordCount > 120)
            {
                MessageBoxEx.ShowError(string.Format(Resource1.RecordCountCanNotLargeThan, 120), Resource.error);
                return;
            }
            
            this._diffParam = new Common.VoltIntervalDiffParam();
            // The same fixed units used for display are used here to convert the text back into
            // base values.
            this._diffParam.RecordTime = Common.SystemUnit.ToBaseValue(this.RecordTime, Common.Unit.UnitIndex.s);
            this._diffParam.IntervalTime = Common.SystemUnit.ToBaseValue(this.IntervalTime, Common.Unit.UnitIndex.min);
            this._diffParam.DiffVolt = Common.SystemUnit.ToBaseValue(this.VoltDiff, Common.Unit.UnitIndex.mV);

            // This handler has no read-only guard, so validation and the replacement of _diffParam
            // happen even when IsReadOnly is true; only DialogResult is withheld. The modal check
            // is needed because WPF throws when DialogResult is set on a non-modal window.
            if (WindowBase.IsModal((Window)this) && !IsReadOnly)
            {
                this.DialogResult = true;
            }
            this.Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Closes without touching _diffParam, so the caller's original parameter object stays
            // in place.
            this.Close();
        }
    }
}
