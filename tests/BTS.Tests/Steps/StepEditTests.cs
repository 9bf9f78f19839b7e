/*
 * Drives the WinForms step editor through its private step list grid and checks how step types,
 * loaded limits, other limit values and the start step number reach the grid or the file. NewEdit
 * builds a shown editor from a fresh config with constant current constant voltage charge enabled,
 * and Grid reaches the editor's private panel and that panel's grid by reflection. Each test
 * disposes its editor through using.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Common;
using Steps;
using Xunit;

namespace BTS.Tests.Steps
{
    public class StepEditTests
    {
        static DataGridView Grid(StepEdit edit)
        {
            // GetField returns null for a missing name, so renaming either private field makes
            // GetValue throw a NullReferenceException here, not a compile error.
            object panel = typeof(StepEdit).GetField("stepListPanelNormal", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(edit);
            return (DataGridView)typeof(StepListPanel).GetField("dataGridView1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
        }

        static StepEdit NewEdit()
        {
            SysConfigParam config = new SysConfigParam();
            config.Init();
            // 设置中启用恒流恒压充电
            config.sysSet.ListStepType.Add(StepType.type.CCCVChg);
            StepEdit edit = new StepEdit(config, DevType.type.normal, 1, StepEdit.type.edit);
            edit.Show();
            // Pumps the message queue once so that messages queued by Show are handled before any
            // test touches the grid.
            Application.DoEvents();
            return edit;
        }

        /// <summary>
        /// 空的编辑器: 在第一行工步名称的下拉中选恒流恒压充电, 该行的电流、电压与截止电流格可编辑
        /// </summary>
        [DisplayFact]
        public void TypePickedInEmptyRowUnlocksItsCells()
        {
            using (StepEdit edit = NewEdit())
            {
                DataGridView grid = Grid(edit);
                // Grid columns are looked up by the display text of their limit type, so the same
                // text must name both the column and the key.
                grid.CurrentCell = grid.Rows[0].Cells[SysStepLimit.Text(SysStepLimit.type.StepType)];
                Assert.True(grid.BeginEdit(false));
                ((ComboBox)grid.EditingControl).SelectedItem = StepType.Text(StepType.type.CCCVChg);
                // Committing the combo box value ends the type edit; any unlocking of the row's
                // other cells has to follow from this commit.
                Assert.True(grid.EndEdit());
                foreach (SysStepLimit.type t in new[] { SysStepLimit.type.LimitCurr, SysStepLimit.type.LimitVolt, SysStepLimit.type.CutoffCurr })
                {
                    grid.CurrentCell = grid.Rows[0].Cells[SysStepLimit.Text(t)];
                    // BeginEdit returns false for a read-only cell, so this assertion is the real
                    // check that each of the three cells is editable; EndEdit closes the edit
                    // before the next cell is chosen.
                    Assert.True(grid.BeginEdit(false));
                    grid.EndEdit();
                }
            }
        }

        /// <summary>
        /// 打开工步文件, 各值在其列中; 改一个值后保存, 文件中为改后的值, 其余不变
        /// </summary>
        [DisplayFact]
        public void LoadedStepEditedAndSaved()
        {
            string path = Path.Combine(Path.GetTempPath(), "StepEditTests.xml");
            Step step = new Step();
            // Three steps: a 30 rest, a CC charge at 0.5 with cut-off voltage 4.15, and an END, so
            // that row 0 and row 1 each carry values in different columns.
            StepItem rest = new StepItem(StepType.type.Rest) { StepID = 1 };
            rest.Limit.limitTime = "30";
            StepItem chg = new StepItem(StepType.type.CCChg) { StepID = 2 };
            chg.Limit.limitCurr = "0.5";
            chg.Limit.cutoffVolt = "4.15";
            step.ListStep.Add(rest);
            step.ListStep.Add(chg);
            step.ListStep.Add(new StepItem(StepType.type.END) { StepID = 3 });
            Assert.True(new XmlStep().SaveFile(path, step, ""));

            using (StepEdit edit = NewEdit())
            {
                // The path is set before loading so that the later SaveStep has a file to write
                // to; the reload at the end reads this same path.
                edit.StepFilePath = path;
                edit.SetStep(new XmlStep().LoadFile(path, ""), false);
                DataGridView grid = Grid(edit);
                string curr = SysStepLimit.Text(SysStepLimit.type.LimitCurr);
                Assert.Equal("30", grid.Rows[0].Cells[SysStepLimit.Text(SysStepLimit.type.LimitTime)].FormattedValue);
                Assert.Equal("0.5", grid.Rows[1].Cells[curr].FormattedValue);
                Assert.Equal("4.15", grid.Rows[1].Cells[SysStepLimit.Text(SysStepLimit.type.CutoffVolt)].FormattedValue);

                // Sets the cell value directly, without an editing control, so only the current of
                // row 1 changes.
                grid.Rows[1].Cells[curr].Value = "0.6";
                // SaveStep is private and returns a bool; false is passed as its only argument.
                Assert.True((bool)typeof(StepEdit).GetMethod("SaveStep", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(edit, new object[] { false }));
            }

            Step saved = new XmlStep().LoadFile(path, "");
            // Time, cut-off voltage and the END step are checked alongside the new 0.6 to show
            // that the other values came back unchanged.
            Assert.Equal("30", saved.ListStep[0].Limit.limitTime);
            Assert.Equal("0.6", saved.ListStep[1].Limit.limitCurr);
            Assert.Equal("4.15", saved.ListStep[1].Limit.cutoffVolt);
            Assert.Equal(StepType.type.END, saved.ListStep[2].StepTypee);
            File.Delete(path);
        }

        /// <summary>
        /// 其他值中的限界値1、限界値2 与同名的列一样, 写入限界表达式1、2
        /// </summary>
        [DisplayFact]
        public void OtherLimitExpressionsFillTheSlotsOfTheirColumns()
        {
            using (StepEdit edit = NewEdit())
            {
                object panel = typeof(StepEdit).GetField("stepListPanelNormal", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(edit);
                ConditionStep limit1 = new ConditionStep();
                ConditionStep limit2 = new ConditionStep();
                OtherValue other = new OtherValue(new SysConfigParam(), 0);
                other.ListStepValue.Add(new StepValueParam { Type = SysStepLimit.type.限界値1, Value2 = limit1 });
                other.ListStepValue.Add(new StepValueParam { Type = SysStepLimit.type.限界値2, Value2 = limit2 });
                StepLimitItem limit = new StepLimitItem();
                // Assert.Same requires the same ConditionStep objects in the limit item, not
                // copies of them.
                typeof(StepListPanel).GetMethod("GetOtherStepValue", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { other, limit });
                Assert.Same(limit1, limit.LimitExpression1);
                Assert.Same(limit2, limit.LimitExpression2);
            }
        }

        /// <summary>
        /// 隐藏控制步骤ID的文件, 编辑器显示控制步骤: 起始工步 2 前夹着一个控制步骤, 编辑器中为 3
        /// </summary>
        [DisplayFact]
        public void StartStepIDShiftedPastControlStepBeforeIt()
        {
            // The start step is numbered without control steps: Rest 1 is 1, dcirCtrl 2 is
            // skipped, and Rest 3 is 2, so start 2 is the row with StepID 3.
            Step step = new Step { HideCtrlStep = true, StartStepID = 2 };
            step.ListStep.Add(new StepItem(StepType.type.Rest) { StepID = 1 });
            step.ListStep.Add(new StepItem(StepType.type.dcirCtrl) { StepID = 2 });
            step.ListStep.Add(new StepItem(StepType.type.Rest) { StepID = 3 });
            step.ListStep.Add(new StepItem(StepType.type.END) { StepID = 4 });

            using (StepEdit edit = NewEdit())
            {
                edit.SetStep(step, false);
                NumericUpDown start = (NumericUpDown)typeof(StepEdit).GetField("numericUpDownStartStepID", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(edit);
                Assert.Equal(3, start.Value);
            }
        }
    }
}
