/*
 * Holds the checked state, step type, foreground and background brushes and custom name for one
 * row of the step colour settings. Each setter compares the new value with the stored one and
 * returns early when nothing changed. As a result, OnPropertyChanged from ModelBase fires only on
 * real changes, and bindings are not refreshed for no reason. The row's text is the step type's
 * text, not the custom name.
 */
using Common;
using Infrastructure.Core;
using System;
using System.Windows.Media;

namespace WpfCommon.Models.Config
{
    /// <summary>
    /// 步次查看器，颜色设置model
    /// </summary>
    public class DataGridStepColorModel : ModelBase
    {
        public bool IsChecked 
        {
            get 
            {
                return _isChecked;
            }
            set 
            {
                // Setting the same value again returns before notifying, so bound views see no
                // change event.
                if (this._isChecked == value) 
                {
                    return;
                }
                this._isChecked = value;
                this.OnPropertyChanged();
            }
        }
        private bool _isChecked;

        /// <summary>
        /// 步序id
        /// </summary>
        public StepType.type StepType
        {
            get
            {
                return _stepType;
            }
            set
            {
                if (_stepType == value)
                {
                    return;
                }
                _stepType = value;
                this.OnPropertyChanged();
            }
        }
        private StepType.type _stepType;
        /// <summary>
        /// 前景色刷
        /// </summary>
        public SolidColorBrush ForeColorBrush
        {
            get
            {
                return _foreColorBrush;
            }
            set
            {
                // Brushes are DependencyObjects, whose Equals is reference equality, so a new
                // brush with the same colour still counts as a change and raises the event.
                if (object.Equals(_foreColorBrush, value))
                {
                    return;
                }
                _foreColorBrush = value;
                OnPropertyChanged();
            }
        }
        private SolidColorBrush _foreColorBrush;
        /// <summary>
        /// 后台刷
        /// </summary>
        public SolidColorBrush BackColorBrush
        {
            get
            {
                return _backColorBrush;
            }
            set
            {
                if (object.Equals(_backColorBrush, value))
                {
                    return;
                }
                _backColorBrush = value;
                OnPropertyChanged();
            }
        }

        private SolidColorBrush _backColorBrush;
        /// <summary>
        /// 自定义名称
        /// </summary>
        public string CustomName
        {
            get
            {
                return _customName;
            }
            set
            {
                // string.Equals is ordinal and case-sensitive, and null differs from empty, so
                // assigning null over the default empty string raises a change.
                if (string.Equals(_customName, value))
                {
                    return;
                }
                _customName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The name starts empty rather than null, so bindings and string checks see a value from
        /// the start.
        /// </summary>
        private string _customName = string.Empty;

        public override string ToString()
        {
            // The row's label comes from the step type, so a custom name does not change what
            // ToString shows.
            return Common.StepType.Text(this.StepType);
        }
    }
}
