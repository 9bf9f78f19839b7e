using Common;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using Common.Resource;

namespace WpfCommon.Models.NetComm
{
    public class DataAddModel : INotifyPropertyChanged
    {
        private DataAddView _dataAddView = new DataAddView();
        //起始字节 长度
        public static byte DataAddIndexMax = 8; //最大为8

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

        public DataAddModel(DataAddView dataAddView)
        {
            this._dataAddView = dataAddView;
        }

        public DataAddView DataAddView
        {
            get
            {
                return this._dataAddView;
            }
        }

        public DataAddModel Clone()
        {
            return new DataAddModel(this._dataAddView.Clone());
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

        public string StartByte
        {
            get
            {
                return this._dataAddView.StartByte;
            }
            set
            {
                if (string.Equals(this.StartByte, value, StringComparison.Ordinal))
                {
                    return;
                }
                //文本修改
                //判断索引是否超
                if (!string.IsNullOrWhiteSpace(this.Len))
                {
                    Byte len = 0;
                    Byte.TryParse(this.Len, out len);
                    Byte index = 0;
                    Byte.TryParse(value,out index);
                    if (index + len > DataAddIndexMax)
                    {
                        this.Len = Math.Max(0, DataAddIndexMax - index).ToString();
                    }
                }
                this._dataAddView.StartByte = value;

                this.RaisePropertyChanged(PropertyNames.StartByte);
            }
        }

        public string Len
        {
            get
            {
                return this._dataAddView.Len;
            }
            set
            {
                if (string.Equals(this.Len, value, StringComparison.Ordinal))
                {
                   return;
                }
                else
                {
                    this._dataAddView.Len = value;
                    this.RaisePropertyChanged(PropertyNames.Len);
                }
            }
        }

        public string StepLen
        {
            get
            {
                return this._dataAddView.StepLen;
            }
            set
            {
                if (string.Equals(this.StepLen, value, StringComparison.Ordinal))
                {
                    return;
                }
                else
                {
                    Int64 data = 0;
                    if(!Int64.TryParse(value,out data))
                    {
                        ModelNoticeEvent?.Invoke(this, new MsgBoxEvent(string.Format(Resource2.InputRange, Int64.MinValue, Int64.MaxValue),
                        Common.Resource.Resource.warning, MsgBoxEvent.MsgType.Warning, MessageBoxButton.OK));
                    } 
                    else
                    {
                        _dataAddView.StepLen = value;
                    }   
                    this.RaisePropertyChanged(PropertyNames.StepLen);
                }
            }
        }

        public string Max
        {
            get
            {
                return this._dataAddView.Max;
            }
            set
            {
                if (string.Equals(this.Max, value, StringComparison.Ordinal))
                {
                   return;
                }
                else
                {
                    Int64 data = 0;
                    if(!Int64.TryParse(value,out data))
                    {
                        ModelNoticeEvent?.Invoke(this, new MsgBoxEvent(string.Format(Resource2.InputRange, Int64.MinValue, Int64.MaxValue),
                        Common.Resource.Resource.warning, MsgBoxEvent.MsgType.Warning, MessageBoxButton.OK));
                    } 
                    else
                    {
                        _dataAddView.Max = value;
                    }  
                    this.RaisePropertyChanged(PropertyNames.Max);
                }
            }
        }

        public string Enable
        {
            get
            {
                return this._dataAddView.GetEnable();
            }
            set
            {
                if (string.Equals(this.Enable, value, StringComparison.Ordinal))
                {
                    return;
                }
                else
                {
                    this._dataAddView.SetEnable(value);
                    this.RaisePropertyChanged(PropertyNames.Enable);
                }
            }
        }

        public string Order
        {
            get
            {
                return this._dataAddView.GetOrder();
            }
            set
            {
                if (string.Equals(this.Order, value, StringComparison.Ordinal))
                {
                    return;
                }
                else
                {
                    this._dataAddView.SetOrder(value);
                    this.RaisePropertyChanged(PropertyNames.Order);
                }
            }
        }

        public string DataFormat
        {
            get
            {
                return this._dataAddView.GetDataFormat();
            }
            set
            {
                if (string.Equals(this.DataFormat, value, StringComparison.Ordinal))
                {
                    return;
                }
                else
                {
                    this._dataAddView.SetDataFormat(value);
                    this.RaisePropertyChanged(PropertyNames.DataFormat);
                }
            }
        }

        [field: NonSerialized]

        public event PropertyChangedEventHandler PropertyChanged;

        public static event EventHandler<MsgBoxEvent> ModelNoticeEvent;
    }

}
