/*
 * Covers the MySql helpers for adapter maps and adapter configs on a database reset by
 * Bts63.Reset. One test seeds map rows, reads them for three channels, then moves them from type 3
 * to type 4. The other sends three configs and expects one row per device holding the latest.
 */
using System.Collections.Generic;
using System.Data;
using Common;
using Xunit;

namespace BTS.Tests
{
    /// <summary>
    /// 006 ExternalAdapterWnd and StepEdit9: the channels' adapter mappings the server keeps, and
    /// 007's upgrade moving them to the device's new type.
    /// </summary>
    [Collection("bts63")]
    public class AdapterMapTests
    {
        [Fact]
        public void MappedChannelsAndTheirConfiguration()
        {
            Bts63.Reset();
            // The rows for dev uid 30005 are channels 1 and 2 of the device that the channels
            // below address; the DevUid assertion shows that 30005 is type 3, device 5. Channel 2
            // has empty map info, and 30006 is a different device.
            Bts63.Run("insert into external_adapter_map values (30005, 1, 1, 'G1', 'plc1:0'), (30005, 1, 2, 'G1', ''), (30006, 1, 1, 'G2', 'plc1:1')");
            List<Channel> listChl = new List<Channel>();
            for (int chlID = 1; chlID <= 3; chlID++)
            {
                listChl.Add(new Channel { SvrIP = Bts63.SvrIP, DevType = (DevType.type)3, DevID = 5, UnitID = 1, ChlID = chlID });
            }

            List<AdapterMapItem> listAdapterMap = MySql.GetListAdapterMapItem(Bts63.SvrIP, listChl);
            // Two items come back for three channels. The first item has a value, and no item that
            // has a value carries a GUID other than G1.
            Assert.Equal(2, listAdapterMap.Count);
            Assert.Equal(0, listAdapterMap.FindIndex(p => p.HaveValue()));
            Assert.Equal(-1, listAdapterMap.FindIndex(p => p.HaveValue() && !"G1".Equals(p.GUID)));
            Assert.Equal(30005u, listAdapterMap[0].DevUid);

            // After the move, the type 3 channels find nothing, and setting the first channel to
            // type 4 finds plc1:0 again. So the rows were moved, not copied.
            MySql.ZwjUpgradeMoveExternalAdapterMapMap(Bts63.SvrIP, (DevType.type)3, (DevType.type)4, 5);
            Assert.Empty(MySql.GetListAdapterMapItem(Bts63.SvrIP, listChl));
            listChl[0].DevType = (DevType.type)4;
            Assert.Equal("plc1:0", MySql.GetListAdapterMapItem(Bts63.SvrIP, listChl)[0].MapInfo);
        }

        [Fact]
        public void SentConfigurationReplacesTheDevicesLastOne()
        {
            Bts63.Reset();
            // Device 5 gets G1 and then G2, and device 6 gets G3. The only row left for 30005 must
            // hold the quoted "G2", so the object is expected to be stored in serialised form.
            MySql.UpdateZwjExternalAdapterConfig(Bts63.SvrIP, 3, 5, new { GUID = "G1" });
            MySql.UpdateZwjExternalAdapterConfig(Bts63.SvrIP, 3, 5, new { GUID = "G2" });
            MySql.UpdateZwjExternalAdapterConfig(Bts63.SvrIP, 3, 6, new { GUID = "G3" });

            DataView dv = MySqlHelper.Execute(Bts63.SvrIP, "select * from external_adapter_config where dev_uid = 30005");
            Assert.Equal(1, dv.Count);
            Assert.Contains("\"G2\"", Sql.ParseStr(dv, 0, "config"));
        }
    }
}
