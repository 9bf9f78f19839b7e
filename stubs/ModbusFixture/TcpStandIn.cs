// Part of the device stand-ins (the Modbus fixture, and the temperature source that references
// this project): a loopback TCP listener that serves each connection on its own thread.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ModbusFixture
{
    public abstract class TcpStandIn
    {
        private readonly TcpListener _listener;

        protected TcpStandIn(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Stop();
        }

        /// <summary>
        /// Serves until Enter (or forever without a console).
        /// </summary>
        public void RunUntilEnter(string what)
        {
            Start();
            Console.WriteLine("{0} on 127.0.0.1:{1}", what, Port);
            if (Console.ReadLine() == null)
                Thread.Sleep(Timeout.Infinite);
            Stop();
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() =>
                {
                    using (client)
                        Serve(client.GetStream());
                }) { IsBackground = true }.Start();
            }
        }

        protected abstract void Serve(NetworkStream stream);

        /// <summary>
        /// Fills buff from the stream, false when the peer has gone.
        /// </summary>
        protected static bool ReadExactly(NetworkStream stream, byte[] buff)
        {
            int read = 0;
            while (read < buff.Length)
            {
                int n;
                try
                {
                    n = stream.Read(buff, read, buff.Length - read);
                }
                catch (Exception)
                {
                    return false;
                }
                if (n <= 0)
                    return false;
                read += n;
            }
            return true;
        }
    }
}
