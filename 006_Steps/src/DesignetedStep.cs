/*
 * Asks for a range of step numbers, From to To inclusive, each between 1 and 65535.
 */
namespace Steps
{
    /// <summary>
    /// 应用到指定工步：起止工步号
    /// </summary>
    public class DesignetedStep : ParamDialog
    {
        private readonly System.Windows.Forms.NumericUpDown numFrom = new System.Windows.Forms.NumericUpDown();
        private readonly System.Windows.Forms.NumericUpDown numTo = new System.Windows.Forms.NumericUpDown();

        public int From { get; private set; } = 1;
        public int To { get; private set; } = 1;

        public DesignetedStep()
        {
            numFrom.Minimum = 1;
            numFrom.Maximum = 65535;
            numTo.Minimum = 1;
            numTo.Maximum = 65535;
            AddRow("From", numFrom);
            AddRow("To", numTo);
        }

        protected override bool OnGetParam()
        {
            // The dialog refuses To below From, while equal values select a single step. From and
            // To start at 1 and change only when the save succeeds.
            if (numTo.Value < numFrom.Value)
            {
                System.Windows.Forms.MessageBox.Show(Common.Resource.Resource.valueEmpty);
                return false;
            }
            From = (int)numFrom.Value;
            To = (int)numTo.Value;
            return true;
        }
    }
}
