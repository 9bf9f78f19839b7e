/*
 * A check-list entry for one X-axis type in a custom export, holding the Curve.AxisType, a
 * selection flag, a display Name and a Custom string. Name is a stored, settable field, not
 * derived from AxisType, so setting the type does not change the name and the two must be set
 * separately. Setters raise PropertyChanged only on a real change.
 */
using Common.Nda;
using System.ComponentModel;

namespace JalraVel.Models
{
    /// <summary>
    /// 所有X轴横坐标类型
    /// </summary>
    public class ExportCustomAxisTypeModel : INotifyPropertyChanged
    {
        /// <summary>
        /// 是否被选中
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked == value) return;
                _isChecked = value;
                OnPropertyChanged(nameof(IsChecked));
            }
        }
        /// <summary>
        /// 是否被选中
        /// </summary>
        private bool _isChecked;

        /// <summary>
        /// 类型
        /// </summary>
        public Curve.AxisType AxisType
        {
            get { return _axisType; }
            set
            {
                // Only AxisType is announced, because Name and Custom do not depend on it.
                if (_axisType == value) return;
                _axisType = value;
                OnPropertyChanged(nameof(AxisType));
            }
        }
        /// <summary>
        /// 类型
        /// </summary>
        private Curve.AxisType _axisType;

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                // The comparison is ordinal, so a change in case alone still counts, and null
                // differs from an empty string.
                if (string.Equals(_name, value, System.StringComparison.Ordinal)) return;
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }
        /// <summary>
        /// 名称
        /// </summary>
        private string _name;

        /// <summary>
        /// 自定义
        /// </summary>
        public string Custom
        {
            get { return _custom; }
            set
            {
                // Custom follows the same ordinal rule and is independent of Name and AxisType.
                if (string.Equals(_custom, value, System.StringComparison.Ordinal)) return;
                _custom = value;
                OnPropertyChanged(nameof(Custom));
            }
        }
        /// <summary>
        /// 自定义
        /// </summary>
        private string _custom;

        /// <summary>
        /// The parameterless constructor leaves IsChecked false and both strings null until they
        /// are assigned.
        /// </summary>
        public ExportCustomAxisTypeModel()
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
