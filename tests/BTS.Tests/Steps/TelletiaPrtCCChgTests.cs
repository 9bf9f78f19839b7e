/*
 * Fills the constant-current charge protection window with SetCCChg and reads it back with
 * GetCCChg. The time is in milliseconds and the voltage limits are text. Reading refuses a high
 * limit that is not above the low one, throwing an Exception with the ccchgLargeLess resource
 * text.
 */
using System;
using Common;
using CCChgWnd = Steps.TelletiaProtect.TelletiaPrtCCChg;
using Xunit;

namespace BTS.Tests.Steps
{
    public class TelletiaPrtCCChgTests
    {
        [DisplayFact]
        public void LimitsReadBackAndAHighNotAboveItsLowIsRefused()
        {
            SysConfigParam config = new SysConfigParam();
            config.Init();
            using (CCChgWnd wnd = new CCChgWnd())
            {
                wnd.Init(true, false, config.sysSet.StartModee);
                // 300000 ms is 5 minutes.
                wnd.SetCCChg(new Common.TelletiaPrtCCChg { chg_time = "300000", prtTelletiaVoltH = "4.25", prtTelletiaVoltL = "2.8" }, 0);
                Common.TelletiaPrtCCChg back = new Common.TelletiaPrtCCChg();
                wnd.GetCCChg(back);
                Assert.Equal("300000", back.chg_time);
                // Voltages are parsed as doubles, so a format change such as 4.25 becoming 4.250
                // still passes.
                Assert.Equal(4.25, double.Parse(back.prtTelletiaVoltH));
                Assert.Equal(2.8, double.Parse(back.prtTelletiaVoltL));

                // 下一工步的充电时间不足一分钟: 分钟框不留上一工步的 5
                wnd.SetCCChg(new Common.TelletiaPrtCCChg { chg_time = "59000", prtTelletiaVoltH = "4.25", prtTelletiaVoltL = "2.8" }, 0);
                wnd.GetCCChg(back);
                Assert.Equal("59000", back.chg_time);

                // High equals low (2.8), which is enough to be refused; the limit need not be
                // lower.
                wnd.SetCCChg(new Common.TelletiaPrtCCChg { chg_time = "300000", prtTelletiaVoltH = "2.8", prtTelletiaVoltL = "2.8" }, 0);
                Exception ex = Assert.Throws<Exception>(() => wnd.GetCCChg(new Common.TelletiaPrtCCChg()));
                Assert.Equal(Common.Resource.Resource.ccchgLargeLess, ex.Message);
            }
        }
    }
}
