/*
 * Dialog for a condition that sets adapter parameters. Each grid row holds a write-function name
 * and its values joined by '/', and a check box sets whether the step still jumps afterwards.
 * OnShowParam loads an existing Param, or an empty default, into the grid. OnGetParam matches each
 * row's name against Adapter's write functions and builds a new condition.
 */
using System.Collections.Generic;
using System.Linq;
using Common;

namespace Steps
{
    /// <summary>
    /// 条件满足时设置转接板参数：每行一个写功能与它的值(多个值以 / 分隔)，以及设置后是否还跳转
    /// </summary>
    public class AdapterParamSetWnd : ParamDialog
    {
        private readonly System.Windows.Forms.CheckBox chkGoto;

        public int StepID { get; set; }
        public AdapterConfigInfo Adapter { get; set; } = new AdapterConfigInfo();
        public AdapterParamSetCondition Param { get; set; }

        public AdapterParamSetWnd()
        {
            Text = ConditionStep.Text(ConditionStep.type.AdapterParamSet);
            chkGoto = AddCheck(ConditionStep.Text(ConditionStep.jumpType.Execute_StepNumber));
            AddGrid(Common.Resource.Resource.SignalName, Common.Resource.Resource.value);
        }

        protected override void OnShowParam()
        {
            AdapterParamSetCondition p = Param ?? new AdapterParamSetCondition();
            chkGoto.Checked = p.HaveGoto;
            foreach (AdapterCtrlFunItem item in p.ListFunItem)
            {
                // A missing WriteFun shows as an empty name, and values ["1","2"] show as "1/2".
                _grid.Rows.Add(item.WriteFun == null ? string.Empty : item.WriteFun.FunName, string.Join("/", item.ListSetValue));
            }
        }

        protected override bool OnGetParam()
        {
            AdapterParamSetCondition p = new AdapterParamSetCondition { HaveGoto = chkGoto.Checked };
            foreach (string[] c in GridRows())
            {
                // Names must match exactly; if two functions share a name, the first one is used.
                WriteFunItems fun = Adapter.WriteFuns.ListWriteFunItem.FirstOrDefault(f => f.FunName == c[0]);
                if (fun == null)
                {
                    // An unknown name is shown in a message box, the dialog stays open and Param
                    // is not changed.
                    System.Windows.Forms.MessageBox.Show(c[0]);
                    return false;
                }
                // Splitting on '/' turns "1/2" back into ["1","2"].
                p.ListFunItem.Add(new AdapterCtrlFunItem { WriteFun = fun, ListSetValue = new List<string>(c[1].Split('/')) });
            }
            // Param is assigned only after every row has resolved, so a failure partway through
            // leaves the previous condition in place.
            Param = p;
            return true;
        }
    }
}
