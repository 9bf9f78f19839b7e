/*
 * Edits custom variables in a name and type grid, loaded from the Grouping passed to the
 * constructor, or from a new empty one if that is null. OnOk replaces Groups with a Grouping
 * rebuilt from the grid rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common;

namespace Steps
{
    /// <summary>
    /// 自定义变量编辑：每行一个变量（名称、计算类型）
    /// </summary>
    public class EditGroup : GridEditDialog
    {
        public enum ShowType
        {
            Normal,
            CellClick,
        }

        public Grouping Groups { get; private set; }

        public ShowType ShowMode { get; set; } = ShowType.Normal;

        public EditGroup(Grouping groups)
            : base(Common.Resource.Resource.CustomVar, Common.Resource.Resource.Name, "Type")
        {
            Groups = groups ?? new Grouping();
            foreach (CustomVar item in Groups.ListCusGroup)
            {
                _grid.Rows.Add(item.Name, item.CusType.ToString());
            }
        }

        protected override void OnOk()
        {
            Grouping g = new Grouping();
            foreach (DataGridViewRow row in _grid.Rows)
            {
                string name = row.Cells[0].Value as string;
                byte type;
                // Blank names are skipped and names are trimmed. When a name is already taken,
                // only its first row is kept. A type that is not a number from 0 to 255 becomes 0.
                // For example, rows (V1, 2), ( V1 , 5) and (blank, 3) give one variable, V1, of
                // type 2.
                if (!string.IsNullOrWhiteSpace(name) && g.ListCusGroup.All(p => p.Name != name.Trim()))
                {
                    byte.TryParse(row.Cells[1].Value as string, out type);
                    g.ListCusGroup.Add(new CustomVar { Name = name.Trim(), CusType = type });
                }
            }
            Groups = g;
        }
    }
}
