/*
 * Opens CtrlStepWnd on a ControlStep, clicks its private OK button through reflection and checks
 * what the window writes back to CtrlStep. A vacuum step must come back as a new object equal in
 * every vacuum field. A BMS control step that already has bin DBC data keeps its Next jump when
 * the data editor is never opened.
 */
using System.Reflection;
using System.Windows.Forms;
using Common;
using Steps;
using Xunit;

namespace BTS.Tests.Steps
{
    public class CtrlStepWndTests
    {
        [DisplayFact]
        public void VacuumStepShownAndWrittenBackEqual()
        {
            SysConfigParam config = new SysConfigParam();
            config.Init();
            ControlStep step = new ControlStep
            {
                ControlType = ControlStep.CtrlType.VacuumCtrl,
                VacuumTypee = ControlStep.VacuumType.Cycle,
                VacuumStylee = ControlStep.VacuumStyle.Inflation,
                VacuumValueF = 5000,
                OpenTime = 5,
                CloseTime = 3
            };
            using (CtrlStepWnd wnd = new CtrlStepWnd { SysConfig = config, CtrlStep = step })
            {
                // Show makes the button visible and enabled; PerformClick does nothing on a button
                // that cannot be selected.
                wnd.Show();
                ((Button)typeof(CtrlStepWnd).GetField("btnOK", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wnd)).PerformClick();

                Assert.Equal(DialogResult.OK, wnd.DialogResult);
                // OK replaces CtrlStep with a new object instead of editing the given one, so
                // callers must read the property again.
                Assert.NotSame(step, wnd.CtrlStep);
                Assert.Equal(step.ControlType, wnd.CtrlStep.ControlType);
                Assert.Equal(step.VacuumTypee, wnd.CtrlStep.VacuumTypee);
                Assert.Equal(step.VacuumStylee, wnd.CtrlStep.VacuumStylee);
                Assert.Equal(step.VacuumValueF, wnd.CtrlStep.VacuumValueF);
                Assert.Equal(step.OpenTime, wnd.CtrlStep.OpenTime);
                Assert.Equal(step.CloseTime, wnd.CtrlStep.CloseTime);
            }
        }

        /// <summary>
        /// 已有的数据控制步骤, 没打开数据编辑直接确定: 跳转设置保持原值
        /// </summary>
        [DisplayFact]
        public void StoredJumpKeptWhenDataEditorNotOpened()
        {
            SysConfigParam config = new SysConfigParam();
            config.Init();
            Common.DBC dbc = new Common.DBC();
            // A single empty message makes ListBinDbc non-empty for the step.
            dbc.messages.Add(new DBCMessage());
            ControlStep step = new ControlStep { ControlType = ControlStep.CtrlType.BmsCtrlStep, CtrlJump = ControlStep.CtrlJumpType.Next };
            step.ListBinDbc.Add(dbc);
            using (CtrlStepWnd wnd = new CtrlStepWnd { SysConfig = config, CtrlStep = step })
            {
                wnd.Show();
                ((Button)typeof(CtrlStepWnd).GetField("btnOK", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wnd)).PerformClick();

                Assert.Equal(DialogResult.OK, wnd.DialogResult);
                Assert.Equal(ControlStep.CtrlType.BmsCtrlStep, wnd.CtrlStep.ControlType);
                Assert.Equal(ControlStep.CtrlJumpType.Next, wnd.CtrlStep.CtrlJump);
            }
        }
    }
}
