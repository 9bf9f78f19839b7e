/*
 * Holds one status entry for display: its ChlColor type, a name, and the background and foreground
 * colours that paint it. Each setter returns early when the new value equals the stored one.
 * Otherwise it stores the value and calls the base class's OnPropertyChanged with the property's
 * name, so bound views are notified only on real changes.
 */
using System;
using Common;
using Infrastructure.Core;
using System.Drawing;

namespace WpfCommon.Models
{
    public class StatusColorModel : ModelBase
    {
        private Common.ChlColor.type _statusType;
        /// <summary>
        /// 状态类型
        /// </summary>
        public ChlColor.type StatusType
        {
            get { return _statusType; }
            set
            {
                if (_statusType == value)
                { return; }
                _statusType = value;
                OnPropertyChanged("StatusType");
            }
        }

        private string _statusName;
        /// <summary>
        /// 状态名称
        /// </summary>
        public string StatusName
        {
            get { return _statusName; }
            set
            {
                // Ordinal comparison is case-sensitive, so changing "Run" to "run" counts as a
                // change and raises a notice; null equals null, so assigning null again raises
                // nothing.
                if (string.Equals(_statusName, value, StringComparison.Ordinal))
                { return; }
                _statusName = value;
                OnPropertyChanged("StatusName");
            }
        }

        private Color _backColor;
        /// <summary>
        /// 背景颜色
        /// </summary>
        public Color BackColor
        {
            get { return _backColor; }
            set
            {
                if (_backColor == value)
                { return; }
                _backColor = value;
                OnPropertyChanged("BackColor");
            }
        }
        private Color _foreColor;
        /// <summary>
        /// 前景颜色
        /// </summary>
        public Color ForeColor
        {
            get { return _foreColor; }
            set
            {
                if (_foreColor == value)
                { return; }
                _foreColor = value;
                OnPropertyChanged("ForeColor");
            }
        }



    }
}
