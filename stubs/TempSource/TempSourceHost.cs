// Stand-in for the temperature-calibration source (a TCP device on port 8080): reads the 10-byte
// set-value frames (address, 0x03, byte count, value in hundredths big-endian with the top bit as
// sign, zero padding) and records the values set.
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace TempSource
{
    public class TempSourceHost : ModbusFixture.TcpStandIn
    {
        private readonly List<double> _values = new List<double>();

        public TempSourceHost(int port) : base(port)
        {
        }

        /// <summary>
        /// The values set, in order.
        /// </summary>
        public List<double> Values
        {
            get
            {
                lock (_values)
                    return new List<double>(_values);
            }
        }

        protected override void Serve(NetworkStream stream)
        {
            byte[] frame = new byte[10];
            while (ReadExactly(stream, frame))
            {
                uint raw = (uint)(frame[4] << 24 | frame[5] << 16 | frame[6] << 8 | frame[7]);
                double value = (raw & 0x7FFFFFFF) / 100.0;
                if ((raw & 0x80000000) != 0)
                    value = -value;
                lock (_values)
                    _values.Add(value);
                Console.WriteLine("set {0} (byte count {1})", value, frame[3]);
            }
        }

        /// <summary>
        /// TempSource.exe [port]: listens on 127.0.0.1:port (default 8080) until Enter.
        /// </summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            new TempSourceHost(port).RunUntilEnter("temperature source stand-in");
        }
    }
}
