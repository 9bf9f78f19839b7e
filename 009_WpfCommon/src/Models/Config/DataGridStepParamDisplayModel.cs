/*
 * Pairs an editable flag with a step limit parameter type, which is shown through
 * SysStepLimit.Text.
 */
using Common;

namespace WpfCommon.Models.Config
{
    public class DataGridStepParamDisplayModel
    {
        public bool IsEditable { get; set; }
        public SysStepLimit.type ParamType { get; set; }
        public override string ToString()
        {
            return SysStepLimit.Text(this.ParamType);
        }
    }
}
