/*
 * A view-model node for a curve in a checkable, selectable and expandable tree. Each instance
 * wraps a CurveLineParam and can hold child auxiliary curves in AuxCurveParamList, each linked
 * back through ParentModel. Every setter ignores an equal value and otherwise raises
 * PropertyChanged, so bindings refresh only on a real change. Text and IsSub are assigned only in
 * the constructor, and HaveSub is computed from the child list's count.
 */
using Common;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace JalraVel.Models
{
    public class CurveAxisModel : INotifyPropertyChanged
    {
        #region 数据载体
        /// <summary>
        /// 曲线信息
        /// </summary>
        public CurveLineParam CurveLineParam
        {
            get { return _curveLineParam; }
            set
            {
                // Static Equals defers to CurveLineParam's own Equals, so an instance it considers
                // equal is not stored and raises no event.
                if (Equals(_curveLineParam, value)) return;
                _curveLineParam = value;
                OnPropertyChanged(nameof(CurveLineParam));
            }
        }
        /// <summary>
        /// 曲线信息
        /// </summary>
        private CurveLineParam _curveLineParam;

        /// <summary>
        /// 曲线名称
        /// </summary>
        public string Text
        {
            get { return _text; }
            // Only the constructor assigns this, from CurveLineParam.ToString(). Replacing
            // CurveLineParam later does not refresh the name.
            private set
            {
                // The comparison is ordinal, so a change in case alone still counts as a change,
                // and null differs from an empty string.
                if (string.Equals(_text, value, System.StringComparison.Ordinal)) return;
                _text = value;
                OnPropertyChanged(nameof(Text));
            }
        }
        /// <summary>
        /// 曲线名称
        /// </summary>
        private string _text;

        /// <summary>
        /// 是否已经勾选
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
        /// 是否已经勾选
        /// </summary>
        private bool _isChecked;

        /// <summary>
        /// 是否已经选中
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value) return;
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }
        /// <summary>
        /// 是否已经选中
        /// </summary>
        private bool _isSelected;

        /// <summary>
        /// 辅助曲线组的原始曲线组名称
        /// </summary>
        public string GroupName
        {
            get { return _groupName; }
            set
            {
                // Same ordinal rule as Text: "A" and "a" are different group names, and null
                // differs from empty.
                if (string.Equals(_groupName, value, System.StringComparison.Ordinal)) return;
                _groupName = value;
                OnPropertyChanged(nameof(GroupName));
            }
        }
        /// <summary>
        /// 辅助曲线组的原始曲线组名称
        /// </summary>
        private string _groupName;

        /// <summary>
        /// 是否辅助曲线
        /// </summary>
        public bool IsSub
        {
            get { return _isSub; }
            // This is fixed at construction from the isSub argument, so top-level curves stay
            // false unless built with true.
            private set
            {
                if (_isSub == value) return;
                _isSub = value;
                OnPropertyChanged(nameof(IsSub));
            }
        }
        /// <summary>
        /// 是否辅助曲线
        /// </summary>
        private bool _isSub;

        /// <summary>
        /// 是否具有辅助曲线
        /// </summary>
        public bool HaveSub { get { return AuxCurveParamList.Count > 0; } }

        /// <summary>
        /// 曲线是否已经展开
        /// </summary>
        public bool IsExpend
        {
            get { return _isExpend; }
            set
            {
                if (_isExpend == value) return;
                _isExpend = value;
                OnPropertyChanged(nameof(IsExpend));
            }
        }
        /// <summary>
        /// 曲线是否已经展开
        /// </summary>
        private bool _isExpend;

        /// <summary>
        /// 辅助曲线列表
        /// </summary>
        public ObservableCollection<CurveAxisModel> AuxCurveParamList
        {
            get { return _auxCurveParamList; }
            set
            {
                if (Equals(AuxCurveParamList, value)) return;
                _auxCurveParamList = value;
                // HaveSub has no backing field, so its change is announced here when the whole
                // list object is replaced. Adding or removing items in the current list raises no
                // HaveSub notification from this class.
                OnPropertyChanged(nameof(HaveSub));
                OnPropertyChanged(nameof(AuxCurveParamList));
            }
        }
        /// <summary>
        /// 辅助曲线列表，数量为0时，代表此曲线无辅助功能
        /// </summary>
        private ObservableCollection<CurveAxisModel> _auxCurveParamList = new ObservableCollection<CurveAxisModel>();

        /// <summary>
        /// 此辅助曲线的父曲线
        /// </summary>
        public CurveAxisModel ParentModel
        {
            get { return _parentModel; }
            set
            {
                // Setting this link does not add the model to the parent's AuxCurveParamList; the
                // two directions are kept separately by whoever builds the tree.
                if (Equals(_parentModel, value)) return;
                _parentModel = value;
                OnPropertyChanged(nameof(ParentModel));
            }
        }
        /// <summary>
        /// 此辅助曲线的父曲线
        /// </summary>
        private CurveAxisModel _parentModel;
        #endregion

        /// <summary>
        /// curveLineParam must be non-null, because Text is built from its ToString; isSub defaults
        /// to false for top-level curves.
        /// </summary>
        public CurveAxisModel(CurveLineParam curveLineParam, bool isSub = false)
        {
            CurveLineParam = curveLineParam;
            IsSub = isSub;
            // This reads back through the property, so it depends on CurveLineParam having been
            // assigned on the line above.
            Text = CurveLineParam.ToString();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local before the null check means a handler removed on
            // another thread cannot leave a null to invoke between the check and the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
