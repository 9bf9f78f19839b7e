/*
 * Holds the show/hide state of thirteen column headers for the signal list of the DBC editor and
 * keeps it in one stored setting under "DbcDataEditSigMenuDisplay", separate from the message-list
 * setting. InitListHeadDisplay loads the stored column types through GetAllParamDisplay and maps
 * each one onto a property while a flag stops SaveListDisplay from writing back. Each later
 * property change rebuilds the visible list in a fixed order, writes it as dash-joined integers,
 * calls RefreshDisplayMenuEvent and raises PropertyChanged. Several properties pair with ColType
 * members of other names, and each pairing must be the same in InitListHeadDisplay and
 * SaveListDisplay.
 */
using Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace WpfStep.ViewModel.NetComm
{
    /// <summary>
    /// Instances start with every column hidden, because all thirteen backing fields are false
    /// until InitListHeadDisplay runs.
    /// </summary>
    public class DbcDataEditSigHeadDisplay : INotifyPropertyChanged
    {
        /// <summary>
        /// Callback run after each successful save. As a plain delegate field, a new assignment
        /// replaces the previous handler instead of adding to it. It is not called during
        /// InitListHeadDisplay.
        /// </summary>
        public System.Action RefreshDisplayMenuEvent;

        public event PropertyChangedEventHandler PropertyChanged;

        #region 属性

        /// <summary>
        /// Visible column types in the fixed order that SaveListDisplay uses; InitListHeadDisplay
        /// replaces it with the freshly parsed list.
        /// </summary>
        private List<Common.DbcView.ColType> _listParamDisplay = new List<Common.DbcView.ColType>();

        private bool _StartBit;
        private bool _BitWidth;
        private bool _EndianType;
        private bool _factory;
        private bool _offset;
        private bool _unit;
        private bool _ValueType;
        private bool _CtrlSigType;
        private bool _MultiplexorValue;
        private bool _min;
        private bool _max;
        private bool _receiver;
        private bool _comment;

        public bool IsColVisibleStartBit
        {
            get { return _StartBit; }
            set
            {
                // Each setter returns early on an unchanged value, then stores it, saves, and only
                // then raises PropertyChanged. A repeated assignment of the same value therefore
                // causes neither a write nor a refresh.
                if (_StartBit == value)
                {
                    return;
                }
                _StartBit = value;
                SaveListDisplay();
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsColVisibleStartBit)));
            }
        }

        public bool IsColVisibleBitWidth
        {
            get { return _BitWidth; }
            set
            {
                if (_BitWidth == value)
                {
                    return;
                }
                _BitWidth = value;
                SaveListDisplay();

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsColVisibleBitWidth)));
            }
        }

       /// <summary>
       /// Paired with ColType.Order in both load and save.
       /// </summary>
       public bool IsColVisibleEndianType
        {
            get { return _EndianType; }
            set
            {
                if (_EndianType == value)
                {
                    return;
                }
                _EndianType = value;
                SaveListDisplay();

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsColVisibleEndianType)));
            }
        }

        /// <summary>
        /// Backed by _factory and paired with ColType.ChangeRatio in both load and save.
        /// </summary>
        public bool IsColVisibleFactor
        {
            get { return _factory; }
            set
            {
                if (_factory == value)
                {
                    return;
                }
                _factory = value;
                SaveListDisplay();
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsColVisibleFactor)));
            }
        }

        /// <summary>
        /// Paired with ColType.ChangeOffset in both load and save.
        /// </summary>
        public bool IsColVisibleOffset
        {
            get { return _offset; }
            set
            {
                if (_offset == value)
                {
                    return;
                }
                _offset = value;
                SaveListDisplay();
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsColVisibleOffset)));
            }
        }

        public bool IsColVisibleUnit
        {
            get { return _unit; }
            set
            {
                if (_unit == value)
                {
                    return;
                }
                _unit = value;
                SaveListDisplay();
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsColVisibleUnit)));
            }
        }

        /// <summary>
        /// Paired with ColType.Signed in both load and save.
        /// </summary>
        public bool IsColVisibleValueType
        {
            get { return _ValueType; }
            set 
            { 
                 if (_ValueType == value)
                {
                    return;
                }
                _ValueType = value;
                SaveListDisplay();

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsColVisibleValueType)));
            }
        }

        /// <summary>
        /// Paired with ColType.CtrolSignalType in both load and save.
        /// </summary>
        public bool IsColVisibleCtrlSigType
        {
            get { return _CtrlSigType; }
            set
            {
                if (_CtrlSigType == value)
                {
                    return;
                }
                _CtrlSigType = value;
                SaveListDisplay();

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsColVisibleCtrlSigType)));
            }
        }

        public bool IsColVisibleMultiplexorValue
        {
            get { return _MultiplexorValue; }
            set
            {
                if (_MultiplexorValue == value)
                {
                    return;
                }
                _MultiplexorValue = value;
                SaveListDisplay();

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsColVisibleMultiplexorValue)));
            }
        }

        public bool IsColVisibleMin
        {
            get { return _min; }
            set
            {
                if (_min == value)
                {
                    return;
                }
                _min = value;
                SaveListDisplay();

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsColVisibleMin)));
            }
        }

        public bool IsColVisibleMax
        {
            get { return _max; }
            set
            {
                if (_max == value)
                {
                    return;
                }
                _max = value;
                SaveListDisplay();

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsColVisibleMax)));
            }
        }

        public bool IsColVisibleReceiver
        {
            get { return _receiver; }
            set
            {
                if (_receiver == value)
                {
                    return;
                }
                _receiver = value;
                SaveListDisplay();

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsColVisibleReceiver)));
            }
        }

        public bool IsColVisibleComment
        {
            get { return _comment; }
            set
            {
                if (_comment == value)
                {
                    return;
                }
                _comment = value;
                SaveListDisplay();

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsColVisibleComment)));
            }
        }
        #endregion


        #region 列表列表显示初始化

        /// <summary>
        /// 显示的所有类型
        /// </summary>
        /// <returns></returns>
        private List<Common.DbcView.ColType> GetAllParamDisplay()
        {
            string strParamName = "DbcDataEditSigMenuDisplay";

            // The empty string is the default text given to Read. Any text that is returned is
            // split and parsed below.
            string strDisplay = WpfCommon.BTSAuto81.Read(strParamName, "", 1024);

            string[] listStr = strDisplay.Split('-');

            List<Common.DbcView.ColType> list = new List<Common.DbcView.ColType>();
            foreach (string str1 in listStr)
            {
                int value = 0;
                // Non-numeric parts and zeros are dropped, so "2-0-abc-5" gives the types with
                // values 2 and 5. The cast does not check that a number is a defined ColType, and
                // duplicates are kept.
                if (int.TryParse(str1, out value))
                {
                    if (value == 0)
                    {
                        continue;
                    }

                    list.Add((Common.DbcView.ColType)value);
                }
            }

            // Nothing usable, for example the empty string written when every signal column is
            // hidden, means the default signal column set is used. So hiding all columns is not
            // kept across a reload.
            if (list.Count == 0)
            {
                list.AddRange(Common.DbcView.DbcFileEditSigColType);
            }

            return list;
        }

        /// <summary>
        /// 显示的菜单
        /// </summary>
        
        public void InitListHeadDisplay()
        {
            // Stops each setter's call to SaveListDisplay from writing during loading.
            // PropertyChanged is still raised for every value that actually changes.
            listDisplayIniting = true;
            try
            {
                // Replaces the list object rather than filling it; SaveListDisplay later clears
                // and refills whichever list is current.
                this._listParamDisplay = GetAllParamDisplay();

                 IsColVisibleStartBit = this._listParamDisplay.Contains(Common.DbcView.ColType.StartBit);
                 IsColVisibleBitWidth = this._listParamDisplay.Contains(Common.DbcView.ColType.BitWidth);
                 // If the ColType paired with a property differs between here and SaveListDisplay,
                 // that column's state is saved under one type and read back from another, so the
                 // column would reset on reload.
                 IsColVisibleEndianType = this._listParamDisplay.Contains(Common.DbcView.ColType.Order);
                 IsColVisibleFactor = this._listParamDisplay.Contains(Common.DbcView.ColType.ChangeRatio);
                 IsColVisibleOffset = this._listParamDisplay.Contains(Common.DbcView.ColType.ChangeOffset);
                 IsColVisibleUnit = this._listParamDisplay.Contains(Common.DbcView.ColType.Unit);
                 IsColVisibleValueType = this._listParamDisplay.Contains(Common.DbcView.ColType.Signed);
                 IsColVisibleCtrlSigType = this._listParamDisplay.Contains(Common.DbcView.ColType.CtrolSignalType);
                 IsColVisibleMultiplexorValue = this._listParamDisplay.Contains(Common.DbcView.ColType.MultiplexorValue);
                 IsColVisibleMin = this._listParamDisplay.Contains(Common.DbcView.ColType.MinValue);
                 IsColVisibleMax = this._listParamDisplay.Contains(Common.DbcView.ColType.MaxValue);
                 IsColVisibleReceiver = this._listParamDisplay.Contains(Common.DbcView.ColType.Receiver);
                 IsColVisibleComment = this._listParamDisplay.Contains(Common.DbcView.ColType.Comment);
            }
            catch (Exception ex)
            {
                // Logged and swallowed. Any properties already set keep their new values, and the
                // flag below is still cleared.
                LogFile.LogErr(ex.ToString());
            }
            listDisplayIniting = false;
        }

        /// <summary>
        /// Guard shared by InitListHeadDisplay and SaveListDisplay; a plain field with no locking.
        /// </summary>
        private bool listDisplayIniting = false;


        #endregion

        #region 保存显示类型

        public void SaveListDisplay()
        {
            try
            {
                if (listDisplayIniting)
                {
                    return;
                }

                // Cleared and refilled in property order, so the stored sequence is always this
                // fixed order whatever the toggle order was.
                this._listParamDisplay.Clear();

                if (IsColVisibleStartBit)
                {
                    this._listParamDisplay.Add(Common.DbcView.ColType.StartBit);
                }
                if (IsColVisibleBitWidth)
                {
                    this._listParamDisplay.Add(Common.DbcView.ColType.BitWidth);
                }
                if (IsColVisibleEndianType)
                {
                    this._listParamDisplay.Add(Common.DbcView.ColType.Order);
                }
                if (IsColVisibleFactor)
                {
                    this._listParamDisplay.Add(Common.DbcView.ColType.ChangeRatio);
                }
                if (IsColVisibleOffset)
                {
                    this._listParamDisplay.Add(Common.DbcView.ColType.ChangeOffset);
                }
                if (IsColVisibleUnit)
                {
                    this._listParamDisplay.Add(Common.DbcView.ColType.Unit);
                }
                if (IsColVisibleValueType)
                {
                    this._listParamDisplay.Add(Common.DbcView.ColType.Signed);
                }
                if (IsColVisibleCtrlSigType)
                {
                    this._listParamDisplay.Add(Common.DbcView.ColType.CtrolSignalType);
                }
                if (IsColVisibleMultiplexorValue)
                {
                    this._listParamDisplay.Add(Common.DbcView.ColType.MultiplexorValue);
                }
                if (IsColVisibleMin)
                {
                    this._listParamDisplay.Add(Common.DbcView.ColType.MinValue);
                }
                if (IsColVisibleMax)
                {
                    this._listParamDisplay.Add(Common.DbcView.ColType.MaxValue);
                }
                if (IsColVisibleReceiver)
                {
                    this._listParamDisplay.Add(Common.DbcView.ColType.Receiver);
                }
                if (IsColVisibleComment)
                {
                    this._listParamDisplay.Add(Common.DbcView.ColType.Comment);
                }
                 
                // Joins the integer values with '-' and trims the final dash: three visible types
                // with values 1, 2 and 9 give "1-2-9", and none visible gives an empty string.
                string strGroup = string.Empty;
                foreach (var item in this._listParamDisplay)
                {
                    strGroup += ((int)item).ToString() + "-";
                }
                
                string strParamName = "DbcDataEditSigMenuDisplay";
                WpfCommon.BTSAuto81.Write(strParamName, strGroup.TrimEnd('-'));


                // Fires only after Write returned normally. A thrown exception jumps to the catch,
                // so no refresh happens for a failed save.
                if (RefreshDisplayMenuEvent != null)
                {
                    RefreshDisplayMenuEvent();
                }
            }
            catch (Exception ex)
            {

                // Errors are logged and not rethrown, so the calling setter still raises
                // PropertyChanged even though the setting may not have been written.
                LogFile.LogErr(ex.ToString());
            }
        }
        #endregion

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // Copies the handler to a local before testing it, so a subscriber removed between the
            // test and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
    }


}
