/*
 * Checks the private ZwjUpgrade.RunSendMapToSvr step through UpgradeStandIn, which provides a
 * server and one device of the new type. The server's kept map list starts with one entry, and the
 * server database holds rows for several dev uids. After the step, the list must hold exactly the
 * old identity's three rows.
 */
using System.Linq;
using System.Reflection;
using BTS.Tests.Upgrade;
using Common;
using global::Upgrade;
using Network;
using Xunit;

namespace BTS.Tests
{
    /// <summary>
    /// 007 ZwjUpgrade: a device that changes type has the channel map of its old identity copied
    /// to the new one on the server (RunSendMapToSvr), the new identity's old rows going first.
    /// </summary>
    [Collection("bts63")]
    public class ChlMapTests
    {
        [Fact]
        public void OldIdentitysMapReplacesTheNewIdentitysOnTheServer()
        {
            Bts63.Reset();
            // The three 230005 rows are exactly the ones the final assertion expects. The 240005
            // and 270005 rows belong to other dev uids and must not appear.
            Bts63.Run("insert into bts612_chlmap values (230005, 2, 1, 0, 9, 1), (230005, 1, 2, 1, 4, 2), (230005, 1, 2, 0, 3, 1), (240005, 1, 7, 0, 7, 1), (270005, 1, 1, 0, 1, 1)");
            using (UpgradeStandIn standIn = new UpgradeStandIn(
                "svr 08010000 8.1.0.0",
                "dev dev24_4sV8X_samba 5 4S_8.1.0.5 00112233445566778899AABBCCDDEEFF 127.0.0.1 X_1.0.3"))
            {
                var kept = standIn.Server.FindDev((byte)DevType.type.dev24_4sV8X_samba, 5).ChlMap;
                // A pre-existing entry on the new identity. The final assertion shows it is gone.
                kept.Add(new PacketSetChlMapDb.ChlMap { UnitIDMap = 1, ChlIDMap = 7, RealChlID = 7 });
                ZwjUpgrade upgrade = new ZwjUpgrade(standIn.Client, null) { NoMessageBox = true };
                UpdateDevInfo row = new UpdateDevInfo(standIn.Client.LookForDev(DevType.type.dev24_4sV8X_samba, 5)) { OldDevType = DevType.type.dev23_4sV2X_samba };

                // The method is non-public, so it is invoked through reflection, with the
                // UpdateDevInfo row as its only argument.
                typeof(ZwjUpgrade).GetMethod("RunSendMapToSvr", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(upgrade, new object[] { row });

                // Waits for the server's list to reach three entries. If Until returns false, the
                // assertion fails.
                Assert.True(UpgradeStandIn.Until(() => kept.Count == 3));
                // Each entry reads as unit-chl-aux-real. They must come back ordered by unit, then
                // channel, then aux, not in insert order.
                Assert.Equal(new[] { "1-2-0-3", "1-2-1-4", "2-1-0-9" }, kept.Select(m => m.UnitIDMap + "-" + m.ChlIDMap + "-" + m.AuxChlIDMap + "-" + m.RealChlID));
            }
        }
    }
}
