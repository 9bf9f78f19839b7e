/*
 * Opens FollowStepWnd on a saved follow step and checks how its time cutoff is shown; skipped
 * without an X display.
 */
using System.Reflection;
using System.Windows.Forms;
using Common;
using Steps;
using Xunit;

namespace BTS.Tests.Steps
{
    public class FollowStepWndTests
    {
        /// <summary>
        /// 保存的跟随工步: 时间截止是毫秒数 5000, 重新打开显示为 5 秒
        /// </summary>
        [DisplayFact]
        public void SavedTimeCutoffShownAsItsMilliseconds()
        {
            FollowStep step = new FollowStep { FolType = FollowStep.FollowType.CurrFollow, LimitTime = "5000" };
            using (FollowStepWnd wnd = new FollowStepWnd { FolStep = step })
            {
                wnd.Show();
                Application.DoEvents();
                // txtLimitTime is private and read by reflection. The stored "5000" milliseconds
                // shows as 00:00:05.000.
                Control txt = (Control)typeof(FollowStepWnd).GetField("txtLimitTime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wnd);
                Assert.Equal("00:00:05.000", txt.Text);
            }
        }
    }
}
