/*
 * Holds one row of a right-click menu settings grid: a check flag, the menu type and its hotkey.
 * Each setter notifies through ModelBase's OnPropertyChanged only when the value actually changes.
 */
using Common;
using Infrastructure.Core;
using System;

namespace WpfCommon.Models.Config
{
    public class DataGridChannelMenuModel : ModelBase
    {
        private bool isChecked = false;
        private SysConfigParam.RightMenuType menuType;
        private HotkeyModel _hotkey;

        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    this.OnPropertyChanged("IsChecked");
                }
            }
        }

        public SysConfigParam.RightMenuType MenuType

        {
            get { return menuType; }
            set
            {
                if (menuType != value)
                {
                    menuType = value;
                    this.OnPropertyChanged("MenuType");
                }
            }
        }

        public HotkeyModel Hotkey
        {
            get => this._hotkey;
            set
            {
                // Uses HotkeyModel's own Equals if it overrides it, and otherwise reference
                // identity.
                if (!object.Equals(this._hotkey, value))
                {
                    this._hotkey = value;
                    this.OnPropertyChanged("Hotkey");
                }
            }
        }
    }
}
