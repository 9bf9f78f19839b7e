/*
 * Edits a rate: Value changing over Time seconds. Value is kept in base units and shown through
 * SysUnit for UnitType, so UnitType and SysUnit must be set before showing. A null Param shows a
 * new RateParam for that unit type.
 */
using Common;

namespace Steps
{
    /// <summary>
    /// 变化率参数：在 Time 秒内变化 Value(按 UnitType 的系统单位显示)
    /// </summary>
    public class RateParamWnd : ParamDialog
    {
        private readonly System.Windows.Forms.TextBox txtValue, txtTime;

        public Unit.type UnitType { get; set; } = Unit.type.Volt;
        public RateParam Param { get; set; }
        public SystemUnit SysUnit { get; set; } = new SystemUnit();

        public RateParamWnd()
        {
            Text = SysStepLimit.Text(SysStepLimit.type.PressRate);
            txtValue = AddText(Common.Resource.Resource.value);
            txtTime = AddText(Unit.type.Time.ToString());
        }

        protected override void OnShowParam()
        {
            RateParam p = Param ?? new RateParam(UnitType);
            txtValue.Text = SysUnit.ToDisplayValueStr(p.Value, UnitType);
            txtTime.Text = p.Time.ToString();
        }

        protected override bool OnGetParam()
        {
            double time;
            // Time is parsed with plain double.TryParse and has no range check, so zero or a
            // negative time is accepted.
            if (!CheckNumber(txtValue) || !double.TryParse(txtTime.Text, out time))
            {
                return false;
            }
            // The displayed text is converted back with the same UnitType used to show it, so the
            // value round-trips in base units.
            Param = new RateParam(UnitType) { Value = SysUnit.ToBaseValue(txtValue.Text, UnitType), Time = time };
            return true;
        }
    }
}
