using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Common;
using WpfCommon.Models.Step;
using WpfStep.ViewModel;
using Xunit;
using RuntimeData = WpfCommon.RuntimeData;
using StepViewType = WpfCommon.StepViewType;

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

        private static void SetField(object target, string name, object value)
        {
            typeof(WinStepEditerViewModel).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        private static WinStepEditerViewModel NewEditor()
        {
            RuntimeData.SysConfig = new SysConfigParam { SysUnit = SystemUnit.GetDefUnit(Unit.UnitIndex.Cus1) };
            var vm = (WinStepEditerViewModel)FormatterServices.GetUninitializedObject(typeof(WinStepEditerViewModel));
            SetField(vm, "_listDbc", new List<Common.DBC>());
            vm.Smbus = new SMBUS();
            vm.CusVarGroup = new Grouping();
            return vm;
        }

        /// <summary>
        /// The editor's row list without the change notices that go to WPF's UI thread
        /// </summary>
        private class Rows : Infrastructure.Utils.ThreadSafeObservableCollection<StepItemModel>
        {
            protected override void OnCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e) { }
            protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e) { }
        }

        /// <summary>
        /// A new editor that opens the file as the window opens it (its stored view, by default the form view)
        /// </summary>
        private static WinStepEditerViewModel LoadedEditor(StepModel node)
        {
            WinStepEditerViewModel editor = NewEditor();
            SetField(editor, "loadstepSyncLock", new object());
            editor.StepItemList = new Rows();
            editor.StepListShowType = StepViewType.Standard;
            editor.StepShowType = StepViewType.Form;
            Assert.True((bool)Call(editor, "LoadStep", node));
            return editor;
        }

        [Fact]
        public void RowsBuiltByTheEditorSaveAndLoadBackEqual()
        {
            WinStepEditerViewModel vm = NewEditor();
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

        /// <summary>
        /// A file with condition rows, opened as the window opens it (its stored view, by default the
        /// form view), loads every condition into the rows, and the rows save back with them
        /// </summary>
        [Fact]
        public void ConditionRowsOfALoadedFileSaveBack()
        {
            WinStepEditerViewModel vm = NewEditor();
            var cc = (StepItemModel)Call(vm, "CreateStepItem", StepType.type.CCChg, 1, null, null);
            cc.StepParamValue1 = "2";
            StepItemModel cnd1 = vm.CreateIfStepItem(cc);
            cnd1.ComparedValue = "4.2";
            StepItemModel cnd2 = vm.CreateIfStepItem(cc);
            cnd2.ComparedValue = "4.1";
            var end = (StepItemModel)Call(vm, "CreateStepItem", StepType.type.END, 2, null, null);
            string path = Path.Combine(Path.GetTempPath(), "step_" + Path.GetRandomFileName() + StepModel.FileExtension);
            try
            {
                var node = new StepModel { Name = Path.GetFileNameWithoutExtension(path), FullPath = path };
                Step file = (Step)Call(vm, "GetStep", node, new List<StepItemModel> { cc, cnd1, cnd2, end }, new GlobalStepParam());
                Assert.Equal(2, file.ListStep[0].Limit.ListCondition.Count);
                Assert.True(new XmlStep().SaveFile(path, file, RuntimeData.ClientVersion));

                WinStepEditerViewModel editor = LoadedEditor(node);
                Assert.Equal(4, editor.StepItemList.Count);

                Step saved = (Step)Call(editor, "GetStep", node, new List<StepItemModel>(editor.StepItemList), new GlobalStepParam());
                List<ConditionStep> cnds = saved.ListStep[0].Limit.ListCondition;
                Assert.Equal(file.ListStep[0].Limit.ListCondition.ConvertAll(c => c.Value), cnds.ConvertAll(c => c.Value));
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// A Rest row, the step the editor inserts, takes its time as its cut-off; the time goes to
        /// the file and comes back as the row's cut-off when the file is opened again
        /// </summary>
        [Fact]
        public void ARestStepKeepsItsTimeThroughSaveAndLoad()
        {
            WinStepEditerViewModel vm = NewEditor();
            var rest = (StepItemModel)Call(vm, "CreateStepItem", StepType.type.Rest, 1, null, null);
            rest.AbortParamValue = "45";
            var cc = (StepItemModel)Call(vm, "CreateStepItem", StepType.type.CCChg, 2, null, null);
            cc.StepParamValue1 = "1.5";
            cc.AbortParamValue = "4.2";
            var end = (StepItemModel)Call(vm, "CreateStepItem", StepType.type.END, 3, null, null);
            string path = Path.Combine(Path.GetTempPath(), "step_" + Path.GetRandomFileName() + StepModel.FileExtension);
            try
            {
                var node = new StepModel { Name = Path.GetFileNameWithoutExtension(path), FullPath = path };
                Step file = (Step)Call(vm, "GetStep", node, new List<StepItemModel> { rest, cc, end }, new GlobalStepParam());
                Assert.Equal("45", file.ListStep[0].Limit.limitTime);
                Assert.True(new XmlStep().SaveFile(path, file, RuntimeData.ClientVersion));

                StepItemModel loaded = LoadedEditor(node).StepItemList[0];
                Assert.Equal(StepType.type.Rest, loaded.StepType);
                Assert.Equal(SysStepLimit.type.LimitTime, loaded.AbortParamType);
                Assert.Equal("45", loaded.AbortParamValue);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// A stored SMBus environment condition comes into its row as the SMBus row's selection and
        /// goes back to the step as the same condition
        /// </summary>
        [Fact]
        public void AnSmbusEnvironmentConditionKeepsItsTypeThroughItsRow()
        {
            WinStepEditerViewModel vm = NewEditor();
            var cc = (StepItemModel)Call(vm, "CreateStepItem", StepType.type.CCChg, 1, null, null);
            var stored = new SmbusCnd { ConditionType = ConditionStep.type.Environment_Condition, Environment = new EnvironmentParam { Temp = "25" } };

            StepItemModel row = vm.CreateSmbusIfStepItem(cc, new Dictionary<string, System.Tuple<string, string>>(), stored);
            Assert.Equal(ConditionStep.Text(ConditionStep.type.Environment_Condition), row.SmbusComparedParamType);

            var saved = (SmbusCnd)Call(vm, "GetSmbusIfConditionStep", row, ConditionStep.jumpType.Next);
            Assert.Equal(ConditionStep.type.Environment_Condition, saved.ConditionType);
            Assert.Equal("25", saved.Environment.Temp);
        }

        [Fact]
        public void LimitsAddedToACopiedRowStayOffTheOriginal()
        {
            WinStepEditerViewModel vm = NewEditor();
            var cc = (StepItemModel)Call(vm, "CreateStepItem", StepType.type.CCChg, 1, null, null);
            cc.OtherLimits = new List<OtherParamItem>();

            var copy = (StepItemModel)cc.Clone();
            copy.OtherLimits.Add(new OtherParamItem { ParamType = SysStepLimit.type.LimitTime, Value = "60" });

            Assert.Empty(cc.OtherLimits);
        }

        /// <summary>
        /// A limit that the other-limit window applies to every step lands in each step that lacks
        /// it as that step's own row, so a later edit of the window's row leaves those steps as they were
        /// </summary>
        [Fact]
        public void ALimitAppliedToAllStepsIsEachStepsOwn()
        {
            WinStepEditerViewModel vm = NewEditor();
            vm.EditingStep = new StepModel();
            vm.StepItemList = new Rows();
            foreach (int index in new[] { 1, 2 })
            {
                var step = (StepItemModel)Call(vm, "CreateStepItem", StepType.type.CCChg, index, null, null);
                step.OtherLimits = new List<OtherParamItem>();
                vm.StepItemList.Add(step);
            }
            vm.undoManager = new global::WpfStep.Helpers.UndoManager(() => null, status => { });
            var row = new OtherParamItem { ParamType = SysStepLimit.type.VoltH, Value = "4.3" };

            Call(vm, "Setting_ApplyToAllStepEvent", vm, new global::WpfStep.EventHandlers.ApplyToAllStepEventArgs(new List<OtherParamItem> { row }));
            row.Value = "4.2";

            Assert.All(vm.StepItemList, step => Assert.Equal("4.3", Assert.Single(step.OtherLimits).Value));
        }

        /// <summary>
        /// A step with condition rows changed to another type that may own them keeps them: they
        /// point to the new step and are its IfItems
        /// </summary>
        [Fact]
        public void ConditionRowsMoveToTheStepThatReplacesTheirOwner()
        {
            WinStepEditerViewModel vm = NewEditor();
            vm.StepItemList = new Rows();
            var cc = (StepItemModel)Call(vm, "CreateStepItem", StepType.type.CCChg, 1, null, null);
            StepItemModel cnd = vm.CreateIfStepItem(cc);
            vm.StepItemList.Add(cc);
            vm.StepItemList.Add(cnd);
            vm.undoManager = new global::WpfStep.Helpers.UndoManager(() => null, status => { });
            vm.EditingStep = new StepModel();
            SetField(vm, "bjm", cc);

            vm.StepTypeChangedCmd.Execute(StepType.type.CCDChg);
            StepItemModel replaced = vm.StepItemList[0];
            Assert.Equal(StepType.type.CCDChg, replaced.StepType);
            Assert.Same(cnd, Assert.Single(replaced.IfItems));
            Assert.Same(replaced, cnd.ParentItem);
        }

        /// <summary>
        /// Applying a limit to all steps, or removing it from them, stays in the steps when the
        /// other-limit window is then cancelled, so the program is marked modified and asks to be saved
        /// </summary>
        [Fact]
        public void ALimitAppliedToOrRemovedFromAllStepsMarksTheProgramModified()
        {
            WinStepEditerViewModel vm = NewEditor();
            vm.StepItemList = new Rows();
            var step = (StepItemModel)Call(vm, "CreateStepItem", StepType.type.CCChg, 1, null, null);
            step.OtherLimits = new List<OtherParamItem>();
            vm.StepItemList.Add(step);
            vm.undoManager = new global::WpfStep.Helpers.UndoManager(() => null, status => { });

            vm.EditingStep = new StepModel();
            Call(vm, "Setting_ApplyToAllStepEvent", vm,
                new global::WpfStep.EventHandlers.ApplyToAllStepEventArgs(new List<OtherParamItem> { new OtherParamItem { ParamType = SysStepLimit.type.VoltH, Value = "4.3" } }));
            Assert.True(vm.EditingStep.IsModified);

            vm.EditingStep = new StepModel();
            Call(vm, "Setting_DeleteFromOtherStepEvent", vm,
                new global::WpfStep.EventHandlers.DeleteFromOtherStepEventArgs(new List<SysStepLimit.type> { SysStepLimit.type.VoltH }));
            Assert.Empty(step.OtherLimits);
            Assert.True(vm.EditingStep.IsModified);
        }
    }
}
