/*
 * Holds three flags for one step limit parameter type and shows the type through
 * SysStepLimit.Text, as the display model does.
 */
using Common;

namespace WpfCommon.Models.Config
{
    /// <summary>
    /// 步序参数必输项
    /// </summary>
    public class DataGridStepParamMustModel
    {
        public bool IsGlobal { get; set; }
        public bool IsOneStep { get; set; }
        public bool WarnOnly { get; set; }

        public SysStepLimit.type ParamType { get; set; }
        public override string ToString()
        {
            return SysStepLimit.Text(this.ParamType);
        }
    }
}
