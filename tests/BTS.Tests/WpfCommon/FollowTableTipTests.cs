/*
 * Checks that a current-follow step's table tip shows its time cut-off, stored in milliseconds, as
 * hh:mm:ss.ms.
 */
using System.Linq;
using Common;
using Common.Resource;
using WpfCommon.Models;
using WpfCommon.Models.Step;
using Xunit;

namespace BTS.Tests.WpfCommon
{
    public class FollowTableTipTests
    {
        /// <summary>
        /// 跟随工步的提示: 时间截止是毫秒数 5000, 显示为 5 秒
        /// </summary>
        [Fact]
        public void TimeCutoffShownAsItsMilliseconds()
        {
            FollowStep step = new FollowStep { FolType = FollowStep.FollowType.CurrFollow, LimitTime = "5000" };
            // Single throws unless exactly one tip carries the time cut-off label followed by a
            // colon.
            TableTipModel tip = StepItemModel.GetTableTip(step, new SystemUnit(), 0).Single(t => t.Value1 == Resource.TimeCutoff + ":");
            Assert.Equal("00:00:05.000(hh:mm:ss.ms)", tip.Value2);
        }
    }
}
