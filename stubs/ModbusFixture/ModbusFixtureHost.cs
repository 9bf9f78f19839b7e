// Stand-in for the IGBT calibration fixture, a Modbus TCP device: holds the registers (holding
// 40000-40003, input 30001) and answers function codes 03, 04, 06 and 16. Its status (30001)
// follows the commands written to 40000 (0x1nn ready, 0x2nn stop, 0x0nn close) and 40001 = 1
// (discharge finished).
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace ModbusFixture
{
    /// <summary>
    /// Serve reads each 7-byte MBAP header, takes the request length from bytes 4-5, and answers
    /// with a frame that keeps the transaction, protocol and unit ids. Handle serves register
    /// reads, single and multiple writes, and answers other function codes with exception 0x01;
    /// unset registers read as 0. All writes go through Write, which logs them and updates status
    /// register 30001, under one lock.
    /// </summary>
    public class ModbusFixtureHost : TcpStandIn
    {
        public const ushort StatusRegister = 30001;
        private readonly Dictionary<ushort, ushort> _holding = new Dictionary<ushort, ushort>();
        private readonly Dictionary<ushort, ushort> _input = new Dictionary<ushort, ushort>();

        public ModbusFixtureHost(int port) : base(port)
        {
        }

        public ushort Holding(ushort address)
        {
            lock (_holding)
                return _holding.ContainsKey(address) ? _holding[address] : (ushort)0;
        }

        public ushort Input(ushort address)
        {
            lock (_holding)
                return _input.ContainsKey(address) ? _input[address] : (ushort)0;
        }

        protected override void Serve(NetworkStream stream)
        {
            byte[] header = new byte[7];
            while (ReadExactly(stream, header))
            {
                byte[] pdu = new byte[(header[4] << 8 | header[5]) - 1];
                if (!ReadExactly(stream, pdu))
                    return;
                byte[] reply = Handle(pdu);
                byte[] frame = new byte[7 + reply.Length];
                Array.Copy(header, frame, 4);
                frame[4] = (byte)((reply.Length + 1) >> 8);
                frame[5] = (byte)(reply.Length + 1);
                frame[6] = header[6];
                Array.Copy(reply, 0, frame, 7, reply.Length);
                stream.Write(frame, 0, frame.Length);
            }
        }

        private byte[] Handle(byte[] pdu)
        {
            ushort address = (ushort)(pdu[1] << 8 | pdu[2]);
            ushort count = (ushort)(pdu[3] << 8 | pdu[4]);
            lock (_holding)
            {
                switch (pdu[0])
                {
                    case 0x03:
                    case 0x04:
                        Dictionary<ushort, ushort> regs = pdu[0] == 0x03 ? _holding : _input;
                        byte[] reply = new byte[2 + count * 2];
                        reply[0] = pdu[0];
                        reply[1] = (byte)(count * 2);
                        for (int i = 0; i < count; i++)
                        {
                            ushort v = regs.ContainsKey((ushort)(address + i)) ? regs[(ushort)(address + i)] : (ushort)0;
                            reply[2 + i * 2] = (byte)(v >> 8);
                            reply[3 + i * 2] = (byte)v;
                        }
                        return reply;
                    case 0x06:
                        Write(address, count);
                        return pdu;
                    case 0x10:
                        for (int i = 0; i < count; i++)
                            Write((ushort)(address + i), (ushort)(pdu[6 + i * 2] << 8 | pdu[7 + i * 2]));
                        return new byte[] { 0x10, pdu[1], pdu[2], pdu[3], pdu[4] };
                    default:
                        return new byte[] { (byte)(pdu[0] | 0x80), 0x01 };
                }
            }
        }

        private void Write(ushort address, ushort value)
        {
            _holding[address] = value;
            Console.WriteLine("{0} = 0x{1:X4}", address, value);
            if (address == 40000)
            {
                switch (value >> 8)
                {
                    case 0x00: _input[StatusRegister] = 0; break;//Close
                    case 0x01: _input[StatusRegister] = 1; break;//Ready
                    case 0x02: _input[StatusRegister] = 2; break;//Stop
                }
            }
            else if (address == 40001 && value == 1)
            {
                _input[StatusRegister] = 3;//Finish
            }
        }

        /// <summary>
        /// ModbusFixture.exe [port]: listens on 127.0.0.1:port (default 5020) until Enter.
        /// </summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5020;
            new ModbusFixtureHost(port).RunUntilEnter("Modbus fixture stand-in");
        }
    }
}
