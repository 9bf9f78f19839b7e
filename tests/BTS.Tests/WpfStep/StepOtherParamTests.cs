using System.Collections.Generic;
using System.Reflection;
using Common;
using WpfCommon;
using WpfCommon.Models.Step;
using WpfStep.ViewModel;
using Xunit;

namespace BTS.Tests.WpfStep
{
    /// <summary>
    /// The other-parameter window's editors leave their result in the row's ObjectValue under the
    /// row's type (CycleCap, Rate); the editor's own save and load keep it under that type, so the
    /// row's editor opens on it again (the editor saves these limits in professional mode). The
    /// view model is made without its constructor, as in StepEditerSaveLoadTests.
    /// </summary>
    [Collection("ConfigDir")]
    public class StepOtherParamTests
    {
        [Fact]
        public void ObjectRowsSaveIntoTheStepAndComeBackUnderTheirRowType()
        {
            SysConfigParam config = RuntimeData.SysConfig;
            RuntimeData.SysConfig = new SysConfigParam { SysUnit = SystemUnit.GetDefUnit(Unit.UnitIndex.Cus1) };
            RuntimeData.SysConfig.sysSet.StartModee81 = SystemSet.StartMode81.Professional;
            try
            {
                var vm = (WinStepEditerViewModel)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(WinStepEditerViewModel));
                var cap = new CycleCapEnableType();
                var rate = new RateParam(Unit.type.Cap);
                var rows = new List<OtherParamItem>
                {
                    new OtherParamItem { ParamType = SysStepLimit.type.CycleCap, ObjectValue = cap },
                    new OtherParamItem { ParamType = SysStepLimit.type.Rate, ObjectValue = rate },
                };
                var step = new StepItem(StepType.type.CCChg);
                BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;

                typeof(WinStepEditerViewModel).GetMethod("LoadOtherParam", flags).Invoke(vm, new object[] { step, rows });
                Assert.Same(cap, step.Prt.CycleCapEnable);
                Assert.Same(rate, step.Prt.PressRate);

                var back = (List<OtherParamItem>)typeof(WinStepEditerViewModel).GetMethod("GetOtherParam", flags).Invoke(vm, new object[] { step, 0f });
                Assert.Same(cap, back.Find(p => p.ParamType == SysStepLimit.type.CycleCap)?.ObjectValue);
                Assert.Same(rate, back.Find(p => p.ParamType == SysStepLimit.type.Rate)?.ObjectValue);
            }
            finally
            {
                RuntimeData.SysConfig = config;
            }
        }
    }
}
