// Stands in for Tftp.Net (a TFTP client library no registry serves): a small working TFTP client
// (RFC 1350 upload, octet mode, blksize option RFC 2347/2348) with the members the project calls.
using System.Net;

namespace Tftp.Net
{
    public class TftpClient
    {
        private readonly IPEndPoint _remote;

        public TftpClient(IPAddress ip, int port)
        {
            _remote = new IPEndPoint(ip, port);
        }

        public TftpClient(IPAddress ip)
            : this(ip, 69)
        {
        }

        /// <summary>
        /// A write request for filename on the server; the data goes with Start
        /// </summary>
        public ITftpTransfer Upload(string filename)
        {
            return new UploadTransfer(_remote, filename);
        }
    }
}
