/*
 * Loads two default unit sets into the shared ChannelDisplayParamSetting. Its volt and capacity
 * texts must switch from mV and mAh for Cus3 to V and Ah for Cus1. It replaces
 * RuntimeData.SysConfig and runs in the ConfigDir collection, one test at a time.
 */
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
        public void UnitTextsFollowTheUnitSet()
        {
            RuntimeData.SysConfig = new SysConfigParam();
            RuntimeData.SysConfig.Init();
            ChannelDisplayParamSetting setting = ChannelDisplayParamSetting.Instance;

            setting.LoadParamUnits(SystemUnit.GetDefUnit(Unit.UnitIndex.Cus3));
            Assert.Equal("mV", setting.VoltUnit);
            Assert.Equal("mAh", setting.CapUnit);

            setting.LoadParamUnits(SystemUnit.GetDefUnit(Unit.UnitIndex.Cus1));
            Assert.Equal("V", setting.VoltUnit);
            Assert.Equal("Ah", setting.CapUnit);
        }
    }
}
