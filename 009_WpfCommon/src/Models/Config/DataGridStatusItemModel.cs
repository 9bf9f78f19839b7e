/*
 * Pairs a checkbox state with a bottom status bar item kind and shows the kind as a fixed Chinese
 * label.
 */
using Common;

namespace WpfCommon.Models.Config
{
    /// <summary>
    /// 底部栏设置
    /// </summary>
    public class DataGridStatusItemModel
    {
        public bool IsChecked { get; set; }
        public BottomStatusType StatusItemType { get; set; }
        public override string ToString()
        {
            switch (this.StatusItemType)
            {
                case BottomStatusType.Notice:
                    return "通知";
                case BottomStatusType.Fan:
                    return "风扇状态";
                case BottomStatusType.Download:
                    return "下载";
                case BottomStatusType.AlarmState:
                    return "警报状态";
                case BottomStatusType.Cloud:
                    return "云盘";
                // Any kind without a case here, including enum members added later, shows as an
                // empty string, so each new member needs a case to get a label.
                default:
                    return string.Empty;
            }
        }
    }
}
