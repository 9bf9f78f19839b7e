using Common;
using Common.Resource;
using static Common.SysStepLimit;
using System;
using System.ComponentModel;

namespace WpfCommon.Models.Step
{
    [Serializable]
    public class OtherParamItem : INotifyPropertyChanged
    {
        private type _type = type.None;
        public type ParamType
        {
            get => _type;
            set
            {
                if (_type == value) return;
                _type = value;
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(ParamType)));
            }
        }

        private string _value;
        public string Value
        {
            get => _value;
            set
            {
                if (string.Equals(_value, value, StringComparison.Ordinal)) return;
                _value = value;
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(Value)));
            }
        }

        private string _value2;
        public string Value2
        {
            get => _value2;
            set
            {
                if (string.Equals(_value2, value, StringComparison.Ordinal)) return;
                _value2 = value;
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(Value2)));
            }
        }

        private object _objValue;
        public object ObjectValue
        {
            get => _objValue;
            set
            {
                if (Equals(_objValue, value))
                {
                    return;
                }
                _objValue = value;
                OnObjectValueChanged();
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(ObjectValue)));
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }

        private void OnObjectValueChanged()
        {
            if (ObjectValue is RecordStep)
            {
                Value = ObjectValue.ToString();
            }
        }

        public static string Text(type type)
        {
            string name = string.Empty;
            switch (type)
            {
                case type.Tim:
                    name = Resource.time;
                    break;
                case type.Vol:
                    name = Resource.volt;
                    break;
                case type.Cur:
                    name = Resource.curr;
                    break;
                case type.AuxTim:
                    name = Resource.auxTime;
                    break;
                case type.VoltAux:
                    name = Resource.auxVolt;
                    break;
                case type.TempAux:
                    name = Resource.auxTemp;
                    break;
                case type.VoltL:
                    name = Resource.VoltL;
                    break;
                case type.VoltH:
                    name = Resource.VoltH;
                    break;
                case type.CurL:
                    name = Resource.currL;
                    break;
                case type.CurH:
                    name = Resource.currH;
                    break;
                case type.CapH:
                    name = Resource.capH;
                    break;
                case type.EngH:
                    name = Resource.engH;
                    break;
                case type.VolSingleL:
                    name = Resource.singleVoltL;
                    break;
                case type.VolSingleH:
                    name = Resource.singleVoltH;
                    break;
                case type.TempL:
                    name = Resource.tempL;
                    break;
                case type.TempH:
                    name = Resource.tempH;
                    break;
            }
            return name;
        }
    }
}
