/*
 * Checks that CAN database data survives a save and a reload. The first test writes a DBC text to
 * a temporary file and loads it through DbcView. It saves the view to a second file, reloads that
 * copy and checks nodes, messages, signals and comments. The second test saves a DBC object with
 * XmlDBC in the binary type and loads it back.
 */
using System.IO;
using Common;
using Xunit;

namespace BTS.Tests.Steps
{
    using DBC = Common.DBC;

    public class DbcFileTests
    {
        private const string DbcText =
            "VERSION \"\"\n\nBU_: BMS Tester\n\n" +
            "BO_ 256 BmsStatus: 8 BMS\n" +
            " SG_ PackVolt : 0|16@1+ (0.1,0) [0|6553.5] \"V\" Tester\n" +
            " SG_ PackCurr : 23|16@0- (0.1,-100) [-3276.8|3276.7] \"A\" Tester,Vector__XXX\n\n" +
            "BO_ 2566848512 ExtMsg: 64 Tester\n" +
            " SG_ Cmd : 0|8@1+ (1,0) [0|255] \"\" BMS\n\n" +
            "CM_ BO_ 256 \"status of the pack\";\n" +
            "CM_ SG_ 256 PackCurr \"current,\nsigned\";\n";

        [Fact]
        public void DbcLoadedAndSavedKeepsMessagesAndSignals()
        {
            // A random folder keeps runs apart, and the finally block removes it with both files
            // in it, even when an assertion fails.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                string src = Path.Combine(dir, "a.dbc");
                string dst = Path.Combine(dir, "b.dbc");
                File.WriteAllText(src, DbcText);
                DbcView view = new DbcView();
                view.LoadViewInfo(src);
                // SaveDBC reports success as a bool; the reload below reads the file it wrote, not
                // the source file.
                Assert.True(view.SaveDBC(dst));

                DbcView back = new DbcView();
                back.LoadViewInfo(dst);
                DBC dbc = back.dbcData;
                Assert.Equal(2, dbc.Nodes.Count);
                Assert.Equal(2, dbc.messages.Count);
                // Three view rows, the same number as the signals in DbcText: two in BmsStatus and
                // one in ExtMsg.
                Assert.Equal(3, back.listDBCViewInfo.Count);

                DBCMessage status = dbc.messages[0];
                Assert.Equal("BmsStatus", status.Name);
                // 0x100 is the 256 written after BO_.
                Assert.Equal(0x100u, status.nMessage_Id);
                Assert.Equal("status of the pack", status.MsgComment);
                DBCSignal curr = status.vSignals[1];
                Assert.Equal("PackCurr", curr.strName);
                Assert.Equal(23u, curr.iStartBit);
                Assert.Equal(0, curr.Order);
                Assert.True(curr.IsSigned);
                Assert.Equal(-100, curr.dOffset);
                // The second receiver, written as Vector__XXX, is expected back as DBC.DefVector.
                Assert.Equal(new[] { "Tester", DBC.DefVector }, curr.Receiver);
                Assert.Equal("current,\nsigned", curr.strComment);

                DBCMessage ext = dbc.messages[1];
                Assert.Equal(1, ext.nFrame & 1);
                Assert.Equal(0x18FF0000u, ext.nMessage_Id);
                Assert.Equal(64, ext.bSize);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void BinDataFileRoundTripKeepsSignals()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            // SaveFile gets no path argument, so DBCFilePath tells it where to write the file.
            DBC dbc = new DBC { DBCFilePath = path, CommBaud = "9600", MsgChl = 2 };
            DBCMessage msg = new DBCMessage { Name = "Frame1", nMessage_Id = 7, bSize = 16 };
            msg.vSignals.Add(new DBCSignal { strName = "Temp", iStartBit = 8, iLength = 16, dFactor = 0.5, Unit = "C" });
            dbc.messages.Add(msg);
            try
            {
                Assert.True(XmlDBC.SaveFile(dbc, "1.0", (int)DBC.Type.Bin));
                DBC back = XmlDBC.LoadFile(path);

                Assert.NotNull(back);
                Assert.Equal("9600", back.CommBaud);
                Assert.Equal(2, back.MsgChl);
                Assert.Equal("Frame1", back.messages[0].Name);
                Assert.Equal(16, back.messages[0].bSize);
                Assert.Equal(0.5, back.messages[0].vSignals[0].dFactor);
                // The test never sets a receiver on Temp, yet the loaded signal holds
                // DBC.DefVector as its only receiver.
                Assert.Equal(new[] { DBC.DefVector }, back.messages[0].vSignals[0].Receiver);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
