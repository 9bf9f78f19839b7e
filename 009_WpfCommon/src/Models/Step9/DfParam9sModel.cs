/*
 * Wraps a DfParam so a view can bind to its name, description and index, with change notification
 * woven in by the PropertyChanged attribute. Editing VarName never renames the parameter. For the
 * None and QCCellInput built-in types it only reads a numeric tail of the text into AuxID, and
 * CanEditVarName reports that same condition.
 */
using Common;
using System.ComponentModel;
using PropertyChanged;

namespace WpfCommon.Models.Step9
{
    [AddINotifyPropertyChangedInterface]
    public class DfParam9sModel
    {
        private DfParam _dfParam;

        public int Index { get; set; }

        public string VarName
        {
            get => _dfParam == null ? string.Empty : _dfParam.Name;
            set
            {
                if (string.Equals(VarName, value)) return;
                if (_dfParam != null && (_dfParam.VarBuildInType == VarBuildIn.Type.None || _dfParam.VarBuildInType == VarBuildIn.Type.QCCellInput))
                {
                    // The text from the ninth character on is read as AuxID; for example
                    // "ABCDEFGH12" gives Substring(8) = "12" and AuxID 12. Shorter text or a
                    // non-numeric tail leaves AuxID unchanged.
                    if (value.Length >= 9)
                    {
                        var strAuxID = value.Substring(8);
                        if (ValueValidate.IsNumber(strAuxID))
                        {
                            _dfParam.AuxID = uint.Parse(strAuxID);
                        }
                    }
                }

            }
        }

        public bool CanEditVarName => _dfParam != null && (_dfParam.VarBuildInType == VarBuildIn.Type.None || _dfParam.VarBuildInType == VarBuildIn.Type.QCCellInput);

        public string Description => _dfParam == null ? string.Empty : _dfParam.Description;

        public DfParam9sModel(DfParam dfParam)
        {
            _dfParam = dfParam;
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="dfParam"></param>
        public void SetParam(DfParam dfParam)
        {
            this._dfParam = dfParam;
        }

        public DfParam GetParam()
        {
            return _dfParam;
        }

    }
}
