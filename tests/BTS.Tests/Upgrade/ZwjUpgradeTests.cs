/*
 * Runs the middle-machine upgrade engine ZwjUpgrade against UpgradeStandIn. It covers a direct
 * upgrade from a raw image, a direct upgrade from a zip package read over TFTP, and recovery from
 * versions the server keeps. It also covers the main window model's choice of upgrade style for a
 * running channel, and the refusal of a file that is no image. Each upgrade test builds an engine
 * and points the nested Window at it, together with an image or a TFTP path. It then adds a device
 * row, waits for the row's old version and IP, sets it to Wait and calls NextZwj;
 * Window.RunNextZwj starts RunUpgradeDirect for the row. Success means the row reaches Finish and
 * the server's device holds the expected bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common;
using global::Upgrade;
using Xunit;

namespace BTS.Tests.Upgrade
{
    /// <summary>
    /// Middle-machine upgrade (ZwjUpgrade) against the BTS server stand-in; the test is the window
    /// that hands the engine its image (IUpgrade)
    /// </summary>
    [Collection("BTS server stand-in")]
    public class ZwjUpgradeTests
    {
        /// <summary>
        /// xUnit builds a new class instance for every test, so each test starts with its own
        /// Window holding empty fields.
        /// </summary>
        private readonly Window _window = new Window();

        /// <summary>
        /// An ARM image as LoadZwjFile accepts it: the vector table's branch instructions (byte 3 of
        /// each word 0xea)
        /// </summary>
        private static byte[] ZwjImage(string version)
        {
            byte[] head = new byte[28];
            // Bytes 3, 7, 11 up to 27 are set, one per 4-byte word, seven words in all; every
            // other head byte stays zero. UpgradeStandIn.Image then builds an 8192-byte image from
            // this head and the version.
            for (int i = 3; i < 28; i += 4)
            {
                head[i] = 0xea;
            }
            return UpgradeStandIn.Image(8192, head, version);
        }

        [Fact]
        public void DirectUpgradeOfOneRowEndsInFinishAndTheDeviceHoldsTheImage()
        {
            using (UpgradeStandIn standIn = new UpgradeStandIn(
                "svr 08010000 8.1.0.0",
                "dev dev22_4sV1X_samba 5 4S_1.2.26 00112233445566778899AABBCCDDEEFF 127.0.0.1 X_1.0.1",
                "chl dev22_4sV1X_samba 5 1 1 0 0"))
            {
                string file = Path.GetTempFileName();
                File.WriteAllBytes(file, ZwjImage("4S_1.2.27"));
                ZwjUpgrade upgrade = new ZwjUpgrade(standIn.Client, _window) { NoMessageBox = true, Typee = ZwjUpgrade.Type.UpgradeDirect };
                // Window.Upgrade must be set before NextZwj, because Window.RunNextZwj calls back
                // into this engine.
                _window.Upgrade = upgrade;
                // LoadZwjFile returns the image bytes. The Window hands them back from GetZwjBuf
                // and GetBoostBuf, so the file itself can go right after.
                _window.Image = upgrade.LoadZwjFile(file);
                File.Delete(file);
                Device dev = standIn.Client.LookForDev(DevType.type.dev22_4sV1X_samba, 5);
                // The row starts without the device's version and IP. These arrive later from the
                // device, so the test polls for both.
                UpdateDevInfo row = upgrade.AddMiddleDevRow(dev, true);
                Assert.True(UpgradeStandIn.Until(() => row.OldVerStr == "4S_1.2.26" && row.DevIP == "127.0.0.1"));
                // The update type comes from the row's old version and the new one, here 4S_1.2.26
                // to 4S_1.2.27.
                row.UpdateTypee = upgrade.GetUpdateType(upgrade.GetZwjOldVerType(row), upgrade.GetZwjVerType("4S_1.2.27"));

                // The row is put in Wait before NextZwj is called.
                upgrade.SetStatus(row, UpdateZwjStatus.type.Wait);
                upgrade.NextZwj();

                // The wait stops at any status at or above Finish, and the next line then demands
                // Finish itself. A status past Finish fails, with its name as the message.
                Assert.True(UpgradeStandIn.Until(() => row.UpgradeStatus >= UpdateZwjStatus.type.Finish), row.UpgradeStatus.ToString());
                Assert.Equal(UpdateZwjStatus.type.Finish, row.UpgradeStatus);
                // The server's device must hold exactly the bytes LoadZwjFile returned.
                Assert.Equal(_window.Image, standIn.Server.FindDev((byte)DevType.type.dev22_4sV1X_samba, 5).ZwjImage);
                // The client's view of the device must report the new version afterwards.
                Assert.Equal("4S_1.2.27", standIn.Client.LookForDev(DevType.type.dev22_4sV1X_samba, 5).ZwjVer);
                upgrade.Release();
            }
        }

        [Fact]
        public void DirectUpgradeOfAZipPackageOverTftpEndsInFinishAndTheDeviceHoldsTheImage()
        {
            using (UpgradeStandIn standIn = new UpgradeStandIn(
                "svr 08010000 8.1.0.0",
                "dev dev24_4sV8X_samba 1 4S_8.1.0.5 00112233445566778899AABBCCDDEEFF 127.0.0.1 X_1.0.3",
                "chl dev24_4sV8X_samba 1 1 1 1 0",
                "file dev24_4sV8X_samba 1 0 0 dev.ini [dev]id=1"))
            {
                // The package is read over TFTP, so the server's TFTP service runs on the engine's
                // TFTP_PORT until the finally block stops it.
                standIn.Server.StartTftp(ZwjUpgrade.TFTP_PORT);
                // 升级包 4S_8.1.0.6.zip: release/update/update.img
                string package = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Path.Combine(package, "release", "update"));
                // These bytes are kept to compare with what the device receives.
                byte[] image = ZwjImage("4S_8.1.0.6");
                File.WriteAllBytes(Path.Combine(package, "release", "update", "update.img"), image);
                // FastZip packs the folder recursively, so the archive holds
                // release/update/update.img.
                new ICSharpCode.SharpZipLib.Zip.FastZip().CreateZip(package + ".zip", package, true, null);
                string guid = Guid.NewGuid().ToString("N");
                // A new GUID gives every run its own folder. The Window reports the path with a
                // forward slash, DecompressionUpgradeFile below gets the same folder with a
                // backslash, and the cleanup looks for it under Liunx.
                _window.TftpPath = "ZWJ/" + guid;
                try
                {
                    ZwjUpgrade upgrade = new ZwjUpgrade(standIn.Client, _window) { NoMessageBox = true, Typee = ZwjUpgrade.Type.UpgradeDirect };
                    _window.Upgrade = upgrade;
                    // 如窗口装入.zip升级包: 解压到TFTP路径, 升级时从那里读取
                    upgrade.DecompressionUpgradeFile("ZWJ\\" + guid, package + ".zip");
                    UpdateDevInfo row = upgrade.AddMiddleDevRow(standIn.Client.LookForDev(DevType.type.dev24_4sV8X_samba, 1), true);
                    Assert.True(UpgradeStandIn.Until(() => row.OldVerStr == "4S_8.1.0.5" && row.DevIP == "127.0.0.1"));
                    row.UpdateTypee = upgrade.GetUpdateType(upgrade.GetZwjOldVerType(row), upgrade.GetZwjVerType("4S_8.1.0.6"));

                    upgrade.SetStatus(row, UpdateZwjStatus.type.Wait);
                    upgrade.NextZwj();

                    Assert.True(UpgradeStandIn.Until(() => row.UpgradeStatus >= UpdateZwjStatus.type.Finish), row.UpgradeStatus + " " + row.ToolTip);
                    Assert.Equal(UpdateZwjStatus.type.Finish, row.UpgradeStatus);
                    // The device's image is compared with the raw bytes put into the zip, so
                    // extraction and TFTP must pass them on unchanged.
                    Assert.Equal(image, standIn.Server.FindDev((byte)DevType.type.dev24_4sV8X_samba, 1).ZwjImage);
                    upgrade.Release();
                }
                finally
                {
                    standIn.Server.StopTftp();
                    // Directory.Delete throws if the unpacked folder is missing under Liunx, and
                    // the test then fails here.
                    Directory.Delete(Path.Combine("Liunx", _window.TftpPath), true);
                    Directory.Delete(package, true);
                    File.Delete(package + ".zip");
                }
            }
        }

        /// <summary>
        /// Marked Steps.DisplayFact rather than Fact. Recover waits for a WinForms form and clicks
        /// its accept button.
        /// </summary>
        [Steps.DisplayFact]
        public void RecoveryFromTheServersBackupEndsInFinishAndTheDeviceHoldsTheBackedUpFiles()
        {
            // 1X中位机的文件经服务器写回; 8X中位机备份的flash包存在Liunx\<TFTP路径>下, 经TFTP发回
            using (UpgradeStandIn standIn = new UpgradeStandIn(
                "svr 08010000 8.1.0.0",
                "dev dev22_4sV1X_samba 5 4S_1.2.26 00112233445566778899AABBCCDDEEFF 127.0.0.1 X_1.0.1",
                "chl dev22_4sV1X_samba 5 1 1 0 0",
                "file dev22_4sV1X_samba 5 0 0 dev.ini [dev]id=5",
                "dev dev24_4sV8X_samba 1 4S_8.1.0.5 FFEEDDCCBBAA99887766554433221100 127.0.0.1 X_1.0.3",
                "chl dev24_4sV8X_samba 1 1 1 0 0",
                "file dev24_4sV8X_samba 1 0 0 flash_1.tar.bz2 flash-of-device-1"))
            {
                standIn.Server.StartTftp(ZwjUpgrade.TFTP_PORT);
                _window.TftpPath = "ZWJ/" + Guid.NewGuid().ToString("N");
                // The Liunx folder for this TFTP path is created before either recovery and
                // removed in the finally block.
                Directory.CreateDirectory(Path.Combine("Liunx", _window.TftpPath));
                try
                {
                    BtsServer.SimDevice simDev = standIn.Server.FindDev((byte)DevType.type.dev22_4sV1X_samba, 5);
                    // The 1X device's current dev.ini becomes the server's backup for 4S_1.2.26,
                    // and the device file is then overwritten. Only a real write-back can make the
                    // next assert pass.
                    byte[] backup = simDev.Files[0].Data;
                    simDev.SvrVersions["4S_1.2.26"] = new SortedDictionary<string, byte[]> { { "dev.ini", backup } };
                    simDev.Files[0].Data = System.Text.Encoding.UTF8.GetBytes("[dev]id=0");
                    // The version passed is the one the device reports now, because Recover waits
                    // for OldVerStr to equal it.
                    Recover(standIn, DevType.type.dev22_4sV1X_samba, 5, "4S_1.2.26");
                    Assert.Equal(backup, simDev.Files[0].Data);

                    simDev = standIn.Server.FindDev((byte)DevType.type.dev24_4sV8X_samba, 1);
                    // For the 8X device the backup is its current flash file. Success means the
                    // image it received equals that file's data.
                    simDev.SvrVersions["4S_8.1.0.5"] = new SortedDictionary<string, byte[]> { { "flash_1.tar.bz2", simDev.Files[0].Data } };
                    Recover(standIn, DevType.type.dev24_4sV8X_samba, 1, "4S_8.1.0.5");
                    Assert.Equal(simDev.Files[0].Data, simDev.ZwjImage);
                }
                finally
                {
                    standIn.Server.StopTftp();
                    Directory.Delete(Path.Combine("Liunx", _window.TftpPath), true);
                }
            }
        }

        /// <summary>
        /// 恢复如窗口的StartRecovery: 建升级连接, 在选版本窗口中选服务器上的备份版本, 等到恢复结束
        /// </summary>
        private void Recover(UpgradeStandIn standIn, DevType.type devType, ushort devID, string version)
        {
            // Each call builds its own engine and points Window.Upgrade at it, so the two
            // recoveries in one test use separate engines.
            ZwjUpgrade upgrade = new ZwjUpgrade(standIn.Client, _window) { NoMessageBox = true, Typee = ZwjUpgrade.Type.Recovery };
            _window.Upgrade = upgrade;
            UpdateDevInfo row = upgrade.AddMiddleDevRow(standIn.Client.LookForDev(devType, devID), true);
            Assert.True(UpgradeStandIn.Until(() => row.OldVerStr == version && row.DevIP == "127.0.0.1"));

            // InitUpgradeClient is the call after which the SelVersion form appears. The test
            // polls Application.OpenForms until it finds one.
            upgrade.InitUpgradeClient(row);
            System.Windows.Forms.Form selVersion = null;
            Assert.True(UpgradeStandIn.Until(() => (selVersion = System.Windows.Forms.Application.OpenForms.OfType<SelVersion>().FirstOrDefault()) != null));
            // The click goes through Invoke so that it runs on the form's own thread, as WinForms
            // needs for work on its controls.
            selVersion.Invoke(new Action(() => selVersion.AcceptButton.PerformClick()));

            // As in the direct tests, the wait ends at any status from Finish on. The message
            // carries the status and ToolTip.
            Assert.True(UpgradeStandIn.Until(() => row.UpgradeStatus >= UpdateZwjStatus.type.Finish), row.UpgradeStatus + " " + row.ToolTip);
            Assert.Equal(UpdateZwjStatus.type.Finish, row.UpgradeStatus);
            upgrade.Release();
            // Directory.Delete throws if the row's ZwjFileDir is missing, so the recovery must
            // have created it.
            Directory.Delete(row.ZwjFileDir, true);
        }

        [Fact]
        public void TheMainProgramsUpgradeWindowOpensOnSmoothUpgradeAndChecksTheRunningChannels()
        {
            using (UpgradeStandIn standIn = new UpgradeStandIn(
                "svr 08010000 8.1.0.0",
                "dev dev22_4sV1X_samba 5 4S_1.2.26 00112233445566778899AABBCCDDEEFF 127.0.0.1 X_1.0.1",
                "chl dev22_4sV1X_samba 5 1 1 0 7"))
            {
                // 主程序的中位机升级窗口的视图模型, 窗口打开(Loaded)时 Init
                WpfBTS.ViewModel.WinZwjUpdateViewModel window = new WpfBTS.ViewModel.WinZwjUpdateViewModel(standIn.Client, DevType.type.dev22_4sV1X_samba, new List<ushort> { 5 });
                // 设备的版本应答先到, 窗口再打开
                System.Threading.SpinWait.SpinUntil(() => !string.IsNullOrEmpty(window.Upgrade.ListUpgradeInfo.Single().OldVerStr), 5000);
                // SpinUntil gives up after 5 seconds without failing the test, so a version reply
                // that never comes only shows up in the asserts after Init.
                window.Init();

                // The channel reports running, so Init picks smooth upgrade, shown at style index
                // 1, and marks the row ChlRunning.
                Assert.Equal(ZwjUpgrade.Type.UpgradeSmooth, window.Upgrade.Typee);
                Assert.Equal(1, window.UpgradeStyleSelectIndex);
                Assert.Equal(UpdateZwjStatus.type.ChlRunning, window.Upgrade.ListUpgradeInfo.Single().UpgradeStatus);
                // 再选直接升级(原先显示的项)
                window.UpgradeStyleSelectIndex = 0;
                // Setting the index back to 0 switches the engine to UpgradeDirect, so the index
                // drives Typee in both directions.
                Assert.Equal(ZwjUpgrade.Type.UpgradeDirect, window.Upgrade.Typee);
                window.Upgrade.Release();
            }
        }

        [Fact]
        public void LoadZwjFileRefusesAFileThatIsNoImage()
        {
            string file = Path.GetTempFileName();
            // Plain text lacks the head ZwjImage builds, so LoadZwjFile must throw with the
            // upgradeFileInvalid text.
            File.WriteAllText(file, "this is a text file and no middle-machine image");
            try
            {
                ZwjUpgrade upgrade = new ZwjUpgrade(new global::Network.Client("127.0.0.1", _window, Common.Version.ClientVersion.BTS_8_1_0_0, false, SysConfigParam.Language_Tpye.FollowSystem), _window);
                Exception ex = Assert.Throws<Exception>(() => upgrade.LoadZwjFile(file));
                Assert.Equal(Common.Resource.Resource.upgradeFileInvalid, ex.Message);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// The window's part: starts each row directly and hands over the loaded image
        /// </summary>
        private class Window : IUpgrade
        {
            /// <summary>
            /// Set by each test before NextZwj, since RunNextZwj calls into it.
            /// </summary>
            public ZwjUpgrade Upgrade;
            /// <summary>
            /// The bytes from LoadZwjFile. GetBoostBuf and GetZwjBuf both return this same array.
            /// </summary>
            public byte[] Image;
            /// <summary>
            /// Starts empty. The TFTP tests set it to ZWJ/ plus a GUID, and the cleanup joins that
            /// with Liunx.
            /// </summary>
            public string TftpPath = string.Empty;

            public void RunNextZwj(UpdateDevInfo row)
            {
                // Every row handed over is started with RunUpgradeDirect, whatever the engine's
                // Typee says.
                Upgrade.RunUpgradeDirect(row);
            }

            public byte[] GetBoostBuf(UpdateDevInfo updateInfo)
            {
                return Image;
            }

            public string GetTftpPath(UpdateDevInfo updateInfo)
            {
                return TftpPath;
            }

            public byte[] GetZwjBuf(UpdateDevInfo updateInfo)
            {
                return Image;
            }

            /// <summary>
            /// Both callbacks do nothing; results are read from the row status.
            /// </summary>
            public void ShowTip()
            {
            }

            public void SetEnable(bool bEnable)
            {
            }
        }
    }
}
