/*
 * A check-list entry for one auxiliary data type in a custom export. IsChecked records the user's
 * choice, and Name is derived from DataType through AuxDataType.ToString. Setters raise
 * PropertyChanged only on a real change.
 */
using Common;
using System.ComponentModel;

namespace JalraVel.Models
{
    /// <summary>
    /// 辅助数据管理
    /// </summary>
    public class ExportCustomAuxModel : INotifyPropertyChanged
    {
        /// <summary>
        /// 设置此数据是否被选中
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
        /// 设置此数据是否被选中
        /// </summary>
        private bool _isChecked;

        /// <summary>
        /// 要设置的数据类型
        /// </summary>
        public AuxDataType.DataType DataType
        {
            get { return _dataType; }
            set
            {
                if (_dataType == value) return;
                _dataType = value;
                // Name has no backing field, so a change of DataType announces Name as well,
                // before DataType itself.
                OnPropertyChanged(nameof(Name));
                OnPropertyChanged(nameof(DataType));
            }
        }
        /// <summary>
        /// 要设置的数据类型
        /// </summary>
        private AuxDataType.DataType _dataType;

        /// <summary>
        /// 此数据的名称
        /// </summary>
        public string Name { get { return AuxDataType.ToString(DataType); } }

        /// <summary>
        /// The parameterless constructor lets entries be built by setting properties; DataType
        /// keeps the enum default and IsChecked is false until assigned.
        /// </summary>
        public ExportCustomAuxModel()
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
