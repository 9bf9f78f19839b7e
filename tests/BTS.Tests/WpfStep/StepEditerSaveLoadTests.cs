using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Common;
using WpfCommon.Models.Step;
using WpfStep.ViewModel;
using Xunit;
using RuntimeData = WpfCommon.RuntimeData;

namespace BTS.Tests.WpfStep
{
    /// <summary>
    /// The editor's rows become a step through its own GetStep and go to a file as its SaveStep
    /// does for a local file (SaveStep itself names the WPF message box, so it can't run here). The
    /// view model's constructor fills its row list, whose change notices need WPF's Application, so
    /// the editor is made without it and its private methods are reached by reflection.
    /// </summary>
    [Collection("ConfigDir")]
    public class StepEditerSaveLoadTests
    {
        private static object Call(object target, string name, params object[] args)
        {
            foreach (MethodInfo m in typeof(WinStepEditerViewModel).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            {
                if (m.Name == name && m.GetParameters().Length == args.Length && m.GetParameters()[0].ParameterType.IsInstanceOfType(args[0]))
                {
                    return m.Invoke(target, args);
                }
            }
            throw new System.MissingMethodException(name);
        }

        [Fact]
        public void RowsBuiltByTheEditorSaveAndLoadBackEqual()
        {
            RuntimeData.SysConfig = new SysConfigParam { SysUnit = SystemUnit.GetDefUnit(Unit.UnitIndex.Cus1) };
            var vm = (WinStepEditerViewModel)FormatterServices.GetUninitializedObject(typeof(WinStepEditerViewModel));
            typeof(WinStepEditerViewModel).GetField("_listDbc", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(vm, new List<Common.DBC>());
            vm.Smbus = new SMBUS();
            vm.CusVarGroup = new Grouping();
            vm.Creator = "tester";
            vm.Remark = "cc, then dc";

            var cc = (StepItemModel)Call(vm, "CreateStepItem", StepType.type.CCChg, 1, null, null);
            cc.StepParamValue1 = "2";
            cc.AbortParamValue = "30";
            StepItemModel cnd = vm.CreateIfStepItem(cc);
            cnd.ComparedValue = "4.2";
            cnd.GotoStepIndex = "3";
            var dchg = (StepItemModel)Call(vm, "CreateStepItem", StepType.type.CCDChg, 2, null, null);
            dchg.StepParamValue1 = "1";
            dchg.AbortParamValue = "2.5";
            var end = (StepItemModel)Call(vm, "CreateStepItem", StepType.type.END, 3, null, null);
            var rows = new List<StepItemModel> { cc, cnd, dchg, end };

            string path = Path.Combine(Path.GetTempPath(), "step_" + Path.GetRandomFileName() + StepModel.FileExtension);
            try
            {
                var node = new StepModel { Name = Path.GetFileNameWithoutExtension(path), FullPath = path };
                Step built = (Step)Call(vm, "GetStep", node, rows, new GlobalStepParam());
                Assert.True(new XmlStep().SaveFile(node.FullPath, built, RuntimeData.ClientVersion));

                Step loaded = new XmlStep().LoadFile(path, null);
                Assert.NotNull(loaded);
                Assert.Equal(new[] { StepType.type.CCChg, StepType.type.CCDChg, StepType.type.END }, loaded.ListStep.ConvertAll(s => s.StepTypee).ToArray());
                string[] limits = { cc.StepParamValueBase1, cc.AbortParamValueBase, dchg.StepParamValueBase1, dchg.AbortParamValueBase };
                Assert.DoesNotContain(limits, string.IsNullOrEmpty);
                Assert.Equal(limits, new[] { loaded.ListStep[0].Limit.limitCurr, loaded.ListStep[0].Limit.cutoffVolt, loaded.ListStep[1].Limit.limitCurr, loaded.ListStep[1].Limit.cutoffVolt });
                ConditionStep loadedCnd = Assert.Single(loaded.ListStep[0].Limit.ListCondition);
                Assert.Equal(cnd.ComparedParamType, loadedCnd.ConditionType);
                Assert.Equal((ConditionStep.jumpType)3, loadedCnd.JumpLine);
                Assert.Equal(built.ListStep[0].Limit.ListCondition[0].Value, loadedCnd.Value);
                Assert.Equal(new[] { "tester", "cc, then dc" }, new[] { loaded.Creator, loaded.Remark });
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
