/*
 * A name/value row for a predefined table field in the export settings, with IsChecked marking
 * whether the row is used. Each setter ignores unchanged values and otherwise raises
 * PropertyChanged for that property alone, so the three values change independently.
 */
using System.ComponentModel;

namespace JalraVel.Models
{
    /// <summary>
    /// 表格预定义及导出设置数据载体
    /// </summary>
    public class ExportCustomExcelSetModel : INotifyPropertyChanged
    {
        /// <summary>
        /// 是否使用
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
        /// 是否使用
        /// </summary>
        private bool _isChecked;

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                // The comparison is ordinal: "Total" and "total" are different names, and null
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
        /// 值
        /// </summary>
        public string Value
        {
            get { return _value; }
            set
            {
                // The value is held as text with the same ordinal change rule, whatever the
                // field's content.
                if (string.Equals(_value, value, System.StringComparison.Ordinal)) return;
                _value = value;
                OnPropertyChanged(nameof(Value));
            }
        }
        /// <summary>
        /// 值
        /// </summary>
        private string _value;

        /// <summary>
        /// The parameterless constructor lets rows be built by property assignment; both strings
        /// start null and IsChecked starts false.
        /// </summary>
        public ExportCustomExcelSetModel()
        {

        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // The local copy of the delegate keeps a concurrent unsubscribe from turning the null
            // check into a null call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
