/*
 * Picks the auxiliary channel number that a condition uses. The title comes from CndType at show
 * time, so CndType must be set before showing. The entry must be a non-negative int and is stored
 * back as normalized text.
 */
using Common;

namespace Steps
{
    /// <summary>
    /// 条件所用的辅助通道号
    /// </summary>
    public class SelectAuxID : ParamDialog
    {
        private readonly System.Windows.Forms.TextBox txtAuxID;

        public Channel Chl { get; set; }
        public ConditionStep.type CndType { get; set; }
        /// <summary>
        /// 选中的辅助通道号(文字)
        /// </summary>
        public string CurrChlID { get; set; } = string.Empty;

        public SelectAuxID()
        {
            txtAuxID = AddText("AuxID");
        }

        protected override void OnShowParam()
        {
            // The title is set here rather than in the constructor because CndType is only
            // assigned after construction.
            Text = ConditionStep.Text(CndType);
            txtAuxID.Text = CurrChlID;
        }

        protected override bool OnGetParam()
        {
            int id;
            if (!int.TryParse(txtAuxID.Text, out id) || id < 0)
            {
                System.Windows.Forms.MessageBox.Show(Common.Resource.Resource.valueEmpty);
                return false;
            }
            // Formatting the parsed value normalizes the text: "007" or " 7 " becomes "7".
            CurrChlID = id.ToString();
            return true;
        }
    }
}
