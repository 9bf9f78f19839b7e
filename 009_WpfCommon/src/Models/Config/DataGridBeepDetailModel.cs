/*
 * Holds one row of a beep-settings data grid: a check flag, a code, a description, a fire level, a
 * beep level and the beep levels offered for that row. Each setter compares the new value with the
 * stored one. Only when they differ does it store the value and pass the property name to
 * ModelBase's OnPropertyChanged, so assigning the same value again raises no notification.
 * DataGridBeepLevelModel is a plain level and file pair with no change notification.
 */
using Common;
using Infrastructure.Core;
using System;
using System.Collections.Generic;

namespace WpfCommon.Models.Config
{
    public class DataGridBeepDetailModel : ModelBase
    {
        private bool isChecked = false;
        private string code;
        private string description;
        private int fireLevel;
        private int beepLevel;
        private IEnumerable<DataGridBeepLevelModel> _beepLevelList;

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

        public string Code
        {
            get { return code; }
            set
            {
                // The comparison is ordinal, so a change in letter case alone counts as a change.
                // A null compared with a null counts as equal.
                if (!string.Equals(this.code, value, StringComparison.Ordinal))
                {
                    this.code = value;
                    this.OnPropertyChanged("Code");
                }                
            }
        }

        public string Description
        {
            get { return description; }
            set
            {
                if (!string.Equals(this.description, value, StringComparison.Ordinal))
                {
                    this.description = value;
                    this.OnPropertyChanged("Description");
                }
            }
        }

        public int FireLevel
        {
            get { return fireLevel; }
            set
            {
                if (fireLevel != value)
                {
                    fireLevel = value;
                    this.OnPropertyChanged("FireLevel");
                }
            }
        }

        public int BeepLevel
        {
            get { return beepLevel; }
            set
            {
                if (beepLevel != value)
                {
                    beepLevel = value;
					this.OnPropertyChanged("BeepLevel");
                }
            }
        }

        public IEnumerable<DataGridBeepLevelModel> BeepLevelList
        {
            get => this._beepLevelList;
            set
            {
                // For a collection that does not override Equals, this is a reference check.
                // Assigning a new list with the same items still notifies, while adding to or
                // removing from the current list never passes through this setter.
                if (!object.Equals(this._beepLevelList, value))
                {
                    this._beepLevelList = value;
                    this.OnPropertyChanged("BeepLevelList");
                }
            }
        }

    }


    /// <summary>
    /// Has no change notification, so editing BeepLevel or BeepFile on an existing instance is not
    /// announced by this class.
    /// </summary>
    public class DataGridBeepLevelModel
    {
        public int BeepLevel { get; set; }
        public string BeepFile { get; set; }
    }
}
