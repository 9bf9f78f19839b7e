/*
 * Adds a curve with one voltage line to CurverConfigWnd, shows the window and calls its private
 * btnxOk_Click through reflection. Exactly that curve must remain in ListCurve.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Common;
using Common.Nda;
using Steps;
using Xunit;

namespace BTS.Tests.Steps
{
    public class CurverConfigWndTests
    {
        /// <summary>
        /// 曲线设置窗口打开时多一条空曲线; 确定后留下有曲线的, 空的去掉
        /// </summary>
        [DisplayFact]
        public void OkKeepsCurvesWithLines()
        {
            CurveParam curve = new CurveParam() { XType = Curve.AxisType.TotalTimevalue, LabelName = "V-t" };
            curve.ListYLine.Add(new CurveLineParam() { AxisType = Curve.AxisType.LineVoltage, YAxisType = Curve.YAxisType.YLeft, Color = Color.Red });
            using (CurverConfigWnd wnd = new CurverConfigWnd(null))
            {
                wnd.ListCurve.Add(curve);
                wnd.Show();
                // Runs the messages queued by Show before the OK handler is invoked.
                Application.DoEvents();
                // Called by name, with the window as sender, so renaming the handler breaks this
                // test.
                typeof(CurverConfigWnd).GetMethod("btnxOk_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wnd, new object[] { wnd, EventArgs.Empty });
                Assert.Single(wnd.ListCurve);
                Assert.Equal("V-t", wnd.ListCurve[0].LabelName);
                Assert.Equal(Curve.AxisType.LineVoltage, wnd.ListCurve[0].ListYLine[0].AxisType);
            }
        }
    }
}
