// Stands in for the TFTP service of a middle machine (the device the upgrade pushes its image to):
// accepts write requests (octet, blksize option) on a loopback UDP port and keeps each received
// file by name, also writing it to a folder when one is given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ZwjTftp
{
    public class TftpService
    {
        private const ushort OP_WRQ = 2;
        private const ushort OP_DATA = 3;
        private const ushort OP_ACK = 4;
        private const ushort OP_ERROR = 5;
        private const ushort OP_OACK = 6;

        private readonly object _lock = new object();
        private readonly Dictionary<string, byte[]> _files = new Dictionary<string, byte[]>();
        private UdpClient _udp;

        /// <summary>
        /// 收完一个文件: 文件名, 内容
        /// </summary>
        public event Action<string, byte[]> FileReceived;

        public int Port { get; private set; }
        /// <summary>
        /// 收到的文件另存的目录, 空则只留在内存
        /// </summary>
        public string Folder { get; set; }

        public TftpService(int port)
        {
            Port = port;
        }

        /// <summary>
        /// 收完的文件内容, 没有则null
        /// </summary>
        public byte[] GetFile(string name)
        {
            lock (_lock)
            {
                byte[] data;
                return _files.TryGetValue(name, out data) ? data : null;
            }
        }

        public void Start()
        {
            _udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, Port));
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _udp.Close();
        }

        private void Listen()
        {
            try
            {
                while (true)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] request = _udp.Receive(ref from);
                    if (request.Length > 2 && GetShort(request, 0) == OP_WRQ)
                    {
                        IPEndPoint client = from;
                        new Thread(() => Receive(request, client)) { IsBackground = true }.Start();
                    }
                }
            }
            catch (Exception)
            {
                // 服务已停止
            }
        }

        /// <summary>
        /// 一次写请求: 在新端口上确认选项(或ACK 0), 按块收数据, 短块结束
        /// </summary>
        private void Receive(byte[] request, IPEndPoint client)
        {
            string[] items = Encoding.ASCII.GetString(request, 2, request.Length - 2).Split('\0');
            string name = items[0];
            int blockSize = 512;
            using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                udp.Client.ReceiveTimeout = 10000;
                if (items.Length < 2 || items[1].ToLowerInvariant() != "octet")
                {
                    Send(udp, client, Error(0, "Only octet mode"));
                    return;
                }
                List<byte> options = new List<byte>();
                for (int i = 2; i + 1 < items.Length; i += 2)
                {
                    if (items[i].ToLowerInvariant() == "blksize")
                    {
                        blockSize = Math.Min(int.Parse(items[i + 1]), 65464);
                        options.AddRange(Encoding.ASCII.GetBytes("blksize\0" + blockSize + "\0"));
                    }
                }
                byte[] reply = options.Count > 0 ? Concat(Short(OP_OACK), options.ToArray()) : Ack(0);
                Console.WriteLine("TFTP WRQ {0} from {1}, block size {2}", name, client, blockSize);
                MemoryStream data = new MemoryStream();
                ushort expected = 1;
                try
                {
                    while (true)
                    {
                        Send(udp, client, reply);
                        IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                        byte[] packet = udp.Receive(ref from);
                        if (!from.Equals(client) || packet.Length < 4 || GetShort(packet, 0) != OP_DATA)
                        {
                            continue;
                        }
                        ushort block = GetShort(packet, 2);
                        if (block != expected)
                        {
                            continue;
                        }
                        data.Write(packet, 4, packet.Length - 4);
                        reply = Ack(block);
                        expected = unchecked((ushort)(expected + 1));
                        if (packet.Length - 4 < blockSize)
                        {
                            Send(udp, client, reply);
                            break;
                        }
                    }
                }
                catch (SocketException)
                {
                    Console.WriteLine("TFTP {0}: timeout", name);
                    return;
                }
                lock (_lock)
                {
                    _files[name] = data.ToArray();
                }
                if (!string.IsNullOrEmpty(Folder))
                {
                    File.WriteAllBytes(Path.Combine(Folder, Path.GetFileName(name)), data.ToArray());
                }
                Console.WriteLine("TFTP {0}: {1} bytes received", name, data.Length);
                FileReceived?.Invoke(name, data.ToArray());
            }
        }

        private static void Send(UdpClient udp, IPEndPoint to, byte[] packet)
        {
            udp.Send(packet, packet.Length, to);
        }

        private static byte[] Ack(ushort block)
        {
            return Concat(Short(OP_ACK), Short(block));
        }

        private static byte[] Error(ushort code, string message)
        {
            return Concat(Short(OP_ERROR), Short(code), Encoding.ASCII.GetBytes(message + "\0"));
        }

        private static byte[] Concat(params byte[][] parts)
        {
            List<byte> all = new List<byte>();
            foreach (byte[] part in parts)
            {
                all.AddRange(part);
            }
            return all.ToArray();
        }

        private static byte[] Short(ushort value)
        {
            return new[] { (byte)(value >> 8), (byte)value };
        }

        private static ushort GetShort(byte[] buf, int offset)
        {
            return (ushort)((buf[offset] << 8) | buf[offset + 1]);
        }
    }
}
