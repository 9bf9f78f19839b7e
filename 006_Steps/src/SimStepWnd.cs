/*
 * Edits a simulation step's data, mode and multiplier. bReadOnly turns editing off through
 * EnableEdit. A null SimParam shows the defaults of a new SimStepParam.
 */
using Common;

namespace Steps
{
    /// <summary>
    /// 模拟工步：模拟数据文件、方式与倍率
    /// </summary>
    public class SimStepWnd : ParamDialog
    {
        private readonly System.Windows.Forms.TextBox txtData, txtMode, txtMult;

        public SimStepParam SimParam { get; set; }

        public SimStepWnd(bool bReadOnly)
        {
            EnableEdit = !bReadOnly;
            Text = StepType.Text(StepType.type.Sim);
            txtData = AddText("Data");
            txtMode = AddText("Mode");
            txtMult = AddText("x");
        }

        protected override void OnShowParam()
        {
            SimStepParam p = SimParam ?? new SimStepParam();
            txtData.Text = p.SimData;
            txtMode.Text = p.SimModeStr;
            txtMult.Text = p.SimMult.ToString();
        }

        protected override bool OnGetParam()
        {
            double mult;
            // Only the multiplier is checked. Data and mode are taken as trimmed text, even when
            // empty.
            if (!double.TryParse(txtMult.Text, out mult))
            {
                System.Windows.Forms.MessageBox.Show(Common.Resource.Resource.valueEmpty);
                return false;
            }
            // A new object replaces SimParam, so an object the caller handed in is not modified.
            SimParam = new SimStepParam { SimData = txtData.Text.Trim(), SimModeStr = txtMode.Text.Trim(), SimMult = mult };
            return true;
        }
    }
}
