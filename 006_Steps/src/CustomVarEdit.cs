/*
 * Edits custom variables as rows of a name and a numeric type. OnGetParam builds a new Grouping
 * row by row. It refuses the whole save if any name is found by Grouping.GetSignalOrVar.
 */
using System.Collections.Generic;
using Common;

namespace Steps
{
    /// <summary>
    /// 自定义变量：每行一个名称与类型号；名称不能与信号、寄存器重名
    /// </summary>
    public class CustomVarEdit : ParamDialog
    {
        public List<DBC> ListDBC { get; set; } = new List<DBC>();
        public SMBUS Smbus { get; set; } = new SMBUS();
        public Grouping CusVarGroup { get; set; } = new Grouping();

        public CustomVarEdit()
        {
            Text = Common.Resource.Resource.VarParam;
            AddGrid(Common.Resource.Resource.SignalName, "Type");
        }

        protected override void OnShowParam()
        {
            foreach (CustomVar v in CusVarGroup.ListCusGroup)
            {
                _grid.Rows.Add(v.Name, v.CusType);
            }
        }

        protected override bool OnGetParam()
        {
            Grouping group = new Grouping();
            foreach (string[] c in GridRows())
            {
                byte t;
                // A type that is not a number from 0 to 255 is stored as 0.
                byte.TryParse(c[1], out t);
                // The lookup is given ListDBC, Smbus and the group built from the earlier rows,
                // not CusVarGroup. A match shows the name and leaves CusVarGroup unchanged.
                if (Grouping.GetSignalOrVar(c[0], ListDBC, Smbus, group) != null)
                {
                    System.Windows.Forms.MessageBox.Show(c[0]);
                    return false;
                }
                group.ListCusGroup.Add(new CustomVar { Name = c[0], CusType = t });
            }
            CusVarGroup = group;
            return true;
        }
    }
}
