/*
 * Edits the temperature-flow protection list in a grid, one row per TempFlowItem, with columns in
 * the order the constructor adds them. OnShowParam copies TempFloww into the rows, and OnGetParam
 * parses the rows back into a new TempFlow. The AddGrid column order, the Rows.Add call and the
 * c[0]..c[7] indexes must therefore stay in step.
 */
using System.Globalization;
using Common;

namespace Steps
{
    /// <summary>
    /// 温度流量保护：每段一行，辅助通道(设备、单元、通道、辅助号)、温度区间、方式与流量
    /// </summary>
    public class TempFlowWnd : ParamDialog
    {
        public TempFlow TempFloww { get; set; }

        public TempFlowWnd()
        {
            Text = SysStepLimit.Text(SysStepLimit.type.BoxTemp);
            AddGrid("DevID", "UnitID", "ChlID", "AuxID", "TempL", "TempH", "Type", "Value");
        }

        protected override void OnShowParam()
        {
            // A null TempFloww is replaced by a new TempFlow, so showing the dialog before
            // anything is assigned does not throw.
            foreach (TempFlowItem item in (TempFloww ?? new TempFlow()).ListItem)
            {
                // The type column holds TempFlowItem.Text(item.T), and OnGetParam turns it back
                // with TextToType, so the two must agree on every type.
                _grid.Rows.Add(item.DevID, item.UnitID, item.ChlID, item.AuxID, item.TempL, item.TempH, TempFlowItem.Text(item.T), item.Value);
            }
        }

        protected override bool OnGetParam()
        {
            TempFlow flow = new TempFlow();
            foreach (string[] c in GridRows())
            {
                TempFlowItem item = new TempFlowItem();
                byte b;
                float f;
                // The IDs are bytes: "255" parses, but "256" or "-1" fails and rejects the whole
                // grid.
                if (!byte.TryParse(c[0], out b)) return false;
                item.DevID = b;
                if (!byte.TryParse(c[1], out b)) return false;
                item.UnitID = b;
                if (!byte.TryParse(c[2], out b)) return false;
                item.ChlID = b;
                if (!byte.TryParse(c[3], out b)) return false;
                item.AuxID = b;
                // Floats are read in the current culture, so "1,5" means 1.5 where a comma is the
                // decimal mark.
                if (!float.TryParse(c[4], NumberStyles.Float, CultureInfo.CurrentCulture, out f)) return false;
                item.TempL = f;
                if (!float.TryParse(c[5], NumberStyles.Float, CultureInfo.CurrentCulture, out f)) return false;
                item.TempH = f;
                item.T = TempFlowItem.TextToType(c[6]);
                if (!float.TryParse(c[7], NumberStyles.Float, CultureInfo.CurrentCulture, out f)) return false;
                item.Value = f;
                flow.ListItem.Add(item);
            }
            // This line runs only when every row parsed; any bad cell returns false above and
            // leaves the earlier TempFloww as it was.
            TempFloww = flow;
            return true;
        }
    }
}
