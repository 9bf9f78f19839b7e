/*
 * Checks that step-editor settings survive export and import. ShowAndRead does what both do after
 * the file dialog: it puts a SysConfigParam into StepConfigSet and reads the display back into a
 * fresh object. The test shows a customised config, writes the result to a binary file, and reads
 * it back. It then shows that copy again and compares the two readings. The comparison uses JSON
 * of both objects, plus single asserts.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using Common;
using Newtonsoft.Json;
using Steps;
using Xunit;

namespace BTS.Tests.Steps
{
    public class StepConfigSetTests
    {
        /// <summary>
        /// 窗口显示配置(InitSysSet)再取回(GetSysSetFromDisplay), 即导入与导出在文件对话框之后做的事
        /// </summary>
        static SysConfigParam ShowAndRead(SysConfigParam shown)
        {
            using (StepConfigSet wnd = new StepConfigSet())
            {
                // Both methods are private and are found by name. A wrong name gives null and a
                // NullReferenceException on Invoke.
                MethodInfo init = typeof(StepConfigSet).GetMethod("InitSysSet", BindingFlags.Instance | BindingFlags.NonPublic);
                MethodInfo read = typeof(StepConfigSet).GetMethod("GetSysSetFromDisplay", BindingFlags.Instance | BindingFlags.NonPublic);
                init.Invoke(wnd, new object[] { shown });
                // Reading into a new object means every value asserted later came from the
                // window's controls.
                SysConfigParam config = new SysConfigParam();
                read.Invoke(wnd, new object[] { config });
                return config;
            }
        }

        [DisplayFact]
        public void ExportedStepConfigImportsBackTheSettings()
        {
            SysConfigParam original = new SysConfigParam();
            original.Init();
            SystemSet set = original.sysSet;
            set.VoltRange = 5000;
            // CurrRange -5 and the list values -1 and -500000000 are edge values. The asserts
            // below expect them back unchanged.
            set.CurrRange = -5;
            set.AuxVoltRange = 10;
            set.AuxTempRange = 100;
            set.ListCurrRange = new List<float> { -1, -500000000 };
            set.ListSysStepLimit = new List<SysStepLimit.type>(SysStepLimit.DefaultShowLimitType);
            set.ListStepType = new List<StepType.type> { StepType.type.Rest, StepType.type.CCChg, StepType.type.END };
            set.DicStepColor[StepType.type.CCChg] = Color.Red;
            set.DicStepStepTypeCustom[StepType.type.CCChg] = "充电";
            set.TipWhenStepValueLessThenThousand = SystemSet.TipType.Forbidden;
            set.MustSeCutoffCurrWhenCVChg = true;
            set.ListMustSetGloble = new List<SysStepLimit.type> { SysStepLimit.type.VoltH };
            set.MustSetSn = true;
            set.ListSysHideItem = new List<SysHideItem.HideType> { SysHideItem.HideType.TempBox };
            set.StepManagerDir = "steps";
            set.DisableChgPTNInStepManager = true;
            set.CanDbcCount = 3;
            original.SysUnit.Volt = 1;
            original.SysUnit.RadioVolt = "3";

            // A fixed name in the temp folder is used. The file is deleted before the asserts run,
            // so a failed assert leaves nothing behind.
            string file = Path.Combine(Path.GetTempPath(), "StepConfigSetTests.StepConfig");
            SysConfigParam exported = ShowAndRead(original);
            Serializer.SerializeBinary<SysConfigParam>(exported, file, Encoding.UTF8);
            SysConfigParam imported = Serializer.DeserializeBinary<SysConfigParam>(file, Encoding.UTF8);
            File.Delete(file);
            Assert.NotNull(imported);
            SysConfigParam shownAgain = ShowAndRead(imported);

            // JSON of the whole sysSet and SysUnit compares every serialized property in one
            // assert.
            Assert.Equal(JsonConvert.SerializeObject(exported.sysSet), JsonConvert.SerializeObject(shownAgain.sysSet));
            Assert.Equal(JsonConvert.SerializeObject(exported.SysUnit), JsonConvert.SerializeObject(shownAgain.SysUnit));
            SystemSet back = shownAgain.sysSet;
            Assert.Equal(-5, back.CurrRange);
            Assert.Equal(set.ListCurrRange, back.ListCurrRange);
            Assert.Equal(set.ListSysStepLimit, back.ListSysStepLimit);
            Assert.Equal(set.ListStepType, back.ListStepType);
            // Colors are compared by ToArgb because System.Drawing's Color equality also compares
            // how the color was created, not just its value.
            Assert.Equal(Color.Red.ToArgb(), back.DicStepColor[StepType.type.CCChg].ToArgb());
            Assert.Equal("充电", back.DicStepStepTypeCustom[StepType.type.CCChg]);
            Assert.Equal(SystemSet.TipType.Forbidden, back.TipWhenStepValueLessThenThousand);
            Assert.True(back.MustSeCutoffCurrWhenCVChg);
            Assert.Equal(set.ListMustSetGloble, back.ListMustSetGloble);
            Assert.True(back.MustSetSn);
            Assert.Equal(set.ListSysHideItem, back.ListSysHideItem);
            Assert.Equal("steps", back.StepManagerDir);
            Assert.True(back.DisableChgPTNInStepManager);
            // CanDbcCount is unsigned, hence 3u.
            Assert.Equal(3u, back.CanDbcCount);
            Assert.Equal(1, shownAgain.SysUnit.Volt);
            Assert.Equal("3", shownAgain.SysUnit.RadioVolt);
        }
    }
}
