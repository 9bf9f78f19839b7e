// Stands in for Tftp.Net (a TFTP client library no registry serves): a small working TFTP client
// (RFC 1350 upload, octet mode, blksize option RFC 2347/2348) with the members the project calls.
namespace Tftp.Net
{
    public class TftpTransferProgress
    {
        public long TransferredBytes { get; private set; }
        public long TotalBytes { get; private set; }

        public TftpTransferProgress(long transferred, long total)
        {
            TransferredBytes = transferred;
            TotalBytes = total;
        }

        public override string ToString()
        {
            return TransferredBytes + "/" + TotalBytes;
        }
    }
}
