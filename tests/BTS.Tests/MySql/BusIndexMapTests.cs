/*
 * Checks that the bus lists saved for a device's channels are read back per channel. It also
 * checks that the ZwjUpgradeMoveBusIndexMap step moves them from type 3 to type 4. Chl builds the
 * type 3, device 5 channels that every call uses.
 */
using System.Collections.Generic;
using Common;
using Xunit;

namespace BTS.Tests
{
    /// <summary>
    /// 006 BusIndexMapWnd and StepEdit's BMS search check: the buses saved for a device's channels
    /// are read back, and 007's upgrade moves them to the device's new type.
    /// </summary>
    [Collection("bts63")]
    public class BusIndexMapTests
    {
        /// <summary>
        /// Callers change DevType on the returned channel to address the upgraded type.
        /// </summary>
        private static Channel Chl(byte unitID, int chlID)
        {
            return new Channel { SvrIP = Bts63.SvrIP, DevType = (DevType.type)3, DevID = 5, UnitID = unitID, ChlID = chlID };
        }

        [Fact]
        public void SavedBusesComeBackPerChannel()
        {
            Bts63.Reset();
            // Dropping the table first makes CreateBusIndexMapTable build it from scratch within
            // the test.
            Bts63.Run("drop table bus_index_map");
            MySql.CreateBusIndexMapTable(Bts63.SvrIP);
            List<Channel> lstchl = new List<Channel> { Chl(1, 1), Chl(1, 2) };
            // GetAllListBusIndexMap yields an entry for each channel asked for even when nothing
            // is saved. GetListBusIndexMap yields only saved entries, so it is empty at this
            // point.
            List<BusIndexMap> listMap = MySql.GetAllListBusIndexMap(Bts63.SvrIP, lstchl);
            Assert.Equal(2, listMap.Count);
            Assert.Empty(MySql.GetListBusIndexMap(Bts63.SvrIP, lstchl));

            listMap[1].ListCanBusIndex.AddRange(new byte[] { 2, 3 });
            listMap[1].ListMsgChl.Add(0);
            // Saved twice, the second time with an RS485 bus added. The read-back is a single
            // entry holding all three lists, so the second update rewrites the channel's entry
            // rather than adding one.
            MySql.UpdateBusIndex(Bts63.SvrIP, listMap);
            listMap[1].ListRs485BusIndex.Add(8);
            MySql.UpdateBusIndex(Bts63.SvrIP, listMap);

            List<BusIndexMap> listSaved = MySql.GetListBusIndexMap(Bts63.SvrIP, new List<Channel> { Chl(1, 2) });
            Assert.Single(listSaved);
            Assert.Equal(new byte[] { 2, 3 }, listSaved[0].ListCanBusIndex);
            Assert.Equal(new byte[] { 0 }, listSaved[0].ListMsgChl);
            Assert.Equal(new byte[] { 8 }, listSaved[0].ListRs485BusIndex);
            Assert.Equal(30005u, listSaved[0].DevUid);

            // After the move, the type 3 channels find nothing. A type 4 copy of channel 2 finds
            // CAN buses 2 and 3.
            MySql.ZwjUpgradeMoveBusIndexMap(Bts63.SvrIP, (DevType.type)3, (DevType.type)4, 5);
            Assert.Empty(MySql.GetListBusIndexMap(Bts63.SvrIP, lstchl));
            Channel chlNew = Chl(1, 2);
            chlNew.DevType = (DevType.type)4;
            Assert.Equal(new byte[] { 2, 3 }, MySql.GetAllListBusIndexMap(Bts63.SvrIP, new List<Channel> { chlNew })[0].ListCanBusIndex);
        }
    }
}
