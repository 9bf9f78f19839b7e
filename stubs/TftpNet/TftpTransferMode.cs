// Stands in for Tftp.Net (a TFTP client library no registry serves): a small working TFTP client
// (RFC 1350 upload, octet mode, blksize option RFC 2347/2348) with the members the project calls.
namespace Tftp.Net
{
    public enum TftpTransferMode
    {
        netascii,
        octet,
        mail,
    }
}
