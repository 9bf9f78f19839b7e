/*
 * Edits environment chamber setpoints: temperature, humidity, flow, pressure, air pressure and
 * bar. Values are stored in base units and shown in the units of SysConfig.SysUnit. OnShowParam
 * converts each stored value into display text, and OnGetParam converts the edited text back, so
 * both directions use the same unit set. Humidity is never converted.
 */
using Common;

namespace Steps
{
    /// <summary>
    /// 环境(温箱)参数：温度、湿度、流量、压力、气压，按系统单位显示
    /// </summary>
    public class EnvironmentWnd : ParamDialog
    {
        private readonly System.Windows.Forms.TextBox txtTemp, txtHumidity, txtFlow, txtPress, txtAirPress, txtBar;

        public SysConfigParam SysConfig { get; set; } = new SysConfigParam();
        public EnvironmentParam Environment { get; set; }
        public BmsTriggerSendSignal.SrcType EditType { get; set; } = BmsTriggerSendSignal.SrcType.StepOther;

        public EnvironmentWnd()
        {
            Text = Common.Resource.Resource.environmentParam;
            txtTemp = AddText(EnvironmentParam.Text(EnvironmentParam.Type.Temp));
            txtHumidity = AddText(Unit.type.Humidity.ToString());
            txtFlow = AddText(EnvironmentParam.Text(EnvironmentParam.Type.Flow));
            txtPress = AddText(EnvironmentParam.Text(EnvironmentParam.Type.Press));
            txtAirPress = AddText(EnvironmentParam.Text(EnvironmentParam.Type.AirPress));
            txtBar = AddText(EnvironmentParam.Text(EnvironmentParam.Type.Bar));
        }

        protected override void OnShowParam()
        {
            // When Environment is null, the boxes show the defaults of a new EnvironmentParam.
            EnvironmentParam p = Environment ?? new EnvironmentParam();
            SystemUnit u = SysConfig.SysUnit;
            txtTemp.Text = u.ToDisplayValueStr(p.Temp, Unit.type.Temp);
            txtHumidity.Text = p.Humidity;
            // Flow, pressure, air pressure and bar get their unit kind from
            // EnvironmentParam.GetUnit, while temperature uses the temperature unit directly.
            txtFlow.Text = u.ToDisplayValueStr(p.Flow, EnvironmentParam.GetUnit(EnvironmentParam.Type.Flow));
            txtPress.Text = u.ToDisplayValueStr(p.Press, EnvironmentParam.GetUnit(EnvironmentParam.Type.Press));
            txtAirPress.Text = u.ToDisplayValueStr(p.AirPress, EnvironmentParam.GetUnit(EnvironmentParam.Type.AirPress));
            txtBar.Text = u.ToDisplayValueStr(p.Bar, EnvironmentParam.GetUnit(EnvironmentParam.Type.Bar));
        }

        protected override bool OnGetParam()
        {
            // All six boxes must pass CheckNumber before any value is converted. The first failure
            // ends the save and leaves Environment unchanged.
            foreach (System.Windows.Forms.TextBox box in new[] { txtTemp, txtHumidity, txtFlow, txtPress, txtAirPress, txtBar })
            {
                if (!CheckNumber(box))
                {
                    return false;
                }
            }
            SystemUnit u = SysConfig.SysUnit;
            // A new object replaces Environment. It takes EditType as EditSrc and also holds the
            // unit set used for the conversion.
            Environment = new EnvironmentParam
            {
                Temp = u.ToBaseValueStr(txtTemp.Text, Unit.type.Temp),
                Humidity = txtHumidity.Text,
                Flow = u.ToBaseValueStr(txtFlow.Text, EnvironmentParam.GetUnit(EnvironmentParam.Type.Flow)),
                Press = u.ToBaseValueStr(txtPress.Text, EnvironmentParam.GetUnit(EnvironmentParam.Type.Press)),
                AirPress = u.ToBaseValueStr(txtAirPress.Text, EnvironmentParam.GetUnit(EnvironmentParam.Type.AirPress)),
                Bar = u.ToBaseValueStr(txtBar.Text, EnvironmentParam.GetUnit(EnvironmentParam.Type.Bar)),
                EditSrc = EditType,
                SysUnit = u,
            };
            return true;
        }
    }
}
