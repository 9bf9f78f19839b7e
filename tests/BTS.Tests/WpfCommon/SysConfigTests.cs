/*
 * Round-trips the system configuration through its file and checks how SysconfigInit loads it. The
 * checks cover first-run defaults and the language taken from Language.ini, which settings a save
 * and reload keep and which are forced back, a save skipped while another is flagged as running,
 * the fallback when the file fails to parse, and a user token that stops being returned once its
 * file is too old. Tests in the ConfigDir collection share the fixed file under
 * Common.BTS.ConfigDir(), so they run one after another, and each deletes or overwrites that file
 * before relying on its state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Common;
using Newtonsoft.Json;
using WpfCommon;
using Xunit;

namespace BTS.Tests.WpfCommon
{
    [Collection("ConfigDir")]
    public class SysConfigTests
    {
        /// <summary>
        /// The fixed file that SysconfigInit.LoadConfig and SaveConfig use; deleting it makes the
        /// next load a first run.
        /// </summary>
        private static string ConfigPath
        {
            get { return Common.BTS.ConfigDir() + @"\SysConfigParam81.iconf"; }
        }

        [Fact]
        public void SavedConfigLoadsBackEqual()
        {
            // Starts from Init's values, then moves values at several depths off them: an enum, a
            // nested setting, non-ASCII text, a dictionary entry, the unit and a color deep inside
            // the report curves. Any field the save drops then shows up in the comparison.
            SysConfigParam config = new SysConfigParam();
            config.Init();
            config.Language = SysConfigParam.Language_Tpye.Japanese;
            config.sysSet.CurveTime = 77;
            config.sysSet.StepManagerDir = "工步管理";
            config.SysUnitDic.Add(Unit.UnitIndex.Cus3, SystemUnit.GetDefUnit(Unit.UnitIndex.Cus3));
            config.SysUnit = SystemUnit.GetDefUnit(Unit.UnitIndex.Cus2);
            config.SysDA.CustomReport.ListCurve[0].ListYLine[0].Color = System.Drawing.Color.FromArgb(41, 172, 255);
            // A fresh temp path per run keeps this test off the shared config file.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".iconf");
            try
            {
                SysConfigParam.SaveSysConfig(config, path);
                SysConfigParam loaded = SysConfigParam.LoadConfigByIni(null, path);

                // Comparing the JSON of both objects checks every serialized field at once, not
                // field by field.
                Assert.Equal(JsonConvert.SerializeObject(config), JsonConvert.SerializeObject(loaded));
                Assert.Equal("mA", loaded.SysUnit.GetUnitStr(Unit.type.Curr));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void FirstRunGivesCollegeDefaultsAndTheLanguageOfLanguageIni()
        {
            // With no file present, LoadConfig takes its first-run path.
            File.Delete(ConfigPath);
            // Language.ini holds 2 only for this load. The finally puts 0 back even if LoadConfig
            // throws, so later tests see the ordinary value.
            IniFile.WriteLocal("Language.ini", "language", "language", "2");
            SysConfigParam config;
            try
            {
                config = SysconfigInit.LoadConfig();
            }
            finally
            {
                IniFile.WriteLocal("Language.ini", "language", "language", "0");
            }

            Assert.Equal(SystemSet.StartMode.CollegeCustomized, config.sysSet.StartModee);
            // The 2 written to Language.ini is expected to come out as English.
            Assert.Equal(SysConfigParam.Language_Tpye.English, config.Language);
            // Same rather than Equal: SysUnit must be the dictionary's own Cus2 instance, not an
            // equal copy.
            Assert.Same(config.SysUnitDic[Unit.UnitIndex.Cus2], config.SysUnit);
            Assert.All(config.SysUnitDic.Values, u => Assert.Equal("3", u.RadioCurr));
            Assert.False(config.SysDA.CustomReport.ListCurve[0].IsShow);
            Assert.True(config.sysSet.ExportAutoBackup);
        }

        [Fact]
        public void SaveConfigThenLoadConfigKeepsTheSettingsButForcesTheStaticOnes()
        {
            // Starts from first-run defaults, then changes three settings on
            // RuntimeData.SysConfig, the instance SaveConfig writes.
            File.Delete(ConfigPath);
            RuntimeData.SysConfig = SysconfigInit.LoadConfig();
            RuntimeData.SysConfig.sysSet.CurveTime = 15;
            RuntimeData.SysConfig.sysSet.ExportAutoBackup = false;
            RuntimeData.SysConfig.sysSet.MustSetCutoffCurrWhenPCCCV = true;
            SysconfigInit.SaveConfig();

            SysConfigParam loaded = SysconfigInit.LoadConfig();

            // CurveTime keeps the saved 15, while ExportAutoBackup and MustSetCutoffCurrWhenPCCCV
            // come back at fixed values whatever was saved.
            Assert.Equal(15, loaded.sysSet.CurveTime);
            Assert.True(loaded.sysSet.ExportAutoBackup);
            Assert.False(loaded.sysSet.MustSetCutoffCurrWhenPCCCV);
            File.Delete(ConfigPath);
        }

        [Fact]
        public void SaveRequestWhileSavingIsDropped()
        {
            File.Delete(ConfigPath);
            RuntimeData.SysConfig = SysconfigInit.LoadConfig();
            // With IsSaving already set, SaveConfig must return without writing. The finally
            // clears the flag so later saves are not skipped.
            SysconfigInit.IsSaving = true;
            try
            {
                SysconfigInit.SaveConfig();
            }
            finally
            {
                SysconfigInit.IsSaving = false;
            }
            // The file was deleted first, so its absence shows nothing was written.
            Assert.False(File.Exists(ConfigPath));
        }

        [Fact]
        public void BrokenConfigFileFallsBackToPlainInit()
        {
            Directory.CreateDirectory(Common.BTS.ConfigDir());
            // Text that is not valid JSON makes the load fall back to plain Init, whose start mode
            // is Normal rather than the first-run CollegeCustomized.
            File.WriteAllText(ConfigPath, "{ not json");
            SysConfigParam config = SysconfigInit.LoadConfig();

            Assert.Equal(SystemSet.StartMode.Normal, config.sysSet.StartModee);
            File.Delete(ConfigPath);
        }

        [Fact]
        public void UserTokenOlderThanOneDayIsNotReturned()
        {
            var user = new global::WpfCommon.Service.UserInfo();
            Assert.True(SysconfigInit.SetUserToken(user));
            Assert.NotNull(SysconfigInit.GetUserToken());

            // Back-dating the token file by two days puts it past the one-day age, so GetUserToken
            // returns null.
            File.SetLastWriteTime(Common.BTS.ConfigDir() + @"\UserToken.json", DateTime.Now.AddDays(-2));
            Assert.Null(SysconfigInit.GetUserToken());
        }
    }
}
