// Stands in for Tftp.Net (a TFTP client library no registry serves): a small working TFTP client
// (RFC 1350 upload, octet mode, blksize option RFC 2347/2348) with the members the project calls.
using System;
using System.IO;

namespace Tftp.Net
{
    public interface ITftpTransfer : IDisposable
    {
        event TftpProgressHandler OnProgress;
        event TftpEventHandler OnFinished;
        event TftpErrorHandler OnError;

        string Filename { get; }
        TftpTransferMode TransferMode { get; set; }
        int BlockSize { get; set; }
        TimeSpan RetryTimeout { get; set; }
        int RetryCount { get; set; }

        /// <summary>
        /// Starts the transfer on its own thread; the events are raised on that thread
        /// </summary>
        void Start(Stream data);
    }
}
