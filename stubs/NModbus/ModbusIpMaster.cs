// Stand-in for NModbus's Modbus.Device.ModbusIpMaster (the NModbus library is not served):
// a small Modbus TCP master with the calls the calibration code makes.
using System;
using System.IO;
using System.Net.Sockets;

namespace Modbus.Device
{
    /// <summary>
    /// Modbus TCP master: MBAP header (transaction id, protocol 0, length, unit id 0) + PDU.
    /// </summary>
    public class ModbusIpMaster : IDisposable
    {
        private readonly TcpClient _tcpClient;
        private readonly NetworkStream _stream;
        private ushort _transactionId;
        private readonly object _lock = new object();

        private ModbusIpMaster(TcpClient tcpClient)
        {
            _tcpClient = tcpClient;
            _stream = tcpClient.GetStream();
        }

        public static ModbusIpMaster CreateIp(TcpClient tcpClient)
        {
            return new ModbusIpMaster(tcpClient);
        }

        /// <summary>
        /// 功能码 04: 读输入寄存器
        /// </summary>
        public ushort[] ReadInputRegisters(ushort startAddress, ushort numberOfPoints)
        {
            byte[] pdu = Request(new byte[] { 0x04, Hi(startAddress), Lo(startAddress), Hi(numberOfPoints), Lo(numberOfPoints) });
            ushort[] values = new ushort[pdu[1] / 2];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = (ushort)(pdu[2 + i * 2] << 8 | pdu[3 + i * 2]);
            }
            return values;
        }

        /// <summary>
        /// 功能码 06: 写单个保持寄存器
        /// </summary>
        public void WriteSingleRegister(ushort registerAddress, ushort value)
        {
            Request(new byte[] { 0x06, Hi(registerAddress), Lo(registerAddress), Hi(value), Lo(value) });
        }

        /// <summary>
        /// 功能码 16: 写多个保持寄存器
        /// </summary>
        public void WriteMultipleRegisters(ushort startAddress, ushort[] data)
        {
            byte[] pdu = new byte[6 + data.Length * 2];
            pdu[0] = 0x10;
            pdu[1] = Hi(startAddress);
            pdu[2] = Lo(startAddress);
            pdu[3] = Hi((ushort)data.Length);
            pdu[4] = Lo((ushort)data.Length);
            pdu[5] = (byte)(data.Length * 2);
            for (int i = 0; i < data.Length; i++)
            {
                pdu[6 + i * 2] = Hi(data[i]);
                pdu[7 + i * 2] = Lo(data[i]);
            }
            Request(pdu);
        }

        private byte[] Request(byte[] pdu)
        {
            lock (_lock)
            {
                ushort id = ++_transactionId;
                byte[] frame = new byte[7 + pdu.Length];
                frame[0] = Hi(id);
                frame[1] = Lo(id);
                frame[4] = Hi((ushort)(pdu.Length + 1));
                frame[5] = Lo((ushort)(pdu.Length + 1));
                Array.Copy(pdu, 0, frame, 7, pdu.Length);
                _stream.Write(frame, 0, frame.Length);

                byte[] header = ReadExactly(7);
                byte[] reply = ReadExactly((header[4] << 8 | header[5]) - 1);
                // An exception reply raises IOException here, where NModbus raises SlaveException.
                // The reply's transaction id and function code are never compared with the
                // request's, which NModbus checks before it accepts a response.
                if ((reply[0] & 0x80) != 0)
                {
                    throw new IOException(string.Format("Modbus exception code {0}", reply[1]));
                }
                return reply;
            }
        }

        private byte[] ReadExactly(int count)
        {
            byte[] buff = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = _stream.Read(buff, read, count - read);
                if (n <= 0)
                    throw new IOException("Modbus connection closed");
                read += n;
            }
            return buff;
        }

        private static byte Hi(ushort v) { return (byte)(v >> 8); }

        private static byte Lo(ushort v) { return (byte)v; }

        public void Dispose()
        {
            _tcpClient.Close();
        }
    }
}
