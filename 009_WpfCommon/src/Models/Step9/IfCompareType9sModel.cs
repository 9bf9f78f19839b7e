/*
 * Holds one If-comparison choice that is either a CutoffValueItem type or a parameter value, and
 * the two setters keep the two exclusive. ToString shows the parameter value when one is set, and
 * otherwise the text for the type.
 */
using Common;
using PropertyChanged;
using System;
using System.ComponentModel;

namespace WpfCommon.Models.Step9
{
    [Serializable]
    [AddINotifyPropertyChangedInterface]
    public class IfCompareType9sModel
    {
        public CutoffValueItem.Type CompareType
        {
            get => _compareType;
            set
            {
                if (_compareType == value) return;
                // This must run before the assignment below, because the ParamValue setter resets
                // _compareType to _default and this order then overwrites that reset. If
                // ParamValue is already null, that setter returns early and no reset happens.
                ParamValue = null;
                this._compareType = value;
            }
        }

        public ParamValueBase ParamValue
        {
            get => _paramValue;
            set
            {
                if (Equals(_paramValue, value)) return;
                _compareType = CutoffValueItem.Type._default;
                this._paramValue = value;

            }
        }

        private CutoffValueItem.Type _compareType;
        private ParamValueBase _paramValue;

        public IfCompareType9sModel(CutoffValueItem.Type type)
        {
            _compareType = type;
        }
        public IfCompareType9sModel(ParamValueBase param)
        {
            _paramValue = param;
        }

        public override string ToString()
        {
            if (_paramValue != null)
                return _paramValue.ToString();
            return CutoffValueItem.Text(_compareType);
        }
    }
}
