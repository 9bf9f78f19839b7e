using System.Data;
using Common;
using Xunit;

namespace BTS.Tests
{
    /// <summary>
    /// 006 StepEdit MES binding check: the binding table is looked up under its mixed-case name and
    /// read for the device, then filtered per channel.
    /// </summary>
    [Collection("bts63")]
    public class MesBindTests
    {
        [Fact]
        public void ChannelsWithBlankLotAreUnbound()
        {
            Bts63.Reset();
            Bts63.Run("insert into quavilormesbindinfo values (30005, 1, 1, 'LOT1'), (30005, 1, 2, ' '), (30006, 1, 2, '')");

            Assert.Equal(1, MySqlHelper.Execute(Bts63.SvrIP, "show tables like 'QuavilorMesBindinfo'", false).Count);
            DataView dv = MySqlHelper.Execute(Bts63.SvrIP, string.Format("SELECT * FROM quavilormesbindinfo WHERE dev_uid='{0}'", 30005), false);
            string errChl = string.Empty;
            for (int chlID = 1; chlID <= 3; chlID++)
            {
                DataView dataView = new DataView();
                dataView.Table = dv.Table;
                dataView.RowFilter = string.Format("unit_id={0} and chl_id={1}", 1, chlID);
                if (dataView.Count > 0 && string.IsNullOrWhiteSpace(Sql.ParseStr(dataView, 0, "lot_id")))
                {
                    errChl = errChl + chlID + ",";
                }
            }
            Assert.Equal("2,", errChl);

            Bts63.Run("drop table quavilormesbindinfo");
            Assert.Equal(0, MySqlHelper.Execute(Bts63.SvrIP, "show tables like 'QuavilorMesBindinfo'", false).Count);
        }
    }
}
