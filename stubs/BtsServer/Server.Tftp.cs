// Stands in for the BTS server's middle machines taking an upgrade image over TFTP: the device that
// was told to open its TFTP service (SetTftp) takes the file it receives, its version string
// becomes the device's version, and the device restarts.
using System.Linq;
using ZwjTftp;

namespace BtsServer
{
    public partial class Server
    {
        public TftpService Tftp { get; private set; }

        /// <summary>
        /// 中位机的TFTP服务(环回地址上的port端口)
        /// </summary>
        public void StartTftp(int port)
        {
            Tftp = new TftpService(port);
            Tftp.FileReceived += OnTftpFile;
            Tftp.Start();
        }

        public void StopTftp()
        {
            if (Tftp != null)
            {
                Tftp.Stop();
            }
        }

        private void OnTftpFile(string name, byte[] data)
        {
            lock (_lock)
            {
                SimDevice dev = Devices.FirstOrDefault(d => !string.IsNullOrEmpty(d.TftpPath));
                if (dev == null)
                {
                    return;
                }
                dev.TftpPath = null;
                dev.ZwjImage = data;
                string ver = ImageVersion(data);
                if (ver != null)
                {
                    dev.Dev.ZwjVer = ver;
                }
                // 设备收完映像后过一会儿才重启: 客户端先收到TFTP传输的结束
                RestartLater(dev);
            }
        }
    }
}
