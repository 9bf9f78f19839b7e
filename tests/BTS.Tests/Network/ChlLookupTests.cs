using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BTS.Tests.Upgrade;
using Common;
using global::Upgrade;
using Network;
using WpfBTSDALib.ViewModel;
using WpfCommon;
using Xunit;

namespace BTS.Tests.Network
{
    /// <summary>
    /// The channels Network.Client hands its callers (main channels, each with its aux channels)
    /// and the channel-info replies, against the BTS server stand-in
    /// </summary>
    [Collection("BTS server stand-in")]
    public class ChlLookupTests
    {
        /// <summary>
        /// The path is resolved from the run's base directory, so devices.txt has to sit next to
        /// the test assembly.
        /// </summary>
        private static readonly string DevicesFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "devices.txt");

        [Fact]
        public void ChannelMapListsTheMainChannelsWithTheirAuxChannels()
        {
            using (UpgradeStandIn standIn = new UpgradeStandIn(File.ReadAllLines(DevicesFile)))
            {
                // Device 3 of type BTS9S has main channels 1 and 2, and each has exactly one aux
                // channel whose AuxMapChlID points back to it.
                List<Channel> listChl = standIn.Client.LookForChls(DevType.type.BTS9S, 3);
                Assert.Equal(new[] { 1, 2 }, listChl.Select(c => c.ChlID));
                Assert.All(listChl, c => Assert.Equal(c.ChlID, c.ListAuxChl.Single().AuxMapChlID));
                // LookForAllChls covers every device in the file, not only device 3.
                Assert.Equal(8, standIn.Client.LookForAllChls().Count);
            }
        }

        [Fact]
        public void AuxChannelsOfAnIdleDeviceDoNotStopItsDirectUpgrade()
        {
            using (UpgradeStandIn standIn = new UpgradeStandIn(
                "svr 08010000 8.1.0.0",
                "dev dev22_4sV1X_samba 5 4S_1.2.26 00112233445566778899AABBCCDDEEFF 127.0.0.1 X_1.0.1",
                "chl dev22_4sV1X_samba 5 1 1 0 0",
                "aux dev22_4sV1X_samba 5 1 1 1 1"))
            {
                // The Window object answers the upgrade's IUpgrade callbacks with empty bodies.
                ZwjUpgrade upgrade = new ZwjUpgrade(standIn.Client, new Window()) { NoMessageBox = true, Typee = ZwjUpgrade.Type.UpgradeDirect };
                UpdateDevInfo row = upgrade.AddMiddleDevRow(standIn.Client.LookForDev(DevType.type.dev22_4sV1X_samba, 5), true);
                // Until waits on the condition instead of a fixed delay; OldVerStr must end up as
                // the version from the dev line.
                Assert.True(UpgradeStandIn.Until(() => row.OldVerStr == "4S_1.2.26"));
                // the version reply checks the channels right after it sets the old version
                Thread.Sleep(300);
                // The row must not have moved to ChlRunning, which is what would stop its direct
                // upgrade.
                Assert.NotEqual(UpdateZwjStatus.type.ChlRunning, row.UpgradeStatus);
                upgrade.Release();
            }
        }

        [Fact]
        public void ExtendedSubControllerVersionsAreTheDevicesBoards()
        {
            using (UpgradeStandIn standIn = new UpgradeStandIn(
                "svr 08010000 8.1.0.0",
                "dev dev24_4sV8X_samba 1 4S_8.1.0.5 00112233445566778899AABBCCDDEEFF 127.0.0.1 X_1.0.3",
                "chl dev24_4sV8X_samba 1 1 1 1 0",
                "chl dev24_4sV8X_samba 1 1 2 2 0"))
            {
                XwjUpdate upgrade = new XwjUpdate(standIn.Client, DevType.type.dev24_4sV8X_samba, new List<ushort> { 1 }, new Window()) { NoMessageBox = true };
                // The request is sent after XwjUpdate exists, and ListXwjInfo is then waited on
                // until it holds two rows.
                standIn.Client.SendGetXwjVerEx(DevType.type.dev24_4sV8X_samba, 1);
                Assert.True(UpgradeStandIn.Until(() => upgrade.ListXwjInfo.Count == 2));
                // The ids are sorted before comparing, so the order of the reply is not part of
                // the check.
                Assert.Equal(new[] { 2, 3 }, upgrade.ListXwjInfo.Select(r => r.XwjID).OrderBy(i => i));
                Assert.All(upgrade.ListXwjInfo, r => Assert.Equal("X_1.0.3", r.OldVer));
            }
        }

        [Fact]
        public void ChannelInfoWindowGetsTheVersionsAndSerialNumbersOfTheChannelsBoards()
        {
            using (UpgradeStandIn standIn = new UpgradeStandIn(
                "svr 08010000 8.1.0.0",
                "dev dev24_4sV8X_samba 1 4S_8.1.0.5 00112233445566778899AABBCCDDEEFF 127.0.0.1 X_1.0.3",
                "chl dev24_4sV8X_samba 1 1 1 0 100",
                "aux dev24_4sV8X_samba 1 1 1 2 1"))
            {
                // The shared RuntimeData.SysConfig is swapped for a fresh one only while the view
                // model is built and its Channel set, then put back so other tests see it
                // unchanged.
                SysConfigParam config = RuntimeData.SysConfig;
                RuntimeData.SysConfig = new SysConfigParam();
                WinChannelInfoViewModel vm = new WinChannelInfoViewModel { Channel = standIn.Client.LookForChl(DevType.type.dev24_4sV8X_samba, 1, 1, 1) };
                RuntimeData.SysConfig = config;
                // as the channel menu opens the window: a client of its own hands its replies to the view model
                Client client = new Client("127.0.0.1", vm, Common.Version.ClientVersion.BTS_8_1_0_0, true, SysConfigParam.Language_Tpye.FollowSystem);
                // Replies reach the view model through this handler.
                client.OnLineMsg += vm.Client_OnLineMsg;

                // The wait covers the values that arrive last, the aux sub-controller version and
                // both serial entries; the client is closed before the remaining values are
                // compared.
                Assert.True(UpgradeStandIn.Until(() => vm.AuxXwjVer == "X_1.0.3" && vm.XwjSnList.Count == 2));
                client.Dispose();
                // SvrVer joins a BTSServer(R3) label with the svr line's 8.1.0.0.
                Assert.Equal("BTSServer(R3)-8.1.0.0", vm.SvrVer);
                Assert.Equal("4S_8.1.0.5", vm.ZwjVer);
                Assert.Equal("X_1.0.3", vm.MainXwjVer);
                Assert.Equal("00112233445566778899AABBCCDDEEFF", vm.ZwjSn.ZwjGuid);
                Assert.Equal(new[] { "1", "3" }, vm.XwjSnList.Select(x => x.XwjID));
                // For id 3, ProductSN is the dev line's GUID without its first byte and with 03
                // added at the end.
                Assert.Equal("112233445566778899AABBCCDDEEFF03", vm.XwjSnList[1].ProductSN);
            }
        }

        /// <summary>
        /// The upgrade windows' part, which these checks do not reach
        /// </summary>
        private class Window : IUpgrade, IXwjUpgrade
        {
            public void RunNextZwj(UpdateDevInfo row) { }
            public byte[] GetBoostBuf(UpdateDevInfo updateInfo) { return null; }
            public string GetTftpPath(UpdateDevInfo updateInfo) { return null; }
            public byte[] GetZwjBuf(UpdateDevInfo updateInfo) { return null; }
            public void ShowTip() { }
            public void SetEnable(bool bEnable) { }
            public void ShowTip(string strTitle, string strContent, int Interval = 10000, bool bIcon = false) { }
            public void NextZwj() { }
            public void OnUpdateXwjProgress(NetEvent e) { }
            public void AskGetNewestVersion(UpdateXwjStatus row) { }
        }
    }
}
