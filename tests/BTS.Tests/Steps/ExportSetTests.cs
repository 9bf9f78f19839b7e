/*
 * Drives the report export windows through their event handlers and checks the settings they
 * store. ExportSet handlers are private, so Invoke reaches them by reflection. Load runs before
 * OK, as it would when the window opens. The ExportCustom test shows the window, lets its messages
 * run, then reads the edited report back through SaveConfig twice.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Common;
using Common.Nda;
using Steps;
using Xunit;

namespace BTS.Tests.Steps
{
    public class ExportSetTests
    {
        /// <summary>
        /// Looks up a non-public instance method by name and calls it. A wrong name makes GetMethod
        /// return null, and the call then fails with NullReferenceException.
        /// </summary>
        static void Invoke(object wnd, string name, params object[] args)
        {
            wnd.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wnd, args);
        }

        /// <summary>
        /// 报表来自 Excel 文件时没有分层报表: 保存的分层报表改为自定义报表
        /// </summary>
        [DisplayFact]
        public void ExcelFileTurnsLayerReportIntoCustomReport()
        {
            using (ExportSet wnd = new ExportSet())
            {
                wnd.FileType = BackupParam.FileType.ExcelFile;
                wnd.ExportTypee = SystemDA.ExportType.LayerReport;
                // Load runs first so that OK works on a window set up from FileType and
                // ExportTypee.
                Invoke(wnd, "ExportSet_Load", wnd, EventArgs.Empty);
                Invoke(wnd, "btnOK_Click", wnd, EventArgs.Empty);
                Assert.Equal(SystemDA.ExportType.CustomReport, wnd.ExportTypee);
            }
        }

        /// <summary>
        /// 自定义报表窗口显示报表设置, 改动后 SaveConfig 写回: 表名、范围、勾选的数据项及其顺序
        /// </summary>
        [DisplayFact]
        public void CustomReportEditsAreSaved()
        {
            CustomReportParam report = new CustomReportParam();
            report.Init();
            report.CycleTableName = "cycles";
            report.AllCycle = false;
            report.CycleFrom = 2;
            report.CycleTo = 9;
            report.DicStepDisplayTitle[Curve.AxisType.LineVoltage] = "U";

            using (ExportCustom wnd = new ExportCustom(System.Drawing.Point.Empty, report, null))
            {
                wnd.Show();
                // DoEvents runs the messages queued by Show, so the grids are filled before
                // SaveConfig reads them.
                Application.DoEvents();
                wnd.SaveConfig();
                CustomReportParam saved = wnd.CustomReport;
                Assert.Equal("cycles", saved.CycleTableName);
                Assert.False(saved.AllCycle);
                Assert.Equal(2u, saved.CycleFrom);
                Assert.Equal(9u, saved.CycleTo);
                // With no cycle items chosen by the test, the saved list is expected to equal
                // Curve.DefaultCycleAxisCollege, and the full list to equal
                // Curve.AllCustomCycleAxis.
                Assert.Equal(Curve.DefaultCycleAxisCollege, saved.ListCycleDisplay.ToArray());
                Assert.Equal(Curve.AllCustomCycleAxis, saved.ListAllCycleDisplay.ToArray());
                Assert.Equal("U", saved.DicStepDisplayTitle[Curve.AxisType.LineVoltage]);
                Assert.Equal(2, saved.ListCurve.Count);

                // 全选行(第 0 行)勾选后全部循环数据项都勾选
                DataGridView grid = (DataGridView)typeof(ExportCustom).GetField("dataGridViewCycle", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(wnd);
                // The grid field is private, so reflection sets the cell value directly and then
                // calls SaveConfig again.
                grid.Rows[0].Cells[0].Value = true;
                wnd.SaveConfig();
                Assert.Equal(Curve.AllCustomCycleAxis, wnd.CustomReport.ListCycleDisplay.ToArray());
                // EnableDispose is set before Close in both tests that close the window.
                wnd.EnableDispose = true;
                wnd.Close();
            }
        }
    }
}
