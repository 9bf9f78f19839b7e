/*
 * Wraps an RtParam for binding. VarName, CanEditVarName, Index and Description behave as in the
 * DfParam wrapper, and it adds a display name capped at seven characters and a read-only precision
 * format.
 */
using Common;
using System.ComponentModel;
using PropertyChanged;

namespace WpfCommon.Models.Step9
{
    [AddINotifyPropertyChangedInterface]
    public class RtParam9sModel
    {
        private RtParam _rtParam;

        public int Index { get; set; }

        public string VarName
        {
            get => _rtParam == null ? string.Empty : _rtParam.Name;
            set
            {
                if (string.Equals(VarName, value)) return;
                if (_rtParam != null && (_rtParam.VarBuildInType == VarBuildIn.Type.None || _rtParam.VarBuildInType == VarBuildIn.Type.QCCellInput))
                {
                    // As in the DfParam wrapper, text from the ninth character on becomes AuxID if
                    // it is numeric; the name itself is never assigned.
                    if (value.Length >= 9)
                    {
                        var strAuxID = value.Substring(8);
                        if (ValueValidate.IsNumber(strAuxID))
                        {
                            _rtParam.AuxID = uint.Parse(strAuxID);
                        }
                    }
                }

            }
        }

        public bool CanEditVarName => _rtParam != null && (_rtParam.VarBuildInType == VarBuildIn.Type.None || _rtParam.VarBuildInType == VarBuildIn.Type.QCCellInput);

        public string DisplayName
        {
            get => _rtParam == null ? string.Empty : _rtParam.DisplayName;
            set
            {
                if (string.Equals(DisplayName, value)) return;
                if (_rtParam != null)
                {
                    // Longer text is cut to its first seven characters, so "Temperature" is stored
                    // as "Tempera", while text of seven or fewer characters is stored as given.
                    // When _rtParam is null, the value is dropped.
                    if (value.Length <= 7)
                    {
                        _rtParam.DisplayName = value;
                    }
                    else
                    {
                        _rtParam.DisplayName = value.Substring(0, 7);
                    }

                }
            }
        }

        /// <summary>
        /// 显示格式
        /// </summary>
        public string PrecisionFormat
        {
            get => _rtParam == null ? string.Empty : _rtParam.PrecisionFormat;
        }

        public string Description => _rtParam == null ? string.Empty : _rtParam.Description;

        public RtParam9sModel(RtParam rtParam)
        {
            _rtParam = rtParam;
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="rtParam"></param>
        public void SetParam(RtParam rtParam)
        {
            // Swaps the wrapped parameter by assigning the field directly; Index keeps its old
            // value.
            this._rtParam = rtParam;
        }

        public RtParam GetParam()
        {
            return _rtParam;
        }
    }
}
