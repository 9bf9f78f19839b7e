/*
 * Edits the adapter write functions that a control step sends, one row per name and value.
 * OnShowParam shows each item's function name and its values as text. OnGetParam matches each
 * row's name to a function in Adapter.WriteFuns and rebuilds CtrlParam only if every row matches.
 */
using System.Collections.Generic;
using System.Linq;
using Common;

namespace Steps
{
    /// <summary>
    /// 控制工步写入转接板的自定义参数：每行一个写功能与它的值(多个值以逗号分隔)
    /// </summary>
    public class CtrlStepWriteMsgWnd : ParamDialog
    {
        public AdapterConfigInfo Adapter { get; set; } = new AdapterConfigInfo();
        public AdapterCtrlCustomParam CtrlParam { get; set; } = new AdapterCtrlCustomParam();

        public CtrlStepWriteMsgWnd()
        {
            Text = ControlStep.Text(ControlStep.CtrlType.AdapterCtrlStep);
            AddGrid(Common.Resource.Resource.SignalName, Common.Resource.Resource.value);
        }

        protected override void OnShowParam()
        {
            foreach (AdapterCtrlFunItem item in (CtrlParam ?? new AdapterCtrlCustomParam()).ListFunItem)
            {
                _grid.Rows.Add(item.WriteFun == null ? string.Empty : item.WriteFun.FunName, item.GetSetValueStr());
            }
        }

        protected override bool OnGetParam()
        {
            AdapterCtrlCustomParam param = new AdapterCtrlCustomParam();
            foreach (string[] c in GridRows())
            {
                // The match is an exact, case-sensitive comparison with FunName, and the first
                // function with that name is used. An unknown name stops the save and shows the
                // name.
                WriteFunItems fun = Adapter.WriteFuns.ListWriteFunItem.FirstOrDefault(f => f.FunName == c[0]);
                if (fun == null)
                {
                    System.Windows.Forms.MessageBox.Show(c[0]);
                    return false;
                }
                // "1,2,3" becomes three values and an empty cell becomes one empty value. The
                // parts are not trimmed.
                param.ListFunItem.Add(new AdapterCtrlFunItem { WriteFun = fun, ListSetValue = new List<string>(c[1].Split(',')) });
            }
            CtrlParam = param;
            return true;
        }
    }
}
