/*
 * Checks the MySqlHelper9 reads for a 9 series channel: the current test ID, a test's start info
 * and the modify count. It also checks that StepHelper.GetStep9 returns each revision saved
 * through UpdateXmlInfo. Start rows go into a table copied from test9, and modify rows go into
 * bts_step_modify.
 */
using System;
using BTSDALib;
using Common;
using Xunit;

namespace BTS.Tests
{
    /// <summary>
    /// 008 WinChannelInfoViewModel on a 9 series channel: the current test, its start info and the
    /// program of each revision that the start saved in step_start_xml.
    /// </summary>
    [Collection("bts63")]
    public class ChannelInfo9Tests
    {
        [Fact]
        public void CurrentTestStartInfoAndRevisionsOfANineSeriesChannel()
        {
            Bts63.Reset();
            Bts63.Run("create table `00001a2b_3` like test9");
            // In the C# source, 'd\\\\old.xmlx' becomes 'd\\old.xmlx' in SQL, which stores a
            // single backslash. Test 5 has bgn_time 3600000000, and the assertion below makes that
            // one hour after tests 4 and 6 (3600 s × 10^6, so microseconds).
            Bts63.Run("insert into `00001a2b_3` (mid_nuid, mid_dev_id, unit_id, chl_phyid, test_id, bgn_time, creator, data_type, step_name) values"
                + " (6699, 5, 1, 3, 4, 0, 'op', 0, 'd\\\\old.xmlx'), (6699, 5, 1, 3, 6, 0, 'op', 0, 'd\\\\late.xmlx'), (6699, 5, 1, 3, 5, 3600000000, 'ann', 0, 'cells.xmlx')");
            Bts63.Run("insert into bts_step_modify values (6699, 1, 2, 5), (6699, 1, 2, 5), (6699, 1, 2, 4)");

            // With tests 4, 5 and 6 on channel 3, passing 5 yields 5 and passing 9 yields 6.
            Assert.Equal(5u, MySqlHelper9.GetCurrTestID(Bts63.SvrIP, 6699, 3, 5));
            Assert.Equal(6u, MySqlHelper9.GetCurrTestID(Bts63.SvrIP, 6699, 3, 9));
            SqlStartInfo9 info = MySqlHelper9.GetStartInfo(Bts63.SvrIP, 6699, 3, 5);
            Assert.Equal("ann", info.creator);
            Assert.Equal("cells.xmlx", info.filename);
            // stepname is the file name without its .xmlx extension.
            Assert.Equal("cells", info.stepname);
            Assert.Equal(MySqlHelper9.GetStartInfo(Bts63.SvrIP, 6699, 3, 4).BgnTime.AddHours(1), info.BgnTime);
            // No test 7 exists, so the start info is null.
            Assert.Null(MySqlHelper9.GetStartInfo(Bts63.SvrIP, 6699, 3, 7));
            // The two identical modify rows for test 5 count as 2, and the row for test 4 is not
            // counted.
            Assert.Equal(2, MySqlHelper9.GetModifyCount(Bts63.SvrIP, 90, 1, 2, 6699, 5));

            Channel chl = new Channel { SvrIP = Bts63.SvrIP, DevType = DevType.type.BTS9S, DevID = 5, UnitID = 1, ChlID = 2, Zwj = new Device { Nuid = 6699 } };
            // Saves two revisions of test 5 on unit 1, channel 2, named first and second.
            foreach (string name in new[] { "first", "second" })
            {
                StepStartXmlInfo xmlInfo = new StepStartXmlInfo();
                xmlInfo.SetStep9Xml(new Step9 { TestName = name }, "1.0");
                xmlInfo.ListChlTestID.Add(new Tuple<uint, uint, int, uint>(6699, 1, 2, 5));
                MySqlHelper9.UpdateXmlInfo(xmlInfo, Bts63.SvrIP, 90, "", 0);
            }
            // -1 in the fourth argument gives the last saved revision and 1 gives the first.
            // Changing the last argument from 1 to 2 gives null.
            Assert.Equal("second", StepHelper.GetStep9(chl, Bts63.SvrIP, 5, -1, 1).TestName);
            Assert.Equal("first", StepHelper.GetStep9(chl, Bts63.SvrIP, 5, 1, 1).TestName);
            Assert.Null(StepHelper.GetStep9(chl, Bts63.SvrIP, 5, 1, 2));
        }
    }
}
