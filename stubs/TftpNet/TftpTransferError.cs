// Stands in for Tftp.Net (a TFTP client library no registry serves): a small working TFTP client
// (RFC 1350 upload, octet mode, blksize option RFC 2347/2348) with the members the project calls.
namespace Tftp.Net
{
    /// <summary>
    /// Why a transfer failed: an error packet of the peer, a timeout or a network error
    /// </summary>
    public class TftpTransferError
    {
        public ushort ErrorCode { get; private set; }
        public string ErrorMessage { get; private set; }

        public TftpTransferError(ushort code, string message)
        {
            ErrorCode = code;
            ErrorMessage = message;
        }

        public override string ToString()
        {
            return ErrorCode + " - " + ErrorMessage;
        }
    }
}
