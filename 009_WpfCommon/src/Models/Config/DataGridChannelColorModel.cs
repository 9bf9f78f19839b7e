/*
 * Holds one row of a channel-status color grid: the status type, a check flag, the status text,
 * and the foreground and background brushes used to draw it. Each setter stores the value and
 * passes the property name to ModelBase's OnPropertyChanged only when the value differs from the
 * current one.
 */
using Common;
using Infrastructure.Core;
using System;
using System.Windows.Media;

namespace WpfCommon.Models.Config
{
    public class DataGridChannelColorModel : ModelBase
    {
        private ChlColor.type statusType;
        private bool isChecked = false;
        private string channelStatus;
        private SolidColorBrush _foreColorBrush;
        private SolidColorBrush _backColorBrush;
        public ChlColor.type StatusType
        {
            get { return statusType; }
            set
            {
                if (statusType != value)
                {
                    statusType = value;
                    this.OnPropertyChanged("StatusType");
                }
            }
        }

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

        public string ChannelStatus
        {
            get { return channelStatus; }
            set
            {
                // Ordinal comparison, so a status text that differs only in case still counts as
                // changed.
                if (!string.Equals(this.channelStatus, value, StringComparison.Ordinal))
                {
                    this.channelStatus = value;
                    this.OnPropertyChanged("ChannelStatus");
                }
            }
        }

        public SolidColorBrush ForeColorBrush
        {
            get { return _foreColorBrush; }
            set
            {
                // SolidColorBrush does not overload !=, so this compares references. A new brush
                // with the same color counts as a change, while changing the Color of the current
                // brush never reaches this setter.
                if (_foreColorBrush != value)
                {
                    _foreColorBrush = value;
                    this.OnPropertyChanged("ForeColorBrush");
                }
            }
        }

        public SolidColorBrush BackColorBrush
        {
            get { return _backColorBrush; }
            set
            {
                if (_backColorBrush != value)
                {
                    _backColorBrush = value;
                    this.OnPropertyChanged("BackColorBrush");
                }
            }
        }
    }
}
