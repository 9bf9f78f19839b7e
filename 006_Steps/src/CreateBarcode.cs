/*
 * Collects a starting barcode and a From–To row range for generating barcodes in bulk. OnShowParam
 * only seeds the To box from EndIndex. OnGetParam checks the text and the range, and on success
 * sets StartBarcode, StartIndex and EndIndex.
 */
using Common;

namespace Steps
{
    /// <summary>
    /// 批量生成条码：起始条码(末 4 位为流水号)与要填的行范围(从 1 起)
    /// </summary>
    public class CreateBarcode : ParamDialog
    {
        private readonly System.Windows.Forms.TextBox txtStart;
        private readonly System.Windows.Forms.NumericUpDown numStart = new System.Windows.Forms.NumericUpDown();
        private readonly System.Windows.Forms.NumericUpDown numEnd = new System.Windows.Forms.NumericUpDown();

        public SysConfigParam SysConfig { get; set; } = new SysConfigParam();
        public string StartBarcode { get; private set; } = string.Empty;
        public int StartIndex { get; private set; } = 1;
        public int EndIndex { get; set; } = 1;

        public CreateBarcode()
        {
            Text = Common.Resource.Resource.barcode;
            txtStart = AddText(Common.Resource.Resource.barcode);
            numStart.Minimum = 1;
            numStart.Maximum = 100000;
            numEnd.Minimum = 1;
            numEnd.Maximum = 100000;
            AddRow("From", numStart);
            AddRow("To", numEnd);
        }

        protected override void OnShowParam()
        {
            // Values below 1 are raised to 1, the control's minimum.
            numEnd.Value = System.Math.Max(1, EndIndex);
        }

        protected override bool OnGetParam()
        {
            string start = txtStart.Text.Trim();
            uint serial;
            // The input is refused when the text has fewer than 4 characters or its last 4 are not
            // an unsigned number. It is also refused when To is before From, or when BarcodeLength
            // is above 0 and the text length differs from it. For example, "AB0012" passes with
            // serial 12 when BarcodeLength is 0 or 6, but fails when it is 8.
            if (start.Length < 4 || !uint.TryParse(start.Substring(start.Length - 4), out serial) || numEnd.Value < numStart.Value
                || (SysConfig.sysSet.BarcodeLength > 0 && start.Length != SysConfig.sysSet.BarcodeLength))
            {
                System.Windows.Forms.MessageBox.Show(Common.Resource.Resource.barcode);
                return false;
            }
            StartBarcode = start;
            StartIndex = (int)numStart.Value;
            EndIndex = (int)numEnd.Value;
            return true;
        }
    }
}
