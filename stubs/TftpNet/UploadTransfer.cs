// Stands in for Tftp.Net (a TFTP client library no registry serves): a small working TFTP client
// (RFC 1350 upload, octet mode, blksize option RFC 2347/2348) with the members the project calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tftp.Net
{
    /// <summary>
    /// One upload: WRQ (with blksize when it differs from 512), then DATA blocks, each acknowledged
    /// by the server's transfer port
    /// </summary>
    internal class UploadTransfer : ITftpTransfer
    {
        private const ushort OP_WRQ = 2;
        private const ushort OP_DATA = 3;
        private const ushort OP_ACK = 4;
        private const ushort OP_ERROR = 5;
        private const ushort OP_OACK = 6;
        private const int DEFAULT_BLOCK_SIZE = 512;

        private readonly IPEndPoint _server;
        private UdpClient _udp;

        public event TftpProgressHandler OnProgress;
        public event TftpEventHandler OnFinished;
        public event TftpErrorHandler OnError;

        public string Filename { get; private set; }
        public TftpTransferMode TransferMode { get; set; } = TftpTransferMode.octet;
        public int BlockSize { get; set; } = DEFAULT_BLOCK_SIZE;
        public TimeSpan RetryTimeout { get; set; } = TimeSpan.FromSeconds(5);
        public int RetryCount { get; set; } = 5;

        public UploadTransfer(IPEndPoint server, string filename)
        {
            _server = server;
            Filename = filename;
        }

        public void Start(Stream data)
        {
            Thread thread = new Thread(() => Run(data)) { IsBackground = true };
            thread.Start();
        }

        public void Dispose()
        {
            if (_udp != null)
            {
                _udp.Close();
            }
        }

        private void Run(Stream data)
        {
            try
            {
                using (data)
                using (_udp = new UdpClient(new IPEndPoint(_server.Address.AddressFamily == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any, 0)))
                {
                    _udp.Client.ReceiveTimeout = (int)RetryTimeout.TotalMilliseconds;
                    Upload(data);
                }
            }
            catch (TftpException ex)
            {
                OnError?.Invoke(this, ex.Error);
            }
            catch (Exception ex)
            {
                OnError?.Invoke(this, new TftpTransferError(0, ex.Message));
            }
        }

        private void Upload(Stream data)
        {
            long total = data.CanSeek ? data.Length : -1;
            int blockSize = BlockSize;
            List<byte> wrq = new List<byte>();
            wrq.AddRange(Short(OP_WRQ));
            AddString(wrq, Filename);
            AddString(wrq, TransferMode.ToString());
            if (blockSize != DEFAULT_BLOCK_SIZE)
            {
                AddString(wrq, "blksize");
                AddString(wrq, blockSize.ToString());
            }

            // WRQ的回应来自服务器为本次传输开的端口: OACK确认选项, ACK 0表示不支持选项
            IPEndPoint peer;
            byte[] reply = Exchange(wrq.ToArray(), _server, out peer);
            ushort op = GetShort(reply, 0);
            if (op == OP_OACK)
            {
                Dictionary<string, string> options = ParseOptions(reply);
                string value;
                blockSize = options.TryGetValue("blksize", out value) ? int.Parse(value) : DEFAULT_BLOCK_SIZE;
            }
            else if (op == OP_ACK && GetShort(reply, 2) == 0)
            {
                blockSize = DEFAULT_BLOCK_SIZE;
            }
            else
            {
                throw new TftpException(new TftpTransferError(4, "Unexpected reply to write request"));
            }

            long sent = 0;
            ushort block = 0;
            byte[] buf = new byte[blockSize];
            while (true)
            {
                int len = ReadBlock(data, buf);
                block = unchecked((ushort)(block + 1));
                byte[] packet = new byte[4 + len];
                Array.Copy(Short(OP_DATA), packet, 2);
                Array.Copy(Short(block), 0, packet, 2, 2);
                Array.Copy(buf, 0, packet, 4, len);
                IPEndPoint from;
                byte[] ack = Exchange(packet, peer, out from, block);
                sent += len;
                OnProgress?.Invoke(this, new TftpTransferProgress(sent, total < 0 ? sent : total));
                if (len < blockSize)
                {
                    break;
                }
            }
            OnFinished?.Invoke(this);
        }

        private static int ReadBlock(Stream data, byte[] buf)
        {
            int len = 0;
            int n;
            while (len < buf.Length && (n = data.Read(buf, len, buf.Length - len)) > 0)
            {
                len += n;
            }
            return len;
        }

        /// <summary>
        /// Sends packet and waits for the reply, resending after each timeout; with block given,
        /// only the ACK of that block counts
        /// </summary>
        private byte[] Exchange(byte[] packet, IPEndPoint to, out IPEndPoint from, int block = -1)
        {
            for (int i = 0; i <= RetryCount; i++)
            {
                _udp.Send(packet, packet.Length, to);
                DateTime deadline = DateTime.Now + RetryTimeout;
                while (DateTime.Now < deadline)
                {
                    byte[] reply;
                    from = new IPEndPoint(IPAddress.Any, 0);
                    try
                    {
                        reply = _udp.Receive(ref from);
                    }
                    catch (SocketException ex) when (ex.SocketErrorCode == SocketError.TimedOut)
                    {
                        break;
                    }
                    if (reply.Length < 4 || !from.Address.Equals(to.Address))
                    {
                        continue;
                    }
                    ushort op = GetShort(reply, 0);
                    if (op == OP_ERROR)
                    {
                        throw new TftpException(new TftpTransferError(GetShort(reply, 2), Encoding.ASCII.GetString(reply, 4, reply.Length - 4).TrimEnd('\0')));
                    }
                    if (block >= 0 && (op != OP_ACK || GetShort(reply, 2) != block))
                    {
                        continue;
                    }
                    return reply;
                }
            }
            throw new TftpException(new TftpTransferError(0, "Timeout"));
        }

        private static Dictionary<string, string> ParseOptions(byte[] oack)
        {
            Dictionary<string, string> options = new Dictionary<string, string>();
            string[] items = Encoding.ASCII.GetString(oack, 2, oack.Length - 2).Split('\0');
            for (int i = 0; i + 1 < items.Length; i += 2)
            {
                options[items[i].ToLowerInvariant()] = items[i + 1];
            }
            return options;
        }

        private static byte[] Short(ushort value)
        {
            return new[] { (byte)(value >> 8), (byte)value };
        }

        private static ushort GetShort(byte[] buf, int offset)
        {
            return (ushort)((buf[offset] << 8) | buf[offset + 1]);
        }

        private static void AddString(List<byte> packet, string text)
        {
            packet.AddRange(Encoding.ASCII.GetBytes(text));
            packet.Add(0);
        }

        private class TftpException : Exception
        {
            public TftpTransferError Error { get; private set; }

            public TftpException(TftpTransferError error)
                : base(error.ToString())
            {
                Error = error;
            }
        }
    }
}
