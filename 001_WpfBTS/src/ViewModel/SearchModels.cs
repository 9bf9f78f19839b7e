/*
 * Holds the search criteria a view binds to for two kinds of queries. HisDataSearchModel carries
 * device, unit and channel IDs, a keyword, a mode, a day count, a time window, a row limit, a
 * server list and a device type. LogSearchModel carries log-source flags, a time window, a log
 * level, device identifiers and a real-time flag. Every public setter follows one pattern: compare
 * the incoming value with its backing field and return silently when they are equal, otherwise
 * store it and raise PropertyChanged with a prebuilt entry from PropertyChangedArgsCache.
 * Constructors write their defaults straight into the fields, so no notification fires during
 * construction. Neither class validates or cross-checks values; they only hold state and announce
 * changes to it.
 */
using System;
using System.ComponentModel;
using BTS;
using Common;

namespace WpfBTS.ViewModel
{
    /// <summary>
    /// 历史搜索条件
    /// </summary>
    public class HisDataSearchModel : INotifyPropertyChanged
    {
        /// <summary>
        /// 设备ID
        /// </summary>
        public string DevID
        {
            get
            {
                return this.devID;
            }
            set
            {
                // Ordinal comparison is case-sensitive and treats two nulls as equal. Assigning
                // the same text, or null over null, raises nothing, while a change in letter case
                // alone does raise a change.
                if (string.Equals(this.devID, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.devID = value;
                // The event args come from the shared PropertyChangedArgsCache rather than a new
                // PropertyChangedEventArgs per assignment. Every class in this document passes
                // this same cached DevID entry.
                this.OnPropertyChanged(PropertyChangedArgsCache.DevID);
            }
        }

        /// <summary>
        /// 单元ID
        /// </summary>
        public string UnitID
        {
            get
            {
                return this.unitID;
            }
            set
            {
                if (string.Equals(this.unitID, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.unitID = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.UnitID);
            }

        }

        /// <summary>
        /// 通道ID
        /// </summary>
        public string ChlID
        {
            get
            {
                return this.chlID;
            }
            set
            {
                if (string.Equals(this.chlID, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.chlID = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.ChlID);
            }

        }

        /// <summary>
        /// 关键字
        /// </summary>
        public string Remark
        {
            get
            {
                return this.remark;
            }
            set
            {
                if (string.Equals(this.remark, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.remark = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.Remark);
            }

        }

        /// <summary>
        /// Defaults are written to the fields directly, bypassing the setters, so nothing is raised
        /// here. Worked example: constructed at 15:20, StartTime becomes midnight thirty days
        /// before today and EndTime becomes today at 15:20, a window of thirty days plus the
        /// elapsed part of today. DevID, UnitID, ChlID, Remark and SvrIPList stay null, and DevType
        /// stays at its enum's zero value.
        /// </summary>
        public HisDataSearchModel()
        {
            // The default mode is 2. The setter accepts any int, so nothing in this class limits
            // which modes are valid.
            this.searchMode = 2;
            // The day count is kept as text and is never parsed or checked in this class, so empty
            // or non-numeric input is stored exactly as given.
            this.nearDay = "7";
            // Date drops the time of day before the thirty days are subtracted, so the start
            // always falls on local midnight. Both bounds use local time from DateTime.Now.
            this.startTime = DateTime.Now.Date.AddDays(-30);
            this.endTime = DateTime.Now;
            // The default row limit is 40. The setter also stores zero or negative values
            // unchanged.
            this.limitCount = 40;
        }

        /// <summary>
        /// 搜索模式
        /// </summary>
        public int SearchMode
        {
            get
            {
                return this.searchMode;
            }
            set
            {
                if (this.searchMode == value)
                {
                    return;
                }
                this.searchMode = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.SearchMode);
            }
        }

        /// <summary>
        /// 距离今天的天数
        /// </summary>
        public string NearDay
        {
            get
            {
                return this.nearDay;
            }
            set
            {
                if (string.Equals(this.nearDay, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.nearDay = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.NearDay);
            }

        }

        /// <summary>
        /// 起始时间
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                return this.startTime;
            }
            set
            {
                // DateTime.Equals compares ticks only and ignores Kind, so a UTC value and a local
                // value with the same ticks count as equal and raise no change.
                if (DateTime.Equals(this.startTime, value))
                {
                    return;
                }
                this.startTime = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.StartTime);
            }
        }

        /// <summary>
        /// 截止时间
        /// </summary>
        public DateTime EndTime
        {
            get
            {
                return this.endTime;
            }
            set
            {
                if (DateTime.Equals(this.endTime, value))
                {
                    return;
                }
                this.endTime = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.EndTime);
            }
        }

        /// <summary>
        /// 查询记录条数
        /// </summary>
        public int LimitCount
        {
            get
            {
                return this.limitCount;
            }
            set
            {
                if (this.limitCount == value)
                {
                    return;
                }
                this.limitCount = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.LimitCount);
            }
        }

        /// <summary>
        /// 服务IP地址
        /// </summary>
        public System.Collections.Generic.List<string> SvrIPList
        {
            get
            {
                return this.svrIPList;
            }
            set
            {
                // object.Equals on a List compares references. Assigning a new list with identical
                // contents still raises a change. Adding to or removing from the current list in
                // place never raises SvrIPList, because the reference stays the same. The getter
                // read here returns the same field.
                if (object.Equals(this.SvrIPList, value))
                {
                    return;
                }
                this.svrIPList = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.SvrIPList);
            }
        }

        /// <summary>
        /// 设备类型
        /// </summary>
        public Common.DevType.type DevType
        {
            get
            {
                return this.devType;
            }
            set
            {
                // Enums compare by underlying value. A value cast from an int outside the defined
                // members is stored and compared like any other.
                if (this.devType == value)
                {
                    return;
                }
                this.devType = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.DevType);
            }
        }

        #region 属性
        /// <summary>
        /// 设备ID
        /// </summary>
        private string devID;
        /// <summary>
        /// 单元ID
        /// </summary>
        private string unitID;
        /// <summary>
        /// 通道ID
        /// </summary>
        private string chlID;
        /// <summary>
        /// 关键字
        /// </summary>
        private string remark;
        /// <summary>
        /// 搜索模式
        /// </summary>
        private int searchMode;
        /// <summary>
        /// 距离今天天数
        /// </summary>
        private string nearDay;
        /// <summary>
        /// 起始时间
        /// </summary>
        private DateTime startTime;
        /// <summary>
        /// 截止时间
        /// </summary>
        private DateTime endTime;
        /// <summary>
        /// 搜索记录数
        /// </summary>
        private int limitCount;
        /// <summary>
        /// 服务器列表
        /// </summary>
        private System.Collections.Generic.List<string> svrIPList;
        /// <summary>
        /// 设备类型
        /// </summary>
        private DevType.type devType;
        #endregion
        #region 接口
        /// <summary>
        /// 属性改变事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The delegate is copied to a local before the null check, so a handler removed between
        /// the check and the call cannot leave a null to invoke. Handlers run synchronously on the
        /// thread that called the setter.
        /// </summary>
        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            var propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, eventArgs);
            }
        }
        #endregion
    }

    /// <summary>
    /// Criteria for a log query: a local-log switch, a server IP, three range choices (week, month,
    /// custom) with explicit start and end times, a log level, a device type and IDs, and a
    /// real-time switch. The three range booleans are separate properties, and no setter here
    /// clears the others, so nothing in this class keeps only one of them true.
    /// </summary>
    public class LogSearchModel : INotifyPropertyChanged
    {
        /// <summary>
        /// 本地日志
        /// </summary>
        public bool IsLoaclLog
        {
            get
            {
                return this.isLoaclLog;
            }
            set
            {
                if (this.isLoaclLog == value)
                {
                    return;
                }
                this.isLoaclLog = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.IsLoaclLog);
            }
        }

        /// <summary>
        /// 服务器IP
        /// </summary>
        public string SvrIP
        {
            get
            {
                return this.svrIP;
            }
            set
            {
                if (string.Equals(this.svrIP, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.svrIP = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.SvrIP);
            }
        }

        /// <summary>
        /// 本地日志，近一周
        /// </summary>
        public bool OneWeekLocalLog
        {
            get
            {
                return this.oneWeekLocalLog;
            }
            set
            {
                if (this.oneWeekLocalLog == value)
                {
                    return;
                }
                this.oneWeekLocalLog = value;
                // Setting this preset true leaves OneMonthLocalLog and CustomLocalLog as they are.
                // Each flag raises only its own change.
                this.OnPropertyChanged(PropertyChangedArgsCache.OneWeekLocalLog);
            }
        }

        /// <summary>
        /// 本地日志，近一月
        /// </summary>
        public bool OneMonthLocalLog
        {
            get
            {
                return this.oneMonthLocalLog;
            }
            set
            {
                if (this.oneMonthLocalLog == value)
                {
                    return;
                }
                this.oneMonthLocalLog = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.OneMonthLocalLog);
            }
        }

        /// <summary>
        /// 本地日志，自定义
        /// </summary>
        public bool CustomLocalLog
        {
            get
            {
                return this.customLocalLog;
            }
            set
            {
                if (this.customLocalLog == value)
                {
                    return;
                }
                this.customLocalLog = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.CustomLocalLog);
            }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                return this.startTime;
            }
            set
            {
                // This uses the same tick-only comparison as HisDataSearchModel.StartTime, so Kind
                // is ignored when deciding whether to notify.
                if (DateTime.Equals(this.startTime, value))
                {
                    return;
                }
                this.startTime = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.StartTime);
            }
        }

        /// <summary>
        /// 截止时间
        /// </summary>
        public DateTime EndTime
        {
            get
            {
                return this.endTime;
            }
            set
            {
                if (DateTime.Equals(this.endTime, value))
                {
                    return;
                }
                this.endTime = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.EndTime);
            }
        }

        /// <summary>
        /// 日志级别
        /// </summary>
        public DevLogItem.LogLeaver DevLogLevel
        {
            get
            {
                return this.devLogLevel;
            }
            set
            {
                // The level is compared by underlying value, so the out-of-range default set by
                // the constructor is replaced, with a notification, by any other level.
                if (this.devLogLevel == value)
                {
                    return;
                }
                this.devLogLevel = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.DevLogLevel);
            }
        }

        /// <summary>
        /// 设备类型
        /// </summary>
        public Common.DevType.type DevType
        {
            get
            {
                return this.devType;
            }
            set
            {
                if (this.devType == value)
                {
                    return;
                }
                this.devType = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.DevType);
            }
        }

        public string DevID
        {
            get
            {
                return this.devID;
            }
            set
            {
                if (string.Equals(this.devID, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.devID = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.DevID);
            }
        }

        public string UnitID
        {
            get
            {
                return this.unitID;
            }
            set
            {
                if (string.Equals(this.unitID, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.unitID = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.UnitID);
            }
        }

        public string ChlID
        {
            get
            {
                return this.chlID;
            }
            set
            {
                if (string.Equals(this.chlID, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.chlID = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.ChlID);
            }
        }

        /// <summary>
        /// 实时获取设备日志
        /// </summary>
        public bool RealTimeDevLog
        {
            get
            {
                return this.realTimeDevLog;
            }
            set
            {
                if (this.realTimeDevLog == value)
                {
                    return;
                }
                this.realTimeDevLog = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.RealTimeDevLog);
            }
        }



        /// <summary>
        /// The defaults select local logs with the one-week range. OneMonthLocalLog, CustomLocalLog
        /// and RealTimeDevLog stay false, and SvrIP and the three ID strings stay null. The time
        /// window matches HisDataSearchModel: from midnight thirty days back to the moment of
        /// construction.
        /// </summary>
        public LogSearchModel()
        {
            this.isLoaclLog = true;
            this.oneWeekLocalLog = true;
            this.startTime = DateTime.Now.Date.AddDays(-30);
            this.endTime = DateTime.Now;
            // A cast lets any int be stored in an enum even when no named member has that value,
            // so -100 is held as-is. A later DevLogLevel assignment of any other value raises a
            // change.
            this.devLogLevel = (DevLogItem.LogLeaver)(-100);
        }

        #region 属性
        /// <summary>
        /// 本地日志
        /// </summary>
        private bool isLoaclLog;
        /// <summary>
        /// 服务器IP
        /// </summary>
        private string svrIP;
        /// <summary>
        /// 近一周日志
        /// </summary>
        private bool oneWeekLocalLog;
        /// <summary>
        /// 近一月日志
        /// </summary>
        private bool oneMonthLocalLog;
        /// <summary>
        /// 自定义日志
        /// </summary>
        private bool customLocalLog;
        /// <summary>
        /// 开始时间
        /// </summary>
        private DateTime startTime;
        /// <summary>
        /// 截止时间
        /// </summary>
        private DateTime endTime;
        /// <summary>
        /// 日志级别
        /// </summary>
        private DevLogItem.LogLeaver devLogLevel;
        /// <summary>
        /// 设备类型
        /// </summary>
        private DevType.type devType;
        /// <summary>
        /// 设备ID
        /// </summary>
        private string devID;
        /// <summary>
        /// 单元ID
        /// </summary>
        private string unitID;
        /// <summary>
        /// 通道ID
        /// </summary>
        private string chlID;
        /// <summary>
        /// 实时获取日志
        /// </summary>
        private bool realTimeDevLog;
        #endregion
        #region 接口
        /// <summary>
        /// 属性改变事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This uses the same local-copy pattern as HisDataSearchModel, guarding the invoke against
        /// a handler removed after the null check. Handlers run synchronously on the setter's
        /// thread.
        /// </summary>
        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            var propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, eventArgs);
            }
        }
        #endregion
    }
}
