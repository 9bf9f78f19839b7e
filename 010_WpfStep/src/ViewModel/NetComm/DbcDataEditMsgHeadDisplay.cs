/*
 * Holds the show/hide state of six column headers for the message list of the DBC editor and keeps
 * it in one stored setting. InitListHeadDisplay reads that setting through GetAllParamDisplay and
 * sets the six IsColVisible properties while a flag stops SaveListDisplay from writing back. After
 * that, each property change rebuilds the list of visible column types, writes it as dash-joined
 * integers under "DbcDataEditMsgMenuDisplay", calls RefreshDisplayMenuEvent and raises
 * PropertyChanged. Until InitListHeadDisplay runs, all six backing fields are false.
 */
using Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace WpfStep.ViewModel.NetComm
{
    /// <summary>
    /// DBC编辑标题菜单
    /// </summary>
    public class DbcDataEditMsgHeadDisplay : INotifyPropertyChanged
    {
        /// <summary>
        /// Callback run after each successful save. It is a plain delegate field, so assigning it
        /// replaces any earlier handler. It is not run during InitListHeadDisplay, because the save
        /// is skipped there.
        /// </summary>
        public System.Action RefreshDisplayMenuEvent;

        public event PropertyChangedEventHandler PropertyChanged;

        #region 属性

        /// <summary>
        /// Visible column types in a fixed order; SaveListDisplay rebuilds it in place and
        /// InitListHeadDisplay replaces it with a new list.
        /// </summary>
        private List<Common.DbcView.ColType> _listParamDisplay = new List<Common.DbcView.ColType>();

        private bool _id;
        private bool _frametype;
        private bool _frameformat;
        private bool _dlc;
        private bool _txmsg;
        private bool _comment;

        public bool IsColVisibleID
        {
            get { return _id; }
            // Every setter in this class follows one pattern: an unchanged value returns before
            // any save or notification, and the save runs before PropertyChanged, so handlers see
            // a setting that has already been written unless the write failed.
            set
            {
                if (_id == value)
                {
                    return;
                }
                _id = value;
                SaveListDisplay();

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsColVisibleID)));
            }
        }

        public bool IsColVisibleFrameType
        {
            get { return _frametype; }
            set
            {
                if (_frametype == value)
                {
                    return;
                }
                _frametype = value;
                SaveListDisplay();

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsColVisibleFrameType)));
            }
        }

        public bool IsColVisibleFrameFormat
        {
            get { return _frameformat; }
            set
            {
                if (_frameformat == value)
                {
                    return;
                }
                _frameformat = value;
                SaveListDisplay();

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsColVisibleFrameFormat)));
            }
        }

        public bool IsColVisibleDLC
        {
            get { return _dlc; }
            set
            {
                if (_dlc == value)
                {
                    return;
                }
                _dlc = value;
                SaveListDisplay();

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsColVisibleDLC)));
            }
        }

        public bool IsColVisibleTransmitter
        {
            get { return _txmsg; }
            set
            {
                if (_txmsg == value)
                {
                    return;
                }
                _txmsg = value;
                SaveListDisplay();

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsColVisibleTransmitter)));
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
            string strParamName = "DbcDataEditMsgMenuDisplay";

            // Passes an empty string as the default text; whatever text comes back goes through
            // the same parsing below.
            string strDisplay = WpfCommon.BTSAuto81.Read(strParamName, "", 1024);

            string[] listStr = strDisplay.Split('-');

            List<Common.DbcView.ColType> list = new List<Common.DbcView.ColType>();
            foreach (string str1 in listStr)
            {
                int value = 0;
                // Parts that are not integers are skipped and 0 is ignored, so "3-0-x-7" yields
                // the types with values 3 and 7. The cast does not check that the number is a
                // defined ColType.
                if (int.TryParse(str1, out value))
                {
                    if (value == 0)
                    { 
                        continue;
                    }

                    list.Add((Common.DbcView.ColType)value);
                }
            }

            // An empty setting or an all-zero one falls back to the default message column set.
            // This includes the empty string that SaveListDisplay writes when every column is
            // hidden, so a fully hidden state comes back as the defaults on the next load.
            if (list.Count == 0)
            {
                list.AddRange(Common.DbcView.DbcFileEditMsgColType);
            }

            return list;
        }

        /// <summary>
        /// 显示的菜单
        /// </summary>
        
        public void InitListHeadDisplay()
        {
            // While this flag is set, each setter below still raises PropertyChanged but
            // SaveListDisplay returns at once. Loading therefore neither rewrites the setting nor
            // fires RefreshDisplayMenuEvent.
            listDisplayIniting = true;
            try
            {
                this._listParamDisplay = GetAllParamDisplay();

                 // A setter only acts when its value changes, so a column already in the wanted
                 // state raises no notification.
                 IsColVisibleID = this._listParamDisplay.Contains(Common.DbcView.ColType.MessageId);
                 IsColVisibleFrameType = this._listParamDisplay.Contains(Common.DbcView.ColType.FrameType);
                 IsColVisibleFrameFormat = this._listParamDisplay.Contains(Common.DbcView.ColType.FrameFormat);
                 IsColVisibleDLC = this._listParamDisplay.Contains(Common.DbcView.ColType.Dlc);
                 IsColVisibleTransmitter = this._listParamDisplay.Contains(Common.DbcView.ColType.Transmitter);
                 IsColVisibleComment = this._listParamDisplay.Contains(Common.DbcView.ColType.Comment);
            }
            catch (Exception ex)
            { 
                // The exception is logged and swallowed. Properties set before the failure keep
                // their new values, and the flag is still cleared below because the catch does not
                // rethrow.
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
                // Rebuilt from the properties in this fixed order, so the stored order never
                // depends on the order in which the columns were toggled.
                this._listParamDisplay.Clear();

                if (IsColVisibleID)
                { 
                    this._listParamDisplay.Add(Common.DbcView.ColType.MessageId);
                }
                if (IsColVisibleFrameType)
                {
                    this._listParamDisplay.Add(Common.DbcView.ColType.FrameType);
                }
                if (IsColVisibleFrameFormat)
                {
                    this._listParamDisplay.Add(Common.DbcView.ColType.FrameFormat);
                }
                if (IsColVisibleDLC)
                { 
                    this._listParamDisplay.Add(Common.DbcView.ColType.Dlc);
                }
                if (IsColVisibleTransmitter)
                {
                    this._listParamDisplay.Add(Common.DbcView.ColType.Transmitter);
                }

                if (IsColVisibleComment)
                { 
                    this._listParamDisplay.Add(Common.DbcView.ColType.Comment);
                }
                 
                // Joins the integer values with '-' and trims the trailing dash: two visible types
                // with values 1 and 4 give "1-4", and no visible types give an empty string.
                string strGroup = string.Empty;
                foreach (var item in this._listParamDisplay)
                {
                    strGroup += ((int)item).ToString() + "-";
                }
                 
                string strParamName = "DbcDataEditMsgMenuDisplay"; 
                WpfCommon.BTSAuto81.Write(strParamName, strGroup.TrimEnd('-'));


                // Reached only if Write did not throw; otherwise the catch below logs the error
                // and the refresh is skipped.
                if (RefreshDisplayMenuEvent != null)
                { 
                    RefreshDisplayMenuEvent();
                }
            }
            catch (Exception ex)
            {

                // Errors are logged and not rethrown, so the property setter that called this
                // still goes on to raise PropertyChanged.
                LogFile.LogErr(ex.ToString());
            }
        }
        #endregion

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // Copies the handler to a local before the null check, so an unsubscription between
            // the check and the call cannot leave it null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
    }
}
