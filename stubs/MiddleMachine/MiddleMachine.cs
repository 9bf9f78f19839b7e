// Stand-in for the middle machine (中位机), the device that 011_ZwjList finds and re-addresses over
// UDP port 9999. It keeps its own MAC and addresses, answers the search frame with them and applies
// a modify frame addressed to its MAC. Frames (numbers low byte first):
//   search  0x0100 | des_mac[6] | data[31]
//   record  cmd[2] | des_mac[6] | sync[2] | src_mac[6] | ip[4] | mask[4] | gateway[4] | server_ip[4]
//           | local_port[2] | remote_port[2] | baud | is_tcp | is_server | dev_id      (40 bytes)
// The reply to a search is the record with cmd 0x0100; a modify is a record with cmd 0x0300.
// It listens on every local address, so it still hears a modify sent to its new IP on loopback.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace MiddleMachine
{
    public class MiddleMachine : IDisposable
    {
        const ushort cmd_search = 0x100;
        const ushort cmd_write = 0x300;
        const int RecordLength = 40;
        const int MacAt = 10;
        const int SettingsAt = 16;

        readonly byte[] _record = new byte[RecordLength];
        readonly UdpClient _client;
        readonly Thread _thread;
        readonly TextWriter _log;
        volatile bool _stopped;

        public MiddleMachine(string mac, string ip, string mask, string gateway, string serverIP, TextWriter log = null)
        {
            _log = log ?? TextWriter.Null;
            BitConverter.GetBytes(cmd_search).CopyTo(_record, 0);
            _record[8] = 85; _record[9] = 170;
            string[] macs = mac.Split('-');
            for (int i = 0; i < 6; i++)
            {
                _record[MacAt + i] = Convert.ToByte(macs[i], 16);
            }
            IPAddress.Parse(ip).GetAddressBytes().CopyTo(_record, 16);
            IPAddress.Parse(mask).GetAddressBytes().CopyTo(_record, 20);
            IPAddress.Parse(gateway).GetAddressBytes().CopyTo(_record, 24);
            IPAddress.Parse(serverIP).GetAddressBytes().CopyTo(_record, 28);
            _record[36] = 7;
            _record[39] = 1;
            _client = new UdpClient(new IPEndPoint(IPAddress.Any, 9999));
            _thread = new Thread(Run) { IsBackground = true };
            _thread.Start();
        }

        void Run()
        {
            IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
            while (true)
            {
                byte[] frame;
                try
                {
                    frame = _client.Receive(ref from);
                }
                catch (Exception) when (!_stopped)
                {
                    continue;
                }
                catch (Exception)
                {
                    return;
                }
                if (frame.Length < 8)
                {
                    continue;
                }
                ushort cmd = BitConverter.ToUInt16(frame, 0);
                if (cmd == cmd_search)
                {
                    byte[] reply;
                    lock (_record)
                    {
                        reply = (byte[])_record.Clone();
                    }
                    _client.Send(reply, reply.Length, from);
                    _log.WriteLine("search from {0}: {1}", from, Describe(reply));
                }
                else if (cmd == cmd_write && frame.Length >= RecordLength && IsMine(frame))
                {
                    lock (_record)
                    {
                        Array.Copy(frame, SettingsAt, _record, SettingsAt, RecordLength - SettingsAt);
                        _log.WriteLine("modify from {0}: {1}", from, Describe(_record));
                    }
                }
            }
        }

        bool IsMine(byte[] frame)
        {
            for (int i = 0; i < 6; i++)
            {
                if (frame[2 + i] != _record[MacAt + i])
                {
                    return false;
                }
            }
            return true;
        }

        static string Describe(byte[] r)
        {
            return string.Format("mac {0} ip {1} mask {2} gateway {3} server {4}",
                BitConverter.ToString(r, MacAt, 6), Address(r, 16), Address(r, 20), Address(r, 24), Address(r, 28));
        }

        static IPAddress Address(byte[] r, int at)
        {
            byte[] bytes = new byte[4];
            Array.Copy(r, at, bytes, 0, 4);
            return new IPAddress(bytes);
        }

        public void Dispose()
        {
            _stopped = true;
            _client.Close();
            _thread.Join(1000);
        }

        /// <summary>
        /// mono MiddleMachine.exe [ip [mask [gateway [serverIP [mac]]]]]; runs until killed.
        /// </summary>
        static void Main(string[] args)
        {
            string[] values = { "127.0.0.1", "255.255.255.0", "127.0.0.1", "127.0.0.1", "02-00-00-00-00-01" };
            Array.Copy(args, values, Math.Min(args.Length, values.Length));
            new MiddleMachine(values[4], values[0], values[1], values[2], values[3], Console.Out);
            Console.WriteLine("middle machine {0} listening on UDP 9999", values[4]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
