/*
 * A selectable list entry that pairs a CustomReportParam.ChlInfo with the text shown for it in a
 * custom report export. Setters raise PropertyChanged only when the value actually changes.
 */
using System.ComponentModel;
using Common;

namespace JalraVel.Models
{
    public class ExportCustomChlInfoModel : INotifyPropertyChanged
    {
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelect
        {
            get { return _isSelect; }
            set
            {
                if (_isSelect == value) return;
                _isSelect = value;
                OnPropertyChanged(nameof(IsSelect));
            }
        }

        /// <summary>
        /// 是否选中
        /// </summary>
        private bool _isSelect;

        public CustomReportParam.ChlInfo ChlInfo
        {
            get { return _chlInfo; }
            set
            {
                // This compares with the == operator rather than Equals, so what counts as
                // unchanged depends on how ChlInfo defines ==.
                if (_chlInfo == value) return;
                _chlInfo = value;
                OnPropertyChanged(nameof(ChlInfo));
            }
        }

        private CustomReportParam.ChlInfo _chlInfo;

        /// <summary>
        /// 要显示的文字
        /// </summary>
        public string DisplayText
        {
            get { return _displayText; }
            set
            {
                // DisplayText is set on its own; changing ChlInfo does not refresh it.
                if (string.Equals(_displayText, value, System.StringComparison.Ordinal)) return;
                _displayText = value;
                OnPropertyChanged(nameof(DisplayText));
            }
        }
        /// <summary>
        /// 要显示的文字
        /// </summary>
        private string _displayText;

        /// <summary>
        /// The parameterless constructor leaves IsSelect false, ChlInfo at its default and
        /// DisplayText null until assigned.
        /// </summary>
        public ExportCustomChlInfoModel()
        {

        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
