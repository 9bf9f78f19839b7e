using Common;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Text.RegularExpressions;
using static Common.Resource.Resource;

namespace WpfCommon.Models.NetComm
{
    public class BinMsgModel : INotifyPropertyChanged
    {
        private BinMsgView _binMsgView = new BinMsgView(false);

        [GeneratedCode("PropertyChanged.Fody", "3.4.0.0")]
        [DebuggerNonUserCode]
        protected void RaisePropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, eventArgs);
            }
        }

        public BinMsgModel(BinMsgView binMsgView)
        {
            this._binMsgView = binMsgView;
        }

        public BinMsgView BinMsgView
        {
            get
            {
                return this._binMsgView;
            }
        }

        public BinMsgModel Clone()
        {
            return new BinMsgModel(this._binMsgView.Clone());
        }

        private int index;
        public int Index
        {
            get
            {
                return this.index;
            }
            set
            {
                if (this.index != value)
                {
                    this.index = value;
                    this.RaisePropertyChanged(PropertyNames.Index);
                }
            }
        }

        public bool IsSelect
        {
            get
            {
                return this._binMsgView.Select;
            }
            set
            {
                if (this.IsSelect != value)
                {
                    this._binMsgView.Select = value;
                    this.RaisePropertyChanged(PropertyNames.IsSelect);
                }
            }
        }

        public string Name
        {
            get
            {
                return this._binMsgView.Name;
            }
            set
            {
                String pattern = "^[一-龥A-Za-z0-9+-+---_]+$";
                if (string.Equals(Name, value, StringComparison.Ordinal))
                {
                    return;
                }
                if (!Regex.IsMatch(value, pattern))
                {
                    ModelNoticeEvent?.Invoke(this, new MsgBoxEvent(TheInputFormatIsWrongOnlyChineseLettersNumbersAndUnderscoresCanBeInput, warning, MsgBoxEvent.MsgType.Warning, MessageBoxButton.OK));
                }
                else
                {
                    _binMsgView.Name = value;
                }
                this.RaisePropertyChanged(PropertyNames.Name);
            }
        }

        public string ID
        {
            get
            {
                return this._binMsgView.ID.ToString("X");
            }
            set
            {
                String pattern = "^[0-9A-Fa-f]+$";
                if (string.Equals(this.ID, value, StringComparison.Ordinal))
                {
                    return;
                }
                if (!Regex.IsMatch(value, pattern) || !UInt32.TryParse(value, System.Globalization.NumberStyles.HexNumber, null, out _))
                {
                    ModelNoticeEvent?.Invoke(this, new MsgBoxEvent(OnlyInputHexStr, warning, MsgBoxEvent.MsgType.Warning, MessageBoxButton.OK));
                }
                else
                {
                    UInt32 i = Convert.ToUInt32("0x" + value, 16);
                    if ((i > 2047) && (this._binMsgView.FrameType == 0))
                    {
                        this._binMsgView.FrameType = 1;
                    }

                    _binMsgView.ID = i;
                }
                this.RaisePropertyChanged(PropertyNames.FrameType);
                this.RaisePropertyChanged(PropertyNames.ID);
            }
        }

        public string Data
        {
            get
            {
                return this._binMsgView.strData;
            }
            set
            {
                if (!string.Equals(this.Data, value, StringComparison.Ordinal))
                {
                    this._binMsgView.strData = value;
                    this.RaisePropertyChanged(PropertyNames.Data);
                }
            }
        }

        public string FrameType
        {
            get
            {
                return this._binMsgView.GetFrameType();
            }
            set
            {
                if (!string.Equals(this.FrameType, value, StringComparison.Ordinal))
                {
                    uint ID = this._binMsgView.ID;
                    bool applyFrameType = true;

                    //标准帧
                    if (value.Equals(StandardFrame))
                    {
                        if (ID > 2047)
                        {
                            MsgBoxEvent msgboxResult = new MsgBoxEvent(Common.Resource.Resource1.MessageIDInvalid, ask, MsgBoxEvent.MsgType.Question, MessageBoxButton.YesNo);
                            ModelNoticeEvent?.Invoke(this, msgboxResult);
                            if (msgboxResult.Result == MessageBoxResult.Yes)
                            {
                                this._binMsgView.ID = 0x7FF;
                            }
                            else
                            {
                                applyFrameType = false;
                            }
                        }
                    }
                    if (applyFrameType)
                    {
                        this._binMsgView.SetFrameType(value);
                    }
                    this.RaisePropertyChanged(PropertyNames.FrameType);
                }
            }
        }

        public string SendType
        {
            get
            {
                return this._binMsgView.GetSendType();
            }
            set
            {
                if (string.Equals(this.SendType, value, StringComparison.Ordinal))
                {
                    return;
                }
                else
                {
                    this._binMsgView.SetSendType(value);
                    this.RaisePropertyChanged(PropertyNames.SendType);
                }
            }
        }

        public string SendNum
        {
            get
            {
                return this._binMsgView.SendNum;
            }
            set
            {
                if (string.Equals(this.SendNum, value, StringComparison.Ordinal))
                {
                   return;
                }
                else
                {
                    this._binMsgView.SendNum = value;
                    this.RaisePropertyChanged(PropertyNames.SendNum);
                }
            }
        }

        public string Interval
        {
            get
            {
                return this._binMsgView.Interval;
            }
            set
            {
                if (string.Equals(this.Interval, value, StringComparison.Ordinal))
                {
                    return;
                }
                else
                {
                    this._binMsgView.Interval = value;
                    this.RaisePropertyChanged(PropertyNames.Interval);
                }
            }
        }

        public bool FrameSendReadOnly
        {
            get => this._binMsgView.SendType == 1;
        }


        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public static event EventHandler<MsgBoxEvent> ModelNoticeEvent;
    }
}
