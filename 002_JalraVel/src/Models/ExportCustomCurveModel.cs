/*
 * A selectable export entry that wraps a CurveParam and shows a name taken from
 * CurveParam.ToString. The name is captured in the constructor and again when RefreshDisplay is
 * called, so it does not follow changes inside CurveParam or a replacement of CurveParam made
 * through the setter.
 */
using Common;
using System.ComponentModel;

namespace JalraVel.Models
{
    /// <summary>
    /// 曲线管理
    /// </summary>
    public class ExportCustomCurveModel : INotifyPropertyChanged
    {
        public CurveParam CurveParam
        {
            get { return _curveParam; }
            set
            {
                // Static Equals defers to CurveParam's Equals, so an instance it considers equal
                // is ignored.
                if (Equals(_curveParam, value)) return;
                _curveParam = value;
                OnPropertyChanged(nameof(CurveParam));
            }
        }
        private CurveParam _curveParam;

        /// <summary>
        /// 需要显示的名称
        /// </summary>
        public string DisPlayName
        {
            get { return _disPlayName; }
            set
            {
                if (string.Equals(_disPlayName, value, System.StringComparison.Ordinal)) return;
                _disPlayName = value;
                OnPropertyChanged(nameof(DisPlayName));
            }
        }
        /// <summary>
        /// 需要显示的名称
        /// </summary>
        private string _disPlayName;

        /// <summary>
        /// 是否被选中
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
        private bool _isSelect;
        /// <summary>
        /// curveParam must be non-null, because its ToString is called right after it is stored.
        /// </summary>
        public ExportCustomCurveModel(CurveParam curveParam)
        {
            CurveParam = curveParam;
            DisPlayName = CurveParam.ToString();
        }
        /// <summary>
        /// Call this after the wrapped CurveParam changes in a way that alters its ToString; the
        /// setter raises PropertyChanged only if the text actually differs.
        /// </summary>
        public void RefreshDisplay()
        {
            DisPlayName = CurveParam.ToString();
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
