/*
 * Tests TelletiaPrtData's private static row helpers on a bare DataGridViewRow. A voltage-section
 * protection written into a row by SetVoltSection passes CheckVotSection and reads back equal
 * through GetVoltSection. A row whose low bound is not below its upper bound makes CheckVotSection
 * throw an Exception with the lowCanNotLargeThanUpper text.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Common;
using Steps.TelletiaProtect;
using Xunit;

namespace BTS.Tests.Steps
{
    public class TelletiaPrtDataTests
    {
        /// <summary>
        /// TelletiaPrtData's row helpers are internal to Steps: reached by name and argument types
        /// </summary>
        private static object Call(string name, params object[] args)
        {
            // Overloads are matched by the arguments' exact runtime types. A null argument would
            // throw here, and an argument of a derived type may find no method.
            Type[] types = Array.ConvertAll(args, a => a.GetType());
            MethodInfo m = typeof(TelletiaPrtData).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static, null, types, null);
            try
            {
                return m.Invoke(null, args);
            }
            catch (TargetInvocationException ex)
            {
                // Rethrowing the inner exception lets Assert.Throws<Exception> see the helper's
                // own exception instead of the reflection wrapper.
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Builds a six-cell row. Cell 0 stays empty, and the values fill cells 1 onward in order:
        /// low, upper, interval, compare, value.
        /// </summary>
        private static DataGridViewRow Row(params string[] values)
        {
            DataGridViewRow row = new DataGridViewRow();
            // Six cells match the layout the helpers read; fewer values leave the later cells
            // null.
            for (int i = 0; i < 6; i++)
            {
                row.Cells.Add(new DataGridViewTextBoxCell());
            }
            for (int i = 0; i < values.Length; i++)
            {
                row.Cells[i + 1].Value = values[i];
            }
            return row;
        }

        [Fact]
        public void VoltSectionWrittenToAGridRowReadsBackEqual()
        {
            TelletiaVoltSectionPrt prt = new TelletiaVoltSectionPrt
            {
                LowF = 3.2f,
                UpperF = 4.1f,
                Interval = 30,
                Compare = TelletiaVoltSectionPrt.CompareType.LessEqual,
                ValueF = 0.05f
            };
            // An empty row is used, so every value checked later was written by SetVoltSection.
            DataGridViewRow row = Row();
            Call("SetVoltSection", row, prt);

            Assert.True((bool)Call("CheckVotSection", row));
            TelletiaVoltSectionPrt back = new TelletiaVoltSectionPrt();
            Call("GetVoltSection", row, back);
            Assert.Equal(prt.LowF, back.LowF);
            Assert.Equal(prt.UpperF, back.UpperF);
            Assert.Equal(prt.Interval, back.Interval);
            Assert.Equal(prt.Compare, back.Compare);
            Assert.Equal(prt.ValueF, back.ValueF);
        }

        [Fact]
        public void VoltSectionWhoseLowIsNotBelowItsUpperIsRefused()
        {
            // Low 4.1 is above upper 3.2; "<=" stands for the LessEqual compare.
            DataGridViewRow row = Row("4.1", "3.2", "30", "<=", "0.05");

            Exception ex = Assert.Throws<Exception>(() => Call("CheckVotSection", row));
            Assert.Equal(Common.Resource.Resource.lowCanNotLargeThanUpper, ex.Message);
        }
    }
}
