using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Common;
using Network;

namespace FormHost
{
    static partial class Program
    {
        /// <summary>
        /// 中位机升级窗口: FormHost.exe ZwjUpdateAll|ZwjUpdateAllEx [服务器IP(默认127.0.0.1)];
        /// 宿主连上服务器, 等到设备列表后打开窗口. 不是这两个名字时为null
        /// </summary>
        static Form OpenUpgrade(string[] args)
        {
            string name = args.Length > 0 ? args[0] : "";
            if (name != "ZwjUpdateAll" && name != "ZwjUpdateAllEx")
            {
                return null;
            }
            string svrIP = args.Length > 1 ? args[1] : "127.0.0.1";
            Client client = new Client(svrIP, null, Common.Version.ClientVersion.BTS_8_1_0_0, true, SysConfigParam.Language_Tpye.Chinese);
            for (int i = 0; i < 50 && client.LookForAllDev().Count == 0; i++)
            {
                Thread.Sleep(100);
            }
            if (name == "ZwjUpdateAll")
            {
                return new Upgrade.ZwjUpdateAll(client, DevType.type.undefined, new List<ushort>());
            }
            return new Upgrade.ZwjUpdateAllEx(client);
        }
    }
}
