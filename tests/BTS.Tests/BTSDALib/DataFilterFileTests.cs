/*
 * Round-trip tests: a DataFilterConfig saved into the current user's config directory loads back
 * with the same values, and an XmlTestInfo file whose move list was cleared and saved again keeps
 * its other fields and elements. The first test touches the user's real config file, so it backs
 * that file up and restores it. The second test works on a throwaway file in the temp folder.
 * Being in the "ConfigDir" collection keeps xUnit from running these tests in parallel with other
 * tests in that collection.
 */
using System;
using System.IO;
using System.Xml.Linq;
using Common;
using Common.Spec;
using Xunit;

namespace BTS.Tests.BTSDALib
{
    [Collection("ConfigDir")]
    public class DataFilterFileTests
    {
        [Fact]
        public void FilterConfigSavedLoadsBack()
        {
            string path = Path.Combine(Common.BTS.CurrUserConfigDir(), "DataFilterConfig.json");
            // The user's existing text, or null when there is no file, is kept so the finally
            // block can put the original config back instead of leaving test values behind.
            string old = File.Exists(path) ? File.ReadAllText(path) : null;
            try
            {
                // One value of each kind of field is saved and compared after a fresh Load: a
                // string, a bool, the integer 14400 and the fractional 2.5.
                new DataFilterConfig { FilterSaveDir = "out", IsFilterByTimeRange = true, FilterSection2Time1 = 14400, FilterSection3Volt = 2.5, FilterRecordCount = 3 }.Save();
                var loaded = new DataFilterConfig();
                loaded.Load();
                Assert.Equal("out", loaded.FilterSaveDir);
                Assert.True(loaded.IsFilterByTimeRange);
                Assert.Equal(14400, loaded.FilterSection2Time1);
                Assert.Equal(2.5, loaded.FilterSection3Volt);
                Assert.Equal(3, loaded.FilterRecordCount);
            }
            finally
            {
                // Null means the file did not exist before the test, so it is deleted; otherwise
                // the saved text is written back.
                if (old == null) File.Delete(path); else File.WriteAllText(path, old);
            }
        }

        [Fact]
        public void TestInfoCopiedForTheFilterLosesOnlyItsMoveList()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            try
            {
                // The Remark element is checked at the end by reading the XML directly, so the
                // test also asserts that Save keeps an element it was not asked to change.
                new XDocument(new XElement("TestInfo", new XElement("TestID", 42), new XElement("StepName", "cc"), new XElement("Remark", "keep"),
                    new XElement("ListMoveMaxSeqID", new XElement("SeqID", 500), new XElement("SeqID", 800)))).Save(path);
                var info = new XmlTestInfo();
                Assert.True(info.LoadFile(path));
                Assert.Equal(new uint[] { 500, 800 }, info.ListMoveMaxSeqID);
                // Clearing the list in memory and saving over the same file is the step under
                // test: the reload must give an empty list while TestID 42 and StepName "cc"
                // survive.
                info.ListMoveMaxSeqID.Clear();
                info.Save(path);

                var again = new XmlTestInfo();
                again.LoadFile(path);
                Assert.Empty(again.ListMoveMaxSeqID);
                Assert.Equal(42u, again.TestID);
                Assert.Equal("cc", again.StepName);
                Assert.Equal("keep", (string)XDocument.Load(path).Root.Element("Remark"));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
