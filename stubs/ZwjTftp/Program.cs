// Stands in for the TFTP service of a middle machine: the console host of ZwjTftp.TftpService.
using System;
using System.Threading;

namespace ZwjTftp
{
    public static class Program
    {
        /// <summary>
        /// ZwjTftp.exe [端口(默认69)] [保存目录]
        /// </summary>
        public static void Main(string[] args)
        {
            TftpService service = new TftpService(args.Length > 0 ? int.Parse(args[0]) : 69);
            service.Folder = args.Length > 1 ? args[1] : null;
            service.Start();
            Console.WriteLine("Middle machine TFTP stand-in listening on 127.0.0.1:{0}", service.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
