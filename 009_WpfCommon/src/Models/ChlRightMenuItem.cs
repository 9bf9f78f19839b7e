/*
 * Holds one right-click menu entry as a bindable model: its kind, enabled state, hotkey, tooltip,
 * icon, separator flag and child entries. Each setter returns early on an unchanged value and
 * otherwise raises PropertyChanged through OnPropertyChanged. Header has no field and is computed
 * from Type and Hotkey, so those two setters also announce a Header change. SubItems nests the
 * same type to form submenus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Common;
using WpfCommon.Models.Config;

namespace WpfCommon.Models
{
    public class ChlRightMenuItem : INotifyPropertyChanged
    {
        private SysConfigParam.RightMenuType _type;
        private bool _isEnabled = true;
        private HotkeyModel _hotkey;
        private string _toolTip;
        private FrameworkElement _icon;
        private bool _isSeparator;
        private List<ChlRightMenuItem> _subItems;

        /// <summary>
        /// The attribute targets the event's delegate field, keeping subscribed handlers out of
        /// serialized data.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public SysConfigParam.RightMenuType Type
        {
            get { return _type; }
            set
            {
                if (_type == value) return;
                _type = value;
                // Header is derived, so listeners learn of its new text only through this extra
                // notification.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Header)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Type)));
            }
        }

        /// <summary>
        /// With menu text "Copy" and a hotkey whose Key is C this gives "Copy(_C)"; in WPF headers
        /// the underscore marks the next character as the access key.
        /// </summary>
        public string Header => Hotkey == null
            ? SysConfigParam.Text(Type)
            : $"{SysConfigParam.Text(Type)}(_{Hotkey.Key})";

        public HotkeyModel Hotkey
        {
            get { return _hotkey; }
            set
            {
                // The static Equals is null-safe and uses HotkeyModel's own Equals if it overrides
                // one.
                if (Equals(_hotkey, value)) return;
                _hotkey = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Header)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Hotkey)));
            }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (_isEnabled == value) return;
                _isEnabled = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsEnabled)));
            }
        }

        public string ToolTip
        {
            get { return _toolTip; }
            set
            {
                // Ordinal comparison treats two nulls as equal and compares characters exactly.
                if (string.Equals(_toolTip, value, StringComparison.Ordinal)) return;
                _toolTip = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ToolTip)));
            }
        }

        public FrameworkElement Icon
        {
            get { return _icon; }
            set
            {
                if (Equals(_icon, value)) return;
                _icon = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Icon)));
            }
        }

        public bool IsSeparator
        {
            get { return _isSeparator; }
            set
            {
                if (_isSeparator == value) return;
                _isSeparator = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsSeparator)));
            }
        }

        public List<ChlRightMenuItem> SubItems
        {
            get { return _subItems; }
            set
            {
                // List<T> compares by reference, so changing the same list in place raises
                // nothing; assign a new list to notify.
                if (Equals(SubItems, value)) return;
                _subItems = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SubItems)));
            }
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // The null-conditional call skips raising when nobody is subscribed.
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
