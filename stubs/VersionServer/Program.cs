// Stands in for the version server: the console host of VersionServer.VersionService.
using System;
using System.IO;
using System.Threading;

namespace VersionServer
{
    public static class Program
    {
        /// <summary>
        /// VersionServer.exe [端口(默认5000)] [版本文件目录(默认当前目录下versions)]
        /// </summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5000;
            string folder = Path.GetFullPath(args.Length > 1 ? args[1] : "versions");
            Directory.CreateDirectory(folder);
            VersionService service = new VersionService(port, folder);
            service.Start();
            Console.WriteLine("Version server stand-in on http://127.0.0.1:{0}/ serving {1}", port, folder);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
