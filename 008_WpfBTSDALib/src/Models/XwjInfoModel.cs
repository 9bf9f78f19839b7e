/*
 * Auxiliary-board fingerprint record for display. The PropertyChanged attribute makes each
 * property raise change notifications. LoginGetCmd lets a view ask the owner, through
 * LoginGetEvent, to show this board's details.
 */
using System;
using System.Windows.Input;
using Infrastructure.Core;
using Newtonsoft.Json;
using PropertyChanged;
using WpfCommon;

namespace WpfBTSDALib.Models
{
    /// <summary>
    /// 辅板指纹信息; LoginGetCmd 请求显示该辅板的信息(LoginGetEvent)
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class XwjInfoModel
    {
        /// <summary>
        /// Raised with this model as sender; with no subscriber, the command does nothing.
        /// </summary>
        public event EventHandler LoginGetEvent;

        public WinStartType StartType { get; set; }
        public string XwjID { get; set; }
        /// <summary>
        /// 辅板号(数值)
        /// </summary>
        public byte xwjID { get; set; }
        public string XwjGuid { get; set; }
        public string GuidTime { get; set; }
        public string ProductSN { get; set; }
        public string ProductionTime { get; set; }
        public string ExpriyDate { get; set; }
        public string XwjFunction { get; set; }
        public string KbModifyTimes { get; set; }
        public string FirstCaliTime { get; set; }
        public string LatestCaliTime { get; set; }
        public string RecentCaliSoftwareVer { get; set; }
        public string RecentCaliToolVer { get; set; }
        public string RecentCaliTechrician { get; set; }
        public string ProgramCopyNum { get; set; }
        public string CnpTime { get; set; }
        public string XwjVer { get; set; }

        /// <summary>
        /// JsonIgnore keeps the command out of serialized JSON. The getter builds a new
        /// RelayCommand on every read.
        /// </summary>
        [JsonIgnore]
        public ICommand LoginGetCmd => new RelayCommand(() => LoginGetEvent?.Invoke(this, EventArgs.Empty));
    }
}
