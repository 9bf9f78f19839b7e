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
    /// Sub-controller upgrade (XwjUpdate) against the BTS server stand-in; the test is the window
    /// that picks the file and the units (IXwjUpgrade)
    /// </summary>
    [Collection("BTS server stand-in")]
    public class XwjUpdateTests
    {
        private readonly Window _window = new Window();
        private readonly List<NetEvent> _unitResults;

        public XwjUpdateTests()
        {
            _unitResults = _window.UnitResults;
        }

        /// <summary>
        /// A Cortex-M image in GD32 flash: initial stack pointer 0x20001000, reset vector 0x08000101
        /// </summary>
        private static string WriteGdImage(string version)
        {
            byte[] head = BitConverter.GetBytes(0x20001000u).Concat(BitConverter.GetBytes(0x08000101u)).ToArray();
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, UpgradeStandIn.Image(3000, head, version));
            return file;
        }

        [Fact]
        public void UpgradeOfALoadedFileReportsEachUnitsResult()
        {
            using (UpgradeStandIn standIn = new UpgradeStandIn(
                "svr 08010000 8.1.0.0",
                "dev dev24_4sV8X_samba 1 4S_8.1.0.5 00112233445566778899AABBCCDDEEFF 127.0.0.1 X_1.0.3",
                "chl dev24_4sV8X_samba 1 1 1 1 0",
                "chl dev24_4sV8X_samba 1 1 2 2 0"))
            {
                XwjUpdate upgrade = new XwjUpdate(standIn.Client, DevType.type.dev24_4sV8X_samba, new List<ushort> { 1 }, _window) { NoMessageBox = true };
                _window.Upgrade = upgrade;
                standIn.Client.SendGetChlView(DevType.type.dev24_4sV8X_samba, 1, upgrade);
                // 通道视图中的两个下位机(带版本), 另有小网络模块的32、33号
                Assert.True(UpgradeStandIn.Until(() => upgrade.ListXwjInfo.Count == 4 && upgrade.ListXwjInfo.Where(r => r.XwjID < 32).All(r => r.OldVer == "X_1.0.3")));
                List<UpdateXwjStatus> units = upgrade.ListXwjInfo.Where(r => r.XwjID < 32).ToList();
                string file = WriteGdImage("X_1.0.4");
                byte[] buf = upgrade.LoadXwjFile(units[0].ChlType, file);
                File.Delete(file);

                // 选中的下位机号按位掩码发送: 下位机n为第(n-1)/8字节的第(n-1)%8位
                List<byte> mask = new List<byte> { 0, 0, 0, 0, 0, 0, 0, 0 };
                foreach (UpdateXwjStatus row in units)
                {
                    row.IsCheck = true;
                    mask[(row.XwjID - 1) / 8] |= (byte)(1 << ((row.XwjID - 1) % 8));
                    upgrade.SetStatus(row, UpdateXwjStatus.type.SendFile);
                }
                upgrade.IsRunningUpdate = true;
                upgrade.StartOneZwj(buf, mask, DevType.type.dev24_4sV8X_samba, 1, units[0].ChlType);

                Assert.True(UpgradeStandIn.Until(() => { lock (_unitResults) { return _unitResults.Count == 2; } }));
                Assert.All(units, r => Assert.Equal(UpdateXwjStatus.type.UpdateSuccess, r.UpdateStatus));
                lock (_unitResults)
                {
                    Assert.Equal(new uint[] { 0, 1 }, _unitResults.Select(e => (uint)e.Msg2));
                    Assert.All(_unitResults, e => Assert.Equal(2u, (uint)e.Msg1));
                    Assert.All(_unitResults, e => Assert.Equal(100u, (uint)e.Msg3));
                }
                Assert.True(UpgradeStandIn.Until(() => standIn.Client.LookForDev(DevType.type.dev24_4sV8X_samba, 1).DicXwjInfo.Values.Any(x => x.Ver == "X_1.0.4")));
            }
        }

        [Fact]
        public void LoadXwjFileRefusesAFileThatIsNoImage()
        {
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, new byte[2048]);
            try
            {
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
        /// The window's part: takes the result the engine reports for each unit (Msg1 units,
        /// Msg2 index among the device's selected units, Msg3 percent) onto that unit's row
        /// </summary>
        private class Window : IXwjUpgrade
        {
            public readonly List<NetEvent> UnitResults = new List<NetEvent>();
            public XwjUpdate Upgrade;

            public void ShowTip(string strTitle, string strContent, int Interval = 10000, bool bIcon = false)
            {
            }

            public void NextZwj()
            {
            }

            public void OnUpdateXwjProgress(NetEvent e)
            {
                List<UpdateXwjStatus> rows = Upgrade.LookForRow(e.DevType, e.DevID, true).OrderBy(r => r.XwjID).ToList();
                if ((uint)e.Msg3 == 100)
                {
                    Upgrade.SetStatus(rows[(int)(uint)e.Msg2], UpdateXwjStatus.type.UpdateSuccess);
                    rows[(int)(uint)e.Msg2].Progress = 100;
                }
                lock (UnitResults)
                {
                    UnitResults.Add(e);
                }
            }

            public void AskGetNewestVersion(UpdateXwjStatus row)
            {
            }
        }
    }
}
