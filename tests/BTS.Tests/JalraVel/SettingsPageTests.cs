/*
 * Round-trip tests for the settings pages. Each test makes a fresh SysConfigParam, lets a page
 * view model write into it with SaveToSystemSetting, then checks the config or a second page that
 * reads it back through Init. The tests share the static RuntimeData.SysConfig, so the ConfigDir
 * collection keeps them from running in parallel with each other.
 */
using Common;
using JalraVel.ViewModels;
using WpfCommon;
using Xunit;

namespace BTS.Tests.JalraVel
{
    /// <summary>
    /// 设置页写进 SysConfigParam, 新的页从中读回同样的选择
    /// </summary>
    [Collection("ConfigDir")]
    public class SettingsPageTests
    {
        /// <summary>
        /// Init runs before any page touches the config. The same object is put in
        /// RuntimeData.SysConfig, so page code that reads the global sees the instance the test
        /// asserts on.
        /// </summary>
        static SysConfigParam NewConfig()
        {
            var config = new SysConfigParam();
            config.Init();
            RuntimeData.SysConfig = config;
            return config;
        }

        [Fact]
        public void BarcodePageSavesAndReadsBack()
        {
            var config = NewConfig();
            var page = new BarCodeConfigModel();
            page.BarcodeFileType = BarcodeFileType.CSV;
            // The page takes a plain 12, but the reread value is compared with 12u, so the length
            // is stored as an unsigned number.
            page.BarCodeLenght = 12;
            page.IsCheckRepeat = true;
            page.RepeatOperationType = TipOperationType.Cancel;
            page.NoneBarCodeOperationType = TipOperationType.Swith;
            page.SaveToSystemSetting(config);

            // A second, untouched page proves the values come from the config and not from state
            // left on the first page.
            var reread = new BarCodeConfigModel();
            reread.Init(config);

            Assert.Equal(BarcodeFileType.CSV, reread.BarcodeFileType);
            Assert.Equal(12u, reread.BarCodeLenght);
            Assert.True(reread.IsCheckRepeat);
            Assert.Equal(TipOperationType.Cancel, reread.RepeatOperationType);
            Assert.Equal(TipOperationType.Swith, reread.NoneBarCodeOperationType);
        }

        [Fact]
        public void DataPageKeepsStoredStepWhenBoxIsBlank()
        {
            var config = NewConfig();
            config.SysDA.CycleMode.CycleModeStartStep = 7;
            var page = new DataGettingConfigModel();
            page.CycleMode = (int)Common.Nda.Curve.CycleMode.StepRange;
            // A start box holding only a space leaves the stored start step at 7, while the count
            // text "3" is parsed and stored as 3.
            page.StepStart = " ";
            page.StepCount = "3";
            page.SaveToSystemSetting(config);

            Assert.Equal(Common.Nda.Curve.CycleMode.StepRange, config.SysDA.CycleMode.CycleMode);
            Assert.Equal(7, config.SysDA.CycleMode.CycleModeStartStep);
            Assert.Equal(3, config.SysDA.CycleMode.CycleModeStepRange);
        }

        [Fact]
        public void AlarmPageShownTwiceStillSaves()
        {
            var config = NewConfig();
            config.dicgradePath[1] = "level1.wav";
            config.ListPrtCode.Add(0x1A);
            var page = new BeepConfigModel();
            // the window reads the settings again each time it is shown
            page.Init(config);
            // Init and then save with nothing changed. The sound path for level 1 survives and one
            // level row is built from it, but the code list filled above is empty after the save.
            page.SaveToSystemSetting(config);

            Assert.Single(page.BeepLevelList);
            Assert.Equal("level1.wav", config.dicgradePath[1]);
            Assert.Empty(config.ListPrtCode);
        }

        [Fact]
        public void DisplayPageSavedUnchangedKeepsBottomStatusItems()
        {
            var config = NewConfig();
            var saved = new System.Collections.Generic.List<BottomStatusType> { BottomStatusType.Fan, BottomStatusType.Backup };
            config.BottomStatusList = new System.Collections.Generic.List<BottomStatusType>(saved);
            var page = new DisplayConfigModel();
            // The page is saved without Init. The Fan and Backup entries already stored must come
            // out equal to the list saved before.
            page.SaveToSystemSetting(config);

            Assert.Equal(saved, config.BottomStatusList);
        }

        [Fact]
        public void PromptPageSavedUnchangedKeepsBlockingPrompts()
        {
            var config = NewConfig();
            config.sysSet.StartTip = SystemSet.TipType.SystemTip;
            config.sysSet.ContinueTip = SystemSet.TipType.SystemTip;
            config.sysSet.StartIfProtected = SystemSet.TipType.SystemTipNoStop;
            config.sysSet.ContinueIfProtected = SystemSet.TipType.SystemTipNoStop;
            var page = new PreventStayConfigModel();
            // As with the display page, an uninitialised prompt page must leave all four stored
            // tip types as they were.
            page.SaveToSystemSetting(config);

            Assert.Equal(SystemSet.TipType.SystemTip, config.sysSet.StartTip);
            Assert.Equal(SystemSet.TipType.SystemTip, config.sysSet.ContinueTip);
            Assert.Equal(SystemSet.TipType.SystemTipNoStop, config.sysSet.StartIfProtected);
            Assert.Equal(SystemSet.TipType.SystemTipNoStop, config.sysSet.ContinueIfProtected);
        }
    }
}
