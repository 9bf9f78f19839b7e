using System.Data;
using Common;
using Xunit;

namespace BTS.Tests
{
    /// <summary>
    /// 007 ZwjUpgrade: a device's channel map, temperature box map and parallel channels are read
    /// under its old and new identity with the queries the upgrade sends on.
    /// </summary>
    [Collection("bts63")]
    public class ChlMapTests
    {
        [Fact]
        public void ChannelMapComesInUnitChannelAuxOrder()
        {
            Bts63.Reset();
            Bts63.Run("insert into bts612_chlmap values (30005, 2, 1, 0, 9, 1), (30005, 1, 2, 1, 4, 2), (30005, 1, 2, 0, 3, 1), (270005, 1, 1, 0, 1, 1)");

            DataView dv = MySqlHelper.Execute(Bts63.SvrIP, "select * from bts612_chlmap where dev_uid = " + 30005 + " order by unit_id asc ,chl_map_id asc, aux_chl_map_id asc");

            Assert.Equal(3, dv.Count);
            Assert.Equal(new byte[] { 3, 4, 9 }, new[] { Sql.ParseByte(dv, 0, "real_chl_id"), Sql.ParseByte(dv, 1, "real_chl_id"), Sql.ParseByte(dv, 2, "real_chl_id") });
            Assert.Equal(2, Sql.ParseByte(dv, 1, "chl_type"));
            Assert.Equal(1, Sql.ParseByte(dv, 1, "aux_chl_map_id"));
        }

        [Fact]
        public void TemperatureBoxMapAndParallelGroupsOfTheDevice()
        {
            Bts63.Reset();
            Bts63.Run("insert into thermostat_map values (30005, 7, 2, 1, 1, 3), (30005, 7, 1, 2, 1, 2), (30005, 7, 1, 1, 1, 1), (30006, 7, 1, 1, 1, 1)");
            Bts63.Run("insert into multichl values (30005, 1, 1, '2024-01-05 08:00:00'), (30005, 1, 2, '2024-01-05 08:00:00'), (30006, 1, 1, '2024-01-05 09:00:00')");

            DataView dv = MySqlHelper.Execute(Bts63.SvrIP, "SELECT * FROM thermostat_map " + $"WHERE dev_uid = {30005} " + $"ORDER BY thermostat_id ASC,floor_id ASC ");
            Assert.Equal(3, dv.Count);
            Assert.Equal(new[] { 1, 2, 3 }, new[] { Sql.ParseInt32(dv, 0, "chl_id"), Sql.ParseInt32(dv, 1, "chl_id"), Sql.ParseInt32(dv, 2, "chl_id") });
            Assert.Equal(7, Sql.ParseInt32(dv, 0, "thermostat_type"));

            dv = MySqlHelper.Execute(Bts63.SvrIP, "select * from multichl where dev_uid = " + 30005);
            Assert.Equal(2, dv.Count);
            Assert.Equal(Sql.ParseStr(dv, 0, "insert_time"), Sql.ParseStr(dv, 1, "insert_time"));
        }
    }
}
