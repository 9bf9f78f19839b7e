/*
 * Drives the sub-controller upgrade engine XwjUpdate through the main program's window model, and
 * checks that a file with no image is refused. The first test builds an UpgradeStandIn with one
 * middle device and two channels. It waits until both units report their old version, marks them,
 * loads a temporary image and starts the upgrade. It counts UpdateDev events whose Msg1 is false
 * and expects one of them. The second test only loads a file, so the no-op Window that implements
 * IXwjUpgrade is enough as the engine's window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common;
using global::Upgrade;
using Network;
using Xunit;

namespace BTS.Tests.Upgrade
{
    /// <summary>
    /// Sub-controller upgrade (XwjUpdate) against the BTS server stand-in, through the main
    /// program's window model (WinXwjUpdateViewModel, no WPF type)
    /// </summary>
    [Collection("BTS server stand-in")]
    public class XwjUpdateTests
    {
        /// <summary>
        /// Window that ignores every callback, for engines a test builds directly.
        /// </summary>
        private readonly Window _window = new Window();

        /// <summary>
        /// A Cortex-M image in GD32 flash: initial stack pointer 0x20001000, reset vector 0x08000101
        /// </summary>
        private static string WriteGdImage(string version)
        {
            // The two 32-bit words are laid out in machine byte order by BitConverter, one after
            // the other, as the head of the image.
            byte[] head = BitConverter.GetBytes(0x20001000u).Concat(BitConverter.GetBytes(0x08000101u)).ToArray();
            string file = Path.GetTempFileName();
            // UpgradeStandIn.Image builds a 3000-byte image from this head and the version text.
            // The caller owns the temporary file and deletes it.
            File.WriteAllBytes(file, UpgradeStandIn.Image(3000, head, version));
            return file;
        }

        [Fact]
        public void UpgradeOfTwoUnitsThroughTheWindowEndsWithBothDoneAndOneRestartOnRequest()
        {
            using (UpgradeStandIn standIn = new UpgradeStandIn(
                "svr 08010000 8.1.0.0",
                "dev dev24_4sV8X_samba 1 4S_8.1.0.5 00112233445566778899AABBCCDDEEFF 127.0.0.1 X_1.0.3",
                "chl dev24_4sV8X_samba 1 1 1 1 0",
                "chl dev24_4sV8X_samba 1 1 2 2 0"))
            {
                int restarts = 0;
                standIn.Client.OnLineMsg += e =>
                {
                    // Only UpdateDev events with Msg1 false are counted. The test expects exactly
                    // one across both units.
                    if (e.MsgType == NetEvent.type.UpdateDev && !(bool)e.Msg1)
                    {
                        restarts++;
                    }
                };
                // 主程序的下位机升级窗口的视图模型: 选中两个下位机, 选文件, 升级
                WpfBTS.ViewModel.WinXwjUpdateViewModel window = new WpfBTS.ViewModel.WinXwjUpdateViewModel(standIn.Client, DevType.type.dev24_4sV8X_samba, new List<ushort> { 1 });
                XwjUpdate upgrade = window.Upgrade;
                upgrade.NoMessageBox = true;
                // Rows with XwjID below 32 are the units. Both must show X_1.0.3 before a file is
                // chosen, so the later version check has something to change.
                Assert.True(UpgradeStandIn.Until(() => upgrade.ListXwjInfo.Count(r => r.XwjID < 32) == 2 && upgrade.ListXwjInfo.Where(r => r.XwjID < 32).All(r => r.OldVer == "X_1.0.3")));
                List<UpdateXwjStatus> units = upgrade.ListXwjInfo.Where(r => r.XwjID < 32).ToList();
                units.ForEach(r => r.IsCheck = true);
                // The new image carries X_1.0.4, the version both units must report once the
                // device is back online.
                window.UpgradeFileName = WriteGdImage("X_1.0.4");
                window.StartUpgrade();
                // The file is deleted as soon as StartUpgrade returns, and the later checks still
                // expect success.
                File.Delete(window.UpgradeFileName);

                // 最后一个下位机完成后窗口让中位机重启, 新版本随设备上线
                Assert.True(UpgradeStandIn.Until(() => standIn.Client.LookForDev(DevType.type.dev24_4sV8X_samba, 1).DicXwjInfo.Values.Count(x => x.Ver == "X_1.0.4") == 2));
                Assert.True(upgrade.IsUpdateFinished);
                Assert.All(units, r => Assert.Equal(UpdateXwjStatus.type.UpdateSuccess, r.UpdateStatus));
                // Two units are upgraded but only one counted event is allowed, so the request
                // comes once for the whole run, not once per unit.
                Assert.Equal(1, restarts);
            }
        }

        [Fact]
        public void LoadXwjFileRefusesAFileThatIsNoImage()
        {
            string file = Path.GetTempFileName();
            // 2048 zero bytes carry no image head, so LoadXwjFile must throw with the
            // upgradeFileInvalid text.
            File.WriteAllBytes(file, new byte[2048]);
            try
            {
                // The Client is aimed at loopback and the unit list is empty. Loading a file needs
                // neither a device nor units.
                XwjUpdate upgrade = new XwjUpdate(new Client("127.0.0.1", _window, Common.Version.ClientVersion.BTS_8_1_0_0, false, SysConfigParam.Language_Tpye.FollowSystem), DevType.type.dev24_4sV8X_samba, new List<ushort>(), _window);
                Exception ex = Assert.Throws<Exception>(() => upgrade.LoadXwjFile(ChlType.type.Main, file));
                Assert.Equal(Common.Resource.Resource.upgradeFileInvalid, ex.Message);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// The window's part, for the engine that only loads a file
        /// </summary>
        private class Window : IXwjUpgrade
        {
            public void ShowTip(string strTitle, string strContent, int Interval = 10000, bool bIcon = false)
            {
            }

            public void NextZwj()
            {
            }

            public void OnUpdateXwjProgress(NetEvent e)
            {
            }

            public void AskGetNewestVersion(UpdateXwjStatus row)
            {
            }
        }
    }
}
