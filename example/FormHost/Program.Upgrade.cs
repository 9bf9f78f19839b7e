/*
 * Builds one of the two upgrade windows named by the first argument. It first connects a Client to
 * the server and waits for it to report devices, then decides which device type and IDs to hand
 * over. Main reaches this only from its default branch, so a null result there means an unknown
 * name and leads to the usage text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Common;
using Network;

namespace FormHost
{
    static partial class Program
    {
        /// <summary>
        /// 中位机升级窗口: FormHost.exe ZwjUpdateAll|ZwjUpdateAllEx [服务器IP(默认127.0.0.1) [端口(默认8001) [设备类型 设备号...]]];
        /// 宿主连上服务器, 等到设备列表后为选中的设备(默认列表中第一台)打开窗口. 不是这两个名字时为null
        /// </summary>
        static Form OpenUpgrade(string[] args)
        {
            string name = args.Length > 0 ? args[0] : "";
            if (name != "ZwjUpdateAll" && name != "ZwjUpdateAllEx")
            {
                return null;
            }
            string svrIP = args.Length > 1 ? args[1] : "127.0.0.1";
            if (args.Length > 2)
            {
                // int.Parse throws on a non-numeric port, ending the program before any window
                // opens. Because SvrPort is static, the port also holds for every later Client.
                Client.SvrPort = int.Parse(args[2]);
            }
            Client client = new Client(svrIP, null, Common.Version.ClientVersion.BTS_8_1_0_0, true, SysConfigParam.Language_Tpye.Chinese);
            // Polls up to 50 times at 100 ms, about 5 seconds, then carries on even if no device
            // was reported.
            for (int i = 0; i < 50 && client.LookForAllDev().Count == 0; i++)
            {
                Thread.Sleep(100);
            }
            Device dev = client.LookForAllDev().FirstOrDefault();
            // An explicit type and ID list win over the first reported device. With no arguments
            // and no device, the type is undefined and the ID list is empty. Enum.Parse throws on
            // an unknown type name.
            DevType.type devType = args.Length > 3 ? (DevType.type)Enum.Parse(typeof(DevType.type), args[3]) : (dev == null ? DevType.type.undefined : dev.DevType);
            List<ushort> listDevID = args.Length > 4 ? args.Skip(4).Select(ushort.Parse).ToList() : (dev == null ? new List<ushort>() : new List<ushort> { dev.DevID });
            if (name == "ZwjUpdateAll")
            {
                return new Upgrade.ZwjUpdateAll(client, devType, listDevID);
            }
            return new Upgrade.ZwjUpdateAllEx(client, listDevID.Count == 1 ? client.LookForDev(devType, listDevID[0]) : null);
        }
    }
}
