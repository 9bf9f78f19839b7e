/*
 * Tests three editor helpers for bus data. SMBUS.GetIndex maps a table row from ViewSMBUS back to
 * chip, register and bit indexes after a register is removed. DBC.CheckInterfaceID validates an
 * interface ID typed as text. SetCustomVarGroupsSigStr keeps a custom variable's signal list right
 * when one interface's ID changes.
 */
using System.Collections.Generic;
using Common;
using Xunit;

namespace BTS.Tests.WpfStep
{
    public class StepEditerBusListTests
    {
        [Fact]
        public void SmbusTableRowFindsItsBitAfterAnEarlierRegisterIsGone()
        {
            SMBUS smbus = new SMBUS();
            SMBUS.Chip chip = new SMBUS.Chip { Name = "bq40" };
            SMBUS.Register r1 = new SMBUS.Register { Name = "Status", Address = "0x16" };
            r1.listBit.Add(new BitRegister { Name = "FC" });
            SMBUS.Register r2 = new SMBUS.Register { Name = "Volt", Address = "0x09" };
            r2.listBit.Add(new BitRegister { Name = "V1" });
            r2.listBit.Add(new BitRegister { Name = "V2" });
            chip.listReg.Add(r1);
            chip.listReg.Add(r2);
            smbus.listChip.Add(chip);

            // There is one row per bit, so registers with one and two bits give three rows.
            List<ViewSMBUS.Info> rows = new ViewSMBUS().GetViewSMBUS(smbus);
            Assert.Equal(3, rows.Count);
            // Removing Status moves Volt from register index 1 to 0.
            chip.listReg.RemoveAt(0);

            int iChip, iReg, iBit;
            Assert.True(smbus.GetIndex(rows[2], out iChip, out iReg, out iBit));
            // Row 2, bit V2, is found at its new place: chip 0, register 0, bit 1.
            Assert.Equal(new[] { 0, 0, 1 }, new[] { iChip, iReg, iBit });
            // Row 0 belonged to the removed register and is no longer found.
            Assert.False(smbus.GetIndex(rows[0], out iChip, out iReg, out iBit));
        }

        [Fact]
        public void InterfaceIdRejectsTextAndAnIdTakenByAnotherEntry()
        {
            List<Common.DBC> list = new List<Common.DBC> { new Common.DBC { CanID = 1 }, new Common.DBC { CanID = 2 } };
            // Entry 1 already holds ID 2, so keeping 2 is accepted. ID 1 belongs to entry 0 and is
            // rejected, and so is text that is not a number.
            Assert.Equal(string.Empty, Common.DBC.CheckInterfaceID("2", list, 1));
            Assert.NotEqual(string.Empty, Common.DBC.CheckInterfaceID("1", list, 1));
            Assert.NotEqual(string.Empty, Common.DBC.CheckInterfaceID("x", list, 1));
        }

        [Fact]
        public void GroupSignalListKeepsOtherInterfacesWhenOneIsRewritten()
        {
            Grouping group = new Grouping();
            group.ListCusGroup.Add(new CustomVar { Name = "soc" });
            Common.DBC can1 = new Common.DBC { CanID = 1 };
            Common.DBC can2 = new Common.DBC { CanID = 2 };
            foreach (Common.DBC dbc in new[] { can1, can2 })
            {
                DBCMessage msg = new DBCMessage();
                DBCSignal sig = new DBCSignal { strName = "S" + dbc.CanID };
                sig.ListCustomVar.Add("soc");
                msg.vSignals.Add(sig);
                dbc.messages.Add(msg);
                // With an empty old prefix, each call adds this interface's prefixed signal name
                // to the group's list.
                dbc.SetCustomVarGroupsSigStr(group, "");
            }

            // The prefix is read before the ID changes. The first call then removes the entries
            // written under the old prefix, and the second adds them again under the new one.
            string oldPrefix = can1.GetPrefix();
            can1.CanID = 3;
            can1.SetCustomVarGroupsSigStr(group, oldPrefix);
            can1.SetCustomVarGroupsSigStr(group, "");

            // can2's entry keeps its place, and can1's rewritten entry is appended after it.
            Assert.Equal(new[] { can2.GetPrefix() + "S2", can1.GetPrefix() + "S1" }, group.ListCusGroup[0].ListSignalStr);
        }
    }
}
