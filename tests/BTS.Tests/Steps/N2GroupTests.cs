/*
 * Loads two conditions into an N2Group, deletes one row through the grid's context menu, then
 * checks that GetValue clears that condition in the TelletiaPrtSafe and keeps the other.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Common;
using Steps.TelletiaProtect.N2Group;
using Xunit;

namespace BTS.Tests.Steps
{
    public class N2GroupTests
    {
        /// <summary>
        /// Reads a private designer field of N2Group by reflection, cast to the expected control
        /// type.
        /// </summary>
        static T Field<T>(N2Group n2, string name)
        {
            return (T)typeof(N2Group).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(n2);
        }

        /// <summary>
        /// 载入 V1、V2 两个条件, 用右键菜单删掉 V1 的行, 取值后 V1 为空, V2 还在
        /// </summary>
        [DisplayFact]
        public void DeletedConditionIsClearedWhenValuesAreTaken()
        {
            TelletiaPrtSafe safe = new TelletiaPrtSafe { V1 = new SecondGroupV1(), V2 = new SecondGroupV2() };
            using (N2Group n2 = new N2Group())
            {
                n2.Init(true, SystemSet.StartMode.Normal);
                n2.SetValue(safe, 0);
                n2.Show();
                DataGridView grid = Field<DataGridView>(n2, "dataGridViewCondition");
                // Row 0 holds V1, and making it the current cell is what the delete item acts on.
                grid.CurrentCell = grid.Rows[0].Cells[0];
                // 右键菜单的来源表格: Mono 只在右键点击时设它
                ContextMenuStrip menu = Field<ContextMenuStrip>(n2, "contextMenuStrip1");
                typeof(ContextMenuStrip).GetMethod("SetSourceControl", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { grid });
                menu.Show(grid, new Point(5, 5));
                Field<ToolStripMenuItem>(n2, "MenuItemDelete").PerformClick();
                // After the delete, V2's row has moved up to row 0.
                Assert.Equal(ExpressionN2Group.Text(ExpressionN2Group.type.V2), grid.Rows[0].Cells[0].Value);

                // GetValue writes the grid back, setting the deleted V1 to null while V2 stays.
                n2.GetValue(safe);
                Assert.Null(safe.V1);
                Assert.NotNull(safe.V2);
            }
        }
    }
}
