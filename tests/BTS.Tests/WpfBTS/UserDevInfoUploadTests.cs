/*
 * Starts a VersionService on a free loopback port with a temporary folder and points UpdateConfig
 * at it. It checks that UploadUserDevInfo succeeds and that the server keeps the posted fields in
 * devinfo/1.json. Afterwards the old UpdateConfig port is put back, the server stops and the
 * folder is removed.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using BTSService.Services;
using Common.SysSet;
using VersionServer;
using WpfCommon.Management;
using Xunit;

namespace BTS.Tests
{
    /// <summary>
    /// 001 account: after a login MainViewModel.UploadUserDevInfo posts the version information
    /// through UserDevInfoService to the version server (here its stand-in on loopback).
    /// </summary>
    public class UserDevInfoUploadTests
    {
        [Fact]
        public void UploadedDeviceInfoIsKeptByTheVersionServer()
        {
            // A listener on port 0 gets a free port from the system. The port is read and
            // released, then given to the VersionService.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string folder = Path.Combine(Path.GetTempPath(), "devinfo_upload_" + port);
            Directory.CreateDirectory(folder);
            VersionService server = new VersionService(port, folder);
            server.Start();
            // The old port is kept so the finally block can put it back on the shared UpdateConfig
            // instance.
            int oldPort = UpdateConfig.Instance.Port;
            try
            {
                UpdateConfig.Instance.ServerIp = "127.0.0.1";
                UpdateConfig.Instance.Port = port;
                VersionInformation info = new VersionInformation { PcInfo = "PC-1", LocalIP = "127.0.0.1", UserName = "lab" };
                info.BtsVer.Ver = "8.1.0.1";

                var result = UserDevInfoService.UploadUserDevInfo(info);

                Assert.True(result.Success);
                // The folder is new, so this upload is the first record and is kept as 1.json.
                string kept = File.ReadAllText(Path.Combine(folder, "devinfo", "1.json"));
                Assert.Contains("\"PcInfo\":\"PC-1\"", kept);
                Assert.Contains("8.1.0.1", kept);
            }
            finally
            {
                UpdateConfig.Instance.Port = oldPort;
                server.Stop();
                Directory.Delete(folder, true);
            }
        }
    }
}
