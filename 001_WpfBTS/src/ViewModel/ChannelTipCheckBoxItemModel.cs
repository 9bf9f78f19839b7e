/*
 * Pairs a SuspendedTipType with a checked flag, so one value of that type can be offered as a
 * selectable item; ToString turns the type into its label from Common.Resource.Resource.
 */
using static Common.SuspendedTip;
using System.ComponentModel;

namespace WpfBTS.ViewModel
{
    public class ChannelTipCheckBoxItemModel : INotifyPropertyChanged
    {
        public ChannelTipCheckBoxItemModel(SuspendedTipType type, bool isChecked)
        {
            ChlType = type;
            IsChecked = isChecked;
        }

        /// <summary>
        /// Only this value decides the text that ToString returns.
        /// </summary>
        public SuspendedTipType ChlType { get; set; }

        public bool IsChecked { get; set; }

        public override string ToString()
        {
            // Stays empty when ChlType matches none of the cases below, so any unlisted
            // SuspendedTipType yields an empty label.
            string ret = string.Empty;
            switch (ChlType)
            {
                case SuspendedTipType.id:ret = Common.Resource.Resource.chlID;break;
                case SuspendedTipType.remark:ret = Common.Resource.Resource.remark;break;
                case SuspendedTipType.creator:ret = Common.Resource.Resource.creator;break;
                case SuspendedTipType.defaultBat:ret = Common.Resource.Resource.batchDefault;break;
                // negativeAbsMax takes its label from the batteryMas resource.
                case SuspendedTipType.negativeAbsMax:ret = Common.Resource.Resource.batteryMas;break;
                case SuspendedTipType.scheduleName:ret = Common.Resource.Resource.testName;break;
                case SuspendedTipType.backupDir:ret = Common.Resource.Resource.backupDir;break;
            }
            return ret;
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
