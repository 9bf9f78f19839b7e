/*
 * Holds the display settings for editing. The constructor loads them from the shared
 * RuntimeData.SysConfig, and SaveToSystemSetting copies them back into a given SysConfigParam.
 * Flags and counts map one to one to sysSet fields, and CurveTime is converted between the stored
 * int and UInt32. View types and bottom status items become lists of checkbox rows that Init
 * rebuilds and that save turns back into lists of only the checked values.
 */
namespace JalraVel.ViewModels
{
    using WpfCommon.Models.Config;
    using Common;
    using System;
    using System.Collections.Generic;

    public class DisplayConfigModel : ConfigModelBase
    {
        private bool _showDevType;
        private bool _hideRealDevID;

        /// <summary>
        /// Loading happens at construction, so RuntimeData.SysConfig must already be set. Edits
        /// stay in this object until SaveToSystemSetting is called.
        /// </summary>
        public DisplayConfigModel()
        {
            this.Init(WpfCommon.RuntimeData.SysConfig);
        }

        /// <summary>
        /// Has one row for each entry of SysConfigParam.AttachedViewType, checked when
        /// sysSet.ViewTypes holds that type. Because save rebuilds ViewTypes only from these rows,
        /// a stored view type outside AttachedViewType is dropped.
        /// </summary>
        public List<DataGridViewTypeModel> ViewTypeSource { get; set; } = new List<DataGridViewTypeModel>();

        /// <summary>
        /// Init fills one row for each bottom status type, checked when the saved list holds it, so
        /// a save without changes writes the same items back.
        /// </summary>
        public List<DataGridStatusItemModel> BottomStatusSource { get; set; } = new List<DataGridStatusItemModel>();

        public bool ShowDevType
        {
            get { return _showDevType; }
            set { this._showDevType = value; }
        }

        public bool HideRealDevID
        {
            get { return _hideRealDevID; }
            set { _hideRealDevID = value; }
        }

        public bool ShowAllChls { get; set; }
        public bool ShowInTaskBarWhenMin { get; set; }

        public int ChlCountEachRow { get; set; }
        public int SplitChlCount { get; set; }
        public UInt32 CurveTime { get; set; }

        public override void Init(SysConfigParam sysConfig)
        {
            var ss = sysConfig.sysSet;

            this.ShowDevType = ss.ShowDevType;
            this.HideRealDevID = ss.HideRealDevID;
            this.ShowAllChls = ss.ShowAllChls;
            this.ShowInTaskBarWhenMin = ss.ShowInTaskBarWhenMin;
            this.ChlCountEachRow = ss.ChlCountEachRow;
            this.SplitChlCount = ss.SplitChlCount;
            // In an unchecked context a negative stored value wraps around, so -1 becomes
            // 4294967295.
            this.CurveTime = (uint)ss.CurveTime;

            // The window calls Init each time it is shown, so the rows are rebuilt.
            this.ViewTypeSource.Clear();
            foreach (SysConfigParam.View_Type viewType in SysConfigParam.AttachedViewType)
            {
                this.ViewTypeSource.Add(new DataGridViewTypeModel
                {
                    IsChecked = ss.ViewTypes.Contains(viewType),
                    ViewType = viewType
                });
            }

            this.BottomStatusSource.Clear();
            // Enum.GetValues lists every declared BottomStatusType, so a newly added member gets a
            // row with no change here.
            foreach (BottomStatusType statusType in Enum.GetValues(typeof(BottomStatusType)))
            {
                this.BottomStatusSource.Add(new DataGridStatusItemModel
                {
                    IsChecked = sysConfig.BottomStatusList.Contains(statusType),
                    StatusItemType = statusType
                });
            }
        }

        public override void SaveToSystemSetting(SysConfigParam sysConfig)
        {
            var ss = sysConfig.sysSet;

            ss.ShowDevType = this.ShowDevType;
            ss.HideRealDevID = this.HideRealDevID;
            ss.ShowAllChls = this.ShowAllChls;
            ss.ShowInTaskBarWhenMin = this.ShowInTaskBarWhenMin;
            ss.ChlCountEachRow = this.ChlCountEachRow;
            ss.SplitChlCount = this.SplitChlCount;
            // This reverses the cast in Init, so in an unchecked context a value above
            // int.MaxValue is stored as a negative number.
            ss.CurveTime = (int)this.CurveTime;

            // ViewTypes is rebuilt in row order, so the saved order follows AttachedViewType
            // rather than the order it had before.
            ss.ViewTypes.Clear();
            foreach (var viewType in this.ViewTypeSource)
            {
                if (viewType.IsChecked)
                {
                    ss.ViewTypes.Add(viewType.ViewType);
                }
            }

            // The whole list is replaced by the checked items of BottomStatusSource.
            sysConfig.BottomStatusList.Clear();
            foreach (var bottomStatus in this.BottomStatusSource)
            {
                if (bottomStatus.IsChecked)
                {
                    sysConfig.BottomStatusList.Add(bottomStatus.StatusItemType);
                }
            }
        }
    }
}
