using Common;
using WpfCommon;
using WpfCommon.Models;
using Xunit;

namespace BTS.Tests.WpfCommon
{
    [Collection("ConfigDir")]
    public class ChannelDisplayParamSettingTests
    {
        [Fact]
        public void UnitTextsFollowTheUnitSetAndClockTimeHasNoUnitText()
        {
            RuntimeData.SysConfig = new SysConfigParam();
            RuntimeData.SysConfig.Init();
            ChannelDisplayParamSetting setting = ChannelDisplayParamSetting.Instance;

            SystemUnit unit = SystemUnit.GetDefUnit(Unit.UnitIndex.Cus3);
            unit.Time = Unit.UnitIndex.HMS;
            setting.LoadParamUnits(unit);
            Assert.Equal("mV", setting.VoltUnit);
            Assert.Equal("mAh", setting.CapUnit);
            Assert.Equal(string.Empty, setting.TimeUnit);

            unit.Time = Unit.UnitIndex.min;
            setting.LoadParamUnits(unit);
            Assert.Equal("min", setting.TimeUnit);
        }
    }
}
