/*
 * Checks that SMBUS settings are written to an XML file and read back. NewSmbus builds one chip
 * holding one register with one bit field. The first test compares the loaded object with the
 * saved one. The second test checks that an XML file of another kind loads as null.
 */
using System.IO;
using Common;
using Xunit;

namespace BTS.Tests.Steps
{
    public class SmbusTests
    {
        private static SMBUS NewSmbus(string path)
        {
            // SaveFile takes no argument and writes to Path.
            SMBUS smbus = new SMBUS { Path = path };
            SMBUS.Chip chip = new SMBUS.Chip { Name = "BQ40", Address = "16", Frequency = "100" };
            SMBUS.Register reg = new SMBUS.Register { Name = "Mode", Address = "03", WriteNum = "2", Content = "01 02" };
            reg.listBit.Add(new BitRegister { Name = "Volt", Unit = "mV", dFactor = 0.1 });
            chip.listReg.Add(reg);
            smbus.listChip.Add(chip);
            return smbus;
        }

        [Fact]
        public void ChipsAndRegistersSavedToFileLoadBackEqual()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            try
            {
                SMBUS smbus = NewSmbus(path);
                Assert.True(smbus.SaveFile());

                SMBUS loaded = SMBUS.LoadFile(path);

                // Equals compares the whole tree; the later asserts check single values on the
                // loaded copy.
                Assert.True(smbus.Equals(loaded));
                // With one chip, one register and one bit field, GetAllCount returns 1.
                Assert.Equal(1, loaded.GetAllCount());
                Assert.Equal("01 02", loaded.listChip[0].listReg[0].Content);
                Assert.Equal("Volt", loaded.listChip[0].listReg[0].listBit[0].Name);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void LoadingAFileOfAnotherKindGivesNull()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            try
            {
                // The file is well-formed XML with a DBCFile root, so null comes from its content
                // not being SMBUS, not from a parse error.
                File.WriteAllText(path, "<DBCFile/>");
                Assert.Null(SMBUS.LoadFile(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
