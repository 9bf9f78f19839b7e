/*
 * Writes a DBC as bin data into the bin_data_log table of the Bts63 database, then finds it again
 * through BinDataHistory's per-year queries and decodes it with DBCDecode. The DBC goes to XML
 * through XmlDBC.SaveFile, its DBC element is wrapped in a BinData root, and the bytes are
 * inserted as a hex literal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Common;
using Xunit;

namespace BTS.Tests.WpfStep
{
    /// <summary>
    /// The bin data history: a record of bin_data_log found by the window's per-year queries and decoded back
    /// into its DBC
    /// </summary>
    [Collection("bts63")]
    public class BinDataHistoryTests
    {
        [Fact]
        public void LoggedBinDataIsFoundAndDecoded()
        {
            // Clearing the database first makes Assert.Single below count only this row.
            Bts63.Reset();
            string path = Path.GetTempFileName();
            Common.DBC dbc = new Common.DBC { DBCFilePath = path, sendType = Common.DBC.Type.Bin };
            DBCMessage msg = new DBCMessage { Name = "BMS1", nMessage_Id = 0x18FF50E5 };
            msg.vSignals.Add(new DBCSignal { strName = "SOC", iStartBit = 8, iLength = 8, dFactor = 0.4, Value = 80 });
            dbc.messages.Add(msg);
            XmlDocument doc = new XmlDocument();
            try
            {
                Assert.True(XmlDBC.SaveFile(dbc, "1.0", (int)Common.DBC.Type.Bin));
                doc.Load(path);
            }
            finally
            {
                File.Delete(path);
            }
            // Only the DBC element of the saved file is kept, wrapped in a BinData root; these are
            // the bytes the log row stores.
            byte[] bin = Encoding.UTF8.GetBytes("<BinData>" + doc.DocumentElement["DBC"].OuterXml + "</BinData>");
            // The row holds the device UID built from BTS5 and device 12, the values 1 and 3, the
            // time and the bytes. The hex literal comes from BitConverter's dashed output with the
            // dashes stripped.
            Bts63.Run("insert into bin_data_log values (" + ValueValidate.MakeDevUid((byte)DevType.type.BTS5, 12) + ", 1, 3, '2023-05-10 14:30:05', 0x"
                + BitConverter.ToString(bin).Replace("-", "") + ")");

            List<string> listSql = new List<string>();
            // One query per year, newest first, all over the same device, channel and time range;
            // QueryBinDataLog runs the whole list against the server.
            for (int year = 2023; year >= 2022; year--)
            {
                listSql.Add(BinDataHistory.GetQuerySql(year, DevType.Text(DevType.type.BTS5), "12", "", "3", new DateTime(2022, 1, 1), new DateTime(2023, 12, 31, 23, 59, 59)));
            }
            List<BinDataHistory.BinDataLog> listLog = BinDataHistory.QueryBinDataLog(Bts63.SvrIP, listSql);

            BinDataHistory.BinDataLog log = Assert.Single(listLog);
            Assert.Equal(12, log.DevID);
            Assert.Equal(3, log.ChlID);
            List<Common.DBC> listDbc = new List<Common.DBC>();
            // DecodeBinData appends each DBC it finds to listDbc, so one stored DBC must give
            // exactly one entry.
            DBCDecode.DecodeBinData(log.BinData, listDbc, new SMBUS());
            Common.DBC back = Assert.Single(listDbc);
            Assert.Equal(Common.DBC.Type.Bin, back.sendType);
            Assert.Equal(0x18FF50E5u, back.messages[0].nMessage_Id);
            // The signal's Value survives the XML save, the hex literal and the decode.
            Assert.Equal(80, back.messages[0].vSignals[0].Value);
            // The same device and year with channel 4, which has no row, must give an empty list.
            Assert.Empty(BinDataHistory.QueryBinDataLog(Bts63.SvrIP, new List<string> { BinDataHistory.GetQuerySql(2023, DevType.Text(DevType.type.BTS5), "12", "", "4", new DateTime(2023, 1, 1), new DateTime(2023, 12, 31)) }));
        }
    }
}
