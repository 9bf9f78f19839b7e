/*
 * Provides bindable row objects for result lists. HisDataRecord describes one stored data set: a
 * selection flag, a row index, server and device identifiers, start and end times kept as text, a
 * record count, a test ID, a keyword and a barcode. It raises PropertyChanged through
 * PropertyChangedArgsCache whenever a setter receives a different value. LocalLogRecord is built
 * from one local log line, split on the ">>>" separator into time, operation type, user and up to
 * three message parts. Those parsed values are fixed after construction and raise no
 * notifications, while Index and Message stay settable and notify.
 */
using System;
using System.ComponentModel;
using BTS;
using Common;
namespace WpfBTS.ViewModel
{
    /// <summary>
    /// 历史数据记录集
    /// </summary>
    public class HisDataRecord : INotifyPropertyChanged
    {
        /// <summary>
        /// 是否选择
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                if (this.isSelected == value)
                {
                    return;
                }
                this.isSelected = value;
                // Equal values return early, so checking an already checked row raises nothing.
                // The event uses the shared IsSelected entry from PropertyChangedArgsCache.
                this.OnPropertyChanged(PropertyChangedArgsCache.IsSelected);
            }
        }

        /// <summary>
        /// 索引
        /// </summary>
        public int Index
        {
            get
            {
                return this.index;
            }
            set
            {
                if (this.index == value)
                {
                    return;
                }
                this.index = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.Index);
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
        /// 设备类型
        /// </summary>
        public DevType.type DevType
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
                // The comparison is ordinal and case-sensitive, with null equal to null. The same
                // rule applies to every string property of this class.
                if (string.Equals(this.devID, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.devID = value;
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
        /// 开始时间
        /// </summary>
        public string StartTime
        {
            // Times are kept as strings and compared ordinally, so no date parsing happens here.
            // The text shows exactly as assigned, and two different spellings of the same instant
            // count as different values.
            get
            {
                return this.startTime;
            }
            set
            {
                if (string.Equals(this.startTime, value, StringComparison.Ordinal))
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
        public string EndTime
        {
            get
            {
                return this.endTime;
            }
            set
            {
                if (string.Equals(this.endTime, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.endTime = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.EndTime);
            }
        }

        /// <summary>
        /// 记录条数
        /// </summary>
        public uint RecordCount
        {
            // RecordCount is unsigned, so a negative count cannot be represented. Zero is stored
            // and notified like any other change.
            get
            {
                return this.recordCount;
            }
            set
            {
                if (this.recordCount == value)
                {
                    return;
                }
                this.recordCount = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.RecordCount);
            }
        }

        /// <summary>
        /// 测试ID
        /// </summary>
        public uint TestID
        {
            get
            {
                return this.testID;
            }
            set
            {
                if (this.testID == value)
                {
                    return;
                }
                this.testID = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.TestID);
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
        /// 试件条码
        /// </summary>
        public string BarCode
        {
            get
            {
                return this.barCode;
            }
            set
            {
                if (string.Equals(this.barCode, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.barCode = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.BarCode);
            }
        }


        #region 属性
        /// <summary>
        /// 是否选择
        /// </summary>
        private bool isSelected;
        /// <summary>
        /// 索引
        /// </summary>
        private int index;
        /// <summary>
        /// 服务器IP
        /// </summary>
        private string svrIP;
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
        /// 开始时间
        /// </summary>
        private string startTime;
        /// <summary>
        /// 截止时间
        /// </summary>
        private string endTime;
        /// <summary>
        /// 记录条数
        /// </summary>
        private uint recordCount;
        /// <summary>
        /// 测试ID
        /// </summary>
        private uint testID;
        /// <summary>
        /// 关键字
        /// </summary>
        private string remark;
        /// <summary>
        /// 试件条码
        /// </summary>
        private string barCode;
        #endregion
        #region 接口
        /// <summary>
        /// 属性改变事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The delegate is copied to a local before the null check and invoked synchronously, as in
        /// the search models.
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
    /// 本地日志历史记录
    /// </summary>
    public class LocalLogRecord : INotifyPropertyChanged
    {
        /// <summary>
        /// 索引
        /// </summary>
        public int Index
        {
            get
            {
                return this.index;
            }
            set
            {
                if (this.index == value)
                {
                    return;
                }
                this.index = value;
                // The constructor never sets Index, so it starts at 0 until assigned. Each change
                // notifies through the cached Index entry.
                this.OnPropertyChanged(PropertyChangedArgsCache.Index);
            }
        }

        /// <summary>
        /// Splits one log line on "&gt;&gt;&gt;" and fills fields by position: part 0 is the time,
        /// 1 the operation type, 2 the user, and 3 to 5 the three message parts. Anything after the
        /// sixth part is ignored, fields with no matching part stay null, and LogType stays at its
        /// zero value. Worked example: "10:05&gt;&gt;&gt;2&gt;&gt;&gt;u1&gt;&gt;&gt;open" gives
        /// Time "10:05", LogType (LogAction.LogType)2, User "u1" and Msg1 "open", leaving Msg2 and
        /// Msg3 null. A null line throws NullReferenceException at Split.
        /// </summary>
        public LocalLogRecord(string str)
        {
            // RemoveEmptyEntries drops empty fields, which shifts every later value one slot left.
            // For example, "10:05>>>>>>u1" yields only two parts, so "u1" is read as the type and
            // User stays null.
            var parts = str.Split(new[] { ">>>" }, StringSplitOptions.RemoveEmptyEntries);
            var count = parts.Length;
            if (count > 0)
            {
                this.Time = parts[0];
            }
            if (count > 1)
            {
                int intType;
                // The TryParse result is not checked. Text that is not an int leaves intType at 0,
                // so the type becomes the enum's zero value. A parsed number is cast even if no
                // LogType member has that value.
                int.TryParse(parts[1], out intType);
                this.LogType = (LogAction.LogType)intType;
            }
            if (count > 2)
            {
                this.User = parts[2];
            }
            if (count > 3)
            {
                this.Msg1 = parts[3];
            }
            if (count > 4)
            {
                this.Msg2 = parts[4];
            }
            if (count > 5)
            {
                this.Msg3 = parts[5];
            }
        }

        /// <summary>
        /// 操作类型
        /// </summary>
        public LogAction.LogType LogType
        {
            get;
            // Only the constructor assigns this, through the private setter, and no
            // PropertyChanged is raised, so a bound view sees the parsed value unchanged for the
            // record's life. Time, User and Msg1 to Msg3 behave the same way.
            private set;
        }

        /// <summary>
        /// 操作时间
        /// </summary>
        public string Time
        {
            get;
            private set;
        }

        /// <summary>
        /// 操作用户
        /// </summary>
        public string User
        {
            get;
            private set;
        }

        /// <summary>
        /// 操作消息
        /// </summary>
        public string Message
        {
            get
            {
                return this.message;
            }
            // Unlike the parsed fields, Message is not filled by the constructor. It starts null
            // and changes only through this setter, which notifies on each different value.
            set
            {
                if (string.Equals(this.message, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.message = value;
                this.OnPropertyChanged(PropertyChangedArgsCache.Message);
            }
        }

        /// <summary>
        /// 消息(1)
        /// </summary>
        public string Msg1
        {
            get;
            private set;
        }

        /// <summary>
        /// 消息(2)
        /// </summary>
        public string Msg2
        {
            get;
            private set;
        }

        /// <summary>
        /// 消息(3)
        /// </summary>
        public string Msg3
        {
            get;
            private set;
        }

        #region 属性
        /// <summary>
        /// 索引
        /// </summary>
        private int index;
        /// <summary>
        /// 操作消息
        /// </summary>
        private string message;
        #endregion

        #region 接口
        /// <summary>
        /// 属性改变事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The delegate is copied to a local so a handler removed between the null check and the
        /// call cannot cause a null invoke. Handlers run synchronously on the thread that called
        /// the setter.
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
