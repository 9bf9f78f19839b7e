/*
 * Checks that GetCaliPoints_CaliAccu, for a main box with current ranges 1 and 10 and only range 2
 * requested at 10, 50 and 90 percent, adds current points only for that range.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Cail;
using DorveMex.BLL;
using Xunit;

namespace BTS.Tests.DorveMex
{
    public class CaliPointsTests
    {
        [Fact]
        public void OnlyTheCurrentRangesAskedForAreCounted()
        {
            CailBox box = new CailBox { boxType = CailEnum.BoxType.MAINBOX, VoltRange = 5 };
            box.CCRangeHigh[0] = 1;
            box.CCRangeHigh[1] = 10;
            CaliSystemConfig config = new CaliSystemConfig { PrecisDefault = true };
            config.listCaliAccuNeedCaliRange.Add(2);
            config.listCaliAccuPointPercent.AddRange(new double[] { 10, 50, 90 });
            List<CaliPointDetail> details = new List<CaliPointDetail>();

            // Twelve points in all; the three with cali_mode 3 all use range 10, so the 2 in the
            // requested list selects CCRangeHigh[1].
            Assert.Equal(12, CaliRTData_Upload.GetCaliPoints_CaliAccu(box, config, ref details));
            List<CaliPointDetail> cur = details.Where(d => d.cali_mode == 3).ToList();
            Assert.Equal(new double[] { 10, 10, 10 }, cur.Select(d => d.cali_range));
            Assert.Equal(new double[] { 10, 50, 90 }, cur.Select(d => d.cali_scale));
        }
    }
}
