/*
 * Covers the Step9 program model. A full program round-trips through XmlStep9 and is compared by
 * its serialized string. Pulse time is derived from the cycle count and segment widths, and in
 * reverse. CheckStep reports a cutoff whose action jumps to a step the list lacks.
 */
using System.Collections.Generic;
using System.IO;
using Common;
using Xunit;

namespace BTS.Tests.Steps
{
    public class Step9FileTests
    {
        [Fact]
        public void Step9ListSavedAndLoadedBackIsEqual()
        {
            Step9 step = new Step9 { TestName = "a.xmlx", BatteryMass = "1.5", VoltLimit = "5", StartStepID = 2 };
            step.GlobalPrt.PrtVoltH = "4.3";
            StepItem9 cc = new StepItem9(StepType.type.CCChg) { StepID = 1 };
            cc.StepValuee.SetValue(new StepValueItem(StepValueItem.Type.Current) { Value = 2u });
            // The first cutoff compares time with great_equal against "60000". The second one uses
            // control variable V1, the custom variable declared below.
            cc.Cutoff.ListCutoff.Add(new CutoffValueItem { T = CutoffValueItem.Type.Time, Operator = CompareBase.compareType.type_great_equal, Value = "60000" });
            cc.Cutoff.ListCutoff.Add(new CutoffValueItem { T = CutoffValueItem.Type.Control_Var, Actionn = (CutoffValueItem.Action)3, OtherVar = new ParamValueBase { Value = "V1" } });
            cc.Prt.RecordTime = "1000";
            step.ListStep.Add(cc);
            step.ListStep.Add(new StepItem9(StepType.type.Rest) { StepID = 2 });
            step.Df.Add(new DfParam { Name = "D1", AuxID = 3 });
            step.Rt.Add(new RtParam { Name = "R1", DisplayName = "Volt" });
            // DicVarTypeItem groups variables by type. Here the Custom group holds only V1, with
            // default 1.5.
            step.DicVarTypeItem[VarItem.Types.Custom] = new List<VarItem> { new VarItem { Name = "V1", Default = 1.5 } };

            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xmlx");
            try
            {
                XmlStep9 xml = new XmlStep9();
                Assert.True(xml.SaveStep(path, step, "1.0"));
                Step9 back = XmlStep9.LoadStepFile(path);

                Assert.NotNull(back);
                // GetStepStr serializes a whole program. Equal strings show that every saved field
                // came back, and the asserts below spot-check single values.
                Assert.Equal(xml.GetStepStr(step, "1.0"), xml.GetStepStr(back, "1.0"));
                // The current was set as the number 2u and is read back as the text "2".
                Assert.Equal("2", back.ListStep[0].StepValuee.GetValue(StepValueItem.Type.Current).ValueStr);
                Assert.Equal((CutoffValueItem.Action)3, back.ListStep[0].Cutoff.ListCutoff[1].Actionn);
                Assert.Equal("V1", back.ListStep[0].Cutoff.ListCutoff[1].OtherVar.ValueStr);
                Assert.Equal(1.5, back.DicVarTypeItem[VarItem.Types.Custom][0].Default);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void PulseTimeIsCycleCountTimesSegmentWidths()
        {
            PulseStepValue9 pulse = new PulseStepValue9 { CycleCount = "3" };
            pulse.ListPulseItem.Add(new PulseSegment9 { Width = "1.5" });
            pulse.ListPulseItem.Add(new PulseSegment9 { Width = "2.5" });

            // One cycle is 1.5 + 2.5 = 4, and 3 cycles make 12, shown as 00:00:00.012.
            Assert.Equal("00:00:00.012", pulse.GetTime());
            pulse.SetTime("00:00:01.000");
            // SetTime works backwards: 1000 ms / 4 per cycle gives 250 cycles.
            Assert.Equal("250", pulse.CycleCount);
        }

        [Fact]
        public void CheckStepRefusesACutoffJumpingToAMissingStep()
        {
            Step9 step = new Step9();
            StepItem9 cc = new StepItem9(StepType.type.CCChg) { StepID = 1 };
            cc.StepValuee.SetValue(new StepValueItem(StepValueItem.Type.Current) { Value = "1" });
            cc.Cutoff.ListCutoff.Add(new CutoffValueItem { T = CutoffValueItem.Type.Time, Value = "1000" });
            // Cutoff 1 has action 5. The list holds only step 1, so this is the jump the check
            // refuses.
            cc.Cutoff.ListCutoff.Add(new CutoffValueItem { T = CutoffValueItem.Type.Time, Actionn = (CutoffValueItem.Action)5 });
            step.ListStep.Add(cc);

            step.CheckStep(new StepCheckCnd { CurrRange = 10000, VoltRange = 5000 });

            // The first cutoff is valid, so exactly one error is expected, pointing at cutoff
            // index 1.
            StepErr err = Assert.Single(step.ListCheckErr);
            Assert.Equal(SysStepLimit.type.Jump_Step, err.Type);
            Assert.Equal(1, err.CutoffIndex);
        }
    }
}
