/*
 * Models one server or device node of a device tree for WPF binding, holding identity, status and
 * health fields, a computed display label and a tooltip model. Properties marked with the
 * PropertyChanged library's OnChangedMethod attribute call DataChanged when they change.
 * DataChanged rebuilds the tooltip through RefreshTip and recomputes SvrIP32 from SvrIP for
 * sorting. RefreshTip takes the "ProtectBrush" application resource to color warning lines and
 * publishes the result through NodeTip and NodeTipVisibility. Is9s depends on Port and the stored
 * real device type, and it feeds both DisplayName and the tooltip's identifier label.
 */
using Common;
using Common.Resource;
using Infrastructure.Utils;
using Network;
using PropertyChanged;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace WpfCommon.Models
{
    /// <summary>
    /// 树控件节点
    /// </summary>
    public class DeviceTreeNode : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for RealDevType. Its default value means "not set", so the getter falls
        /// back to DevType. Is9s reads this field directly, so while it is unset Is9s depends on
        /// Port alone.
        /// </summary>
        private Common.DevType.type _realDevType;

        public DeviceTreeNode()
        {
        }

        /// <summary>
        /// No line here raises this directly; change notification for bound properties relies on
        /// the PropertyChanged library the attributes come from.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 树节点类型
        /// </summary>
        public DeviceTreeNodeType NodeType { get; set; }

        /// <summary>
        /// 设备状态
        /// </summary>
        public DeviceTreeNodeStatusType StatusType { get; set; }

        /// <summary>
        /// 节点下包含的子节点
        /// </summary>
        public ThreadSafeObservableCollection<DeviceTreeNode> Children { get; set; } = new ThreadSafeObservableCollection<DeviceTreeNode>();

        /// <summary>
        /// 设备备注
        /// </summary>
        public string RemarkName { get; set; }

        /// <summary>
        /// 树显示的节点信息
        /// </summary>
        public string DisplayName
        {
            get
            {
                string strResult = string.Empty;
                // 备注非空则显示备注
                if (!string.IsNullOrEmpty(RemarkName))
                {
                    strResult = RemarkName;
                }
                // 服务器显示IP
                else if (NodeType == DeviceTreeNodeType.Server)
                {
                    strResult = SvrIP;
                }
                // 设备直接显示DevID
                else if (NodeType == DeviceTreeNodeType.Device)
                {
                    strResult = DevID.ToString();
                }
                else
                {
                    // Node types other than Server and Device fall back to the enum member's name.
                    strResult = NodeType.ToString();
                }

                // 老版服务器，特殊处理
                if (NodeType == DeviceTreeNodeType.Server && Is9s)
                {
                    strResult += Client9.EndTag9s;
                }

                return strResult;
            }
        }

        /// <summary>
        /// 服务器IP
        /// </summary>
        [OnChangedMethod(nameof(DataChanged))]
        public string SvrIP { get; set; }

        /// <summary>
        /// 端口
        /// </summary>
        public string Port { get; set; }

        /// <summary>
        /// 服务器地址+端口
        /// </summary>
        public string SvrIPPort { get { return SvrIP + ":" + Port; } }

        /// <summary>
        /// 设备ID
        /// </summary>
        public ushort DevID { get; set; }

        /// <summary>
        /// 设备管理ip
        /// </summary>
        [OnChangedMethod(nameof(DataChanged))]
        public string DevIP { get; set; }

        /// <summary>
        /// 是否为9s服务器
        /// </summary>
        public bool Is9s
        {
            // True when Port is exactly the string "8002" or the stored real type is a 9S type.
            // The comparison is an exact string match, so "8002 " with a trailing space does not
            // count.
            get
            {
                // 可能存在用rigidity连9S
                if (Port == "8002" || Common.DevType.Is9S(_realDevType))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 设备类型
        /// </summary>
        public Common.DevType.type DevType { get; set; }

        /// <summary>
        /// 真实的设备类型
        /// </summary>
        public Common.DevType.type RealDevType
        {
            get
            {
                // An unset or default-valued real type yields DevType. Assigning the default value
                // therefore makes the getter report DevType again.
                if (_realDevType == default(Common.DevType.type))
                {
                    return DevType;
                }
                return _realDevType;
            }
            set
            {
                // Assigning the same value is a no-op.
                if (_realDevType == value) return;
                _realDevType = value;
            }
        }

        /// <summary>
        /// 是否虚拟设备
        /// </summary>
        public bool IsVirturlDev { get; set; }

        /// <summary>
        /// 是否在线
        /// </summary>
        [OnChangedMethod(nameof(DataChanged))]
        public bool IsOnline { get; set; }

        /// <summary>
        /// 版本信息
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 设备唯一标识
        /// </summary>
        public string SnGuid { get; set; }

        /// <summary>
        /// 资维卷版本信息
        /// </summary>
        public string ZwjVer { get; set; }

        /// <summary>
        /// 资维卷cpu使用率
        /// </summary>
        public string ZwjCpuRate { get; set; }

        /// <summary>
        /// 资维卷内存信息
        /// </summary>
        public string ZwjMemoryInfo { get; set; }

        /// <summary>
        /// 资维卷磁盘信息
        /// </summary>
        public List<string> ZwjDiskInfo { get; set; } = new List<string>();

        /// <summary>
        /// 顶级卷
        /// </summary>
        [OnChangedMethod(nameof(DataChanged))]
        public string NdcRoot { get; set; }

        /// <summary>
        /// 磁盘大小
        /// </summary>
        [OnChangedMethod(nameof(DataChanged))]
        public int NdcTotalDisk { get; set; }

        /// <summary>
        /// 磁盘剩余大小
        /// </summary>
        [OnChangedMethod(nameof(DataChanged))]
        public int NdcFreeDisk { get; set; }

        /// <summary>
        /// 磁盘状态
        /// </summary>
        [OnChangedMethod(nameof(DataChanged))]
        public int SvrDisStatus { get; set; }

        /// <summary>
        /// 内存使用状态
        /// </summary>
        [OnChangedMethod(nameof(DataChanged))]
        public int SvrMemoryStatus { get; set; }

        /// <summary>
        /// 线程状态
        /// </summary>
        [OnChangedMethod(nameof(DataChanged))]
        public int SvrThreadStatus { get; set; }

        /// <summary>
        /// Mysql状态
        /// </summary>
        [OnChangedMethod(nameof(DataChanged))]
        public int SvrMysqlStatus { get; set; }

        /// <summary>
        /// 设备提示
        /// </summary>
        public ToolTipModel NodeTip { get; set; }

        /// <summary>
        /// 设备提示显示
        /// </summary>
        public bool NodeTipVisibility { get; set; }

        /// <summary>
        /// 顶显示闪烁
        /// </summary>
        public bool Flickering { get; set; }

        /// <summary>
        /// 修维二维码
        /// </summary>
        public ImageSource RepairQR { get; set; }

        /// <summary>
        /// 修维二维码大小
        /// </summary>
        public double RepairQRSize { get; set; } = 138;

        /// <summary>
        /// MAC地址
        /// </summary>
        public string MacAddr { get; set; }

        /// <summary>
        /// Ip转整数，便于服务器按设备排序
        /// </summary>
        public int SvrIP32 { get; set; }

        #region 工具提示
        /// <summary>
        /// 获取磁盘大小，MB以下取整，MB，GB取小数点后1位
        /// </summary>
        /// <param name="nValue"></param>
        /// <returns></returns>
        private string GetDiskSize(int nValue)
        {
            // Takes a size in megabytes, going by the suffixes. Values up to and including 1024
            // stay whole megabytes. For example, 1024 gives "1024M", 1536 gives "1.5G" and 2097152
            // gives "2.0T". The F1 format uses the current culture's decimal separator.
            if (nValue <= 1024)
            {
                return nValue.ToString() + "M";
            }

            double di = (double)nValue / 1024;
            if (di <= 1024)
            {
                return string.Format("{0:F1}G", di);
            }

            di = di / 1024;
            return string.Format("{0:F1}T", di);
        }

        /// <summary>
        /// 获取设备状态字符串
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        private string GetStatusString(DeviceTreeNodeStatusType status)
        {
            string strResult = string.Empty;

            // Status values not matched below return an empty string.
            switch (status)
            {
                case DeviceTreeNodeStatusType.Idle:
                    strResult = Resource.free;
                    break;
                case DeviceTreeNodeStatusType.Completed:
                    strResult = Resource.finish;
                    break;
                case DeviceTreeNodeStatusType.Protected:
                    strResult = Resource.protect;
                    break;
                case DeviceTreeNodeStatusType.Running:
                    strResult = Resource.running;
                    break;
                case DeviceTreeNodeStatusType.Stoped:
                    strResult = Resource.stop;
                    break;
                case DeviceTreeNodeStatusType.DevOffline:
                    strResult = Resource.offline;
                    break;
            }

            return strResult;
        }
        #endregion

        /// <summary>
        /// 刷新工具提示内容
        /// </summary>
        public void RefreshTip()
        {
            // All tooltip state is assigned only at the end, so if anything throws, the catch logs
            // it and the previous NodeTip and NodeTipVisibility stay in place.
            try
            {
                ToolTipModel tip = new ToolTipModel();
                // If no WPF Application exists, Application.Current is null, and the resulting
                // exception is logged by the catch below.
                ResourceDictionary res = Application.Current.Resources;
                object br = null;
                // br stays null when the resource key is absent, and it is passed as is to every
                // warning style below.
                if (res != null && res.Contains("ProtectBrush"))
                {
                    br = res["ProtectBrush"];
                }

                // Server tooltip order: IP, online status, version, an optional data root line,
                // then one warning line for each nonzero health code.
                if (NodeType == DeviceTreeNodeType.Server)
                {
                    tip.ListText.Add(new ToolTipItemModel(Resource.IPAddress, SvrIP));
                    if (IsOnline)
                    {
                        tip.ListText.Add(new ToolTipItemModel(Resource.OnlineStatus, Resource.onlinee));
                    }
                    else
                    {
                        ToolTipItemModel itemTemp = new ToolTipItemModel(Resource.OnlineStatus, Resource.offline);
                        itemTemp.AddToolTipStyle(ToolTipStyleType.Foreground, br);
                        tip.ListText.Add(itemTemp);
                    }
                    tip.ListText.Add(new ToolTipItemModel(Resource.ServerVersion, Version));

                    // 数据根目录
                    if (!string.IsNullOrEmpty(NdcRoot))
                    {
                        // For example, NdcRoot "D:\data" with 2048 total and 512 free becomes
                        // "D:\data (" + diskTotal label + ":2.0G," + diskFree label + ":512M)".
                        string diskInfo = NdcRoot
                            + " (" + Resource.diskTotal + ":" + GetDiskSize(NdcTotalDisk)
                            + "," + Resource.diskFree + ":" + GetDiskSize(NdcFreeDisk) + ")";
                        tip.ListText.Add(new ToolTipItemModel(Resource.currDataRoot, diskInfo));
                    }

                    // 磁盘状态
                    if (SvrDisStatus != 0)
                    {
                        ToolTipItemModel itemTemp = new ToolTipItemModel("", Resource.svrDiskWarn);
                        itemTemp.AddToolTipStyle(ToolTipStyleType.Foreground, br);
                        tip.ListText.Add(itemTemp);
                    }
                    // 内存状态
                    if (SvrMemoryStatus != 0)
                    {
                        ToolTipItemModel itemTemp = new ToolTipItemModel("", Resource.svrMemoryWarn);
                        itemTemp.AddToolTipStyle(ToolTipStyleType.Foreground, br);
                        tip.ListText.Add(itemTemp);
                    }
                    // 线程状态
                    if (SvrThreadStatus != 0)
                    {
                        ToolTipItemModel itemTemp = new ToolTipItemModel("", Resource.svrThreadWarn);
                        itemTemp.AddToolTipStyle(ToolTipStyleType.Foreground, br);
                        tip.ListText.Add(itemTemp);
                    }
                    // Mysql状态
                    if (SvrMysqlStatus != 0)
                    {
                        ToolTipItemModel itemTemp = new ToolTipItemModel("", Resource.svrMysqlWarn);
                        itemTemp.AddToolTipStyle(ToolTipStyleType.Foreground, br);
                        tip.ListText.Add(itemTemp);
                    }
                }
                else if (NodeType == DeviceTreeNodeType.Device)
                {
                    tip.ListText.Add(new ToolTipItemModel(Resource.devID, DevID.ToString()));

                    // Protected devices get a dedicated status text drawn with the warning brush;
                    // every other status goes through GetStatusString.
                    if (StatusType == DeviceTreeNodeStatusType.Protected)
                    {
                        ToolTipItemModel itemTemp = new ToolTipItemModel(Resource.device + Resource.status, Resource.chlPrt);
                        itemTemp.AddToolTipStyle(ToolTipStyleType.Foreground, br);
                        tip.ListText.Add(itemTemp);
                    }
                    else
                    {
                        tip.ListText.Add(new ToolTipItemModel(Resource.device + Resource.status, GetStatusString(StatusType)));
                    }

                    tip.ListText.Add(new ToolTipItemModel(Resource.devType, DevType.ToString()));
                    tip.ListText.Add(new ToolTipItemModel(Resource.ZwjVersion, ZwjVer));
                    /**检测设备是否为9s设备 */
                    if (Is9s)
                    {
                        tip.ListText.Add(new ToolTipItemModel("NUID",SnGuid));
                    }
                    else
                    {
                        tip.ListText.Add(new ToolTipItemModel("GUID",SnGuid));
                    }   
                    tip.ListText.Add(new ToolTipItemModel("IP", DevIP));


                    // IsNullOrWhiteSpace skips blank readings, and the CPU value gets a "%"
                    // appended.
                    if (!string.IsNullOrWhiteSpace(ZwjCpuRate))
                    {
                        tip.ListText.Add(new ToolTipItemModel(Resource.CpuRate, ZwjCpuRate + "%"));
                    }
                    if (!string.IsNullOrWhiteSpace(ZwjMemoryInfo))
                    {
                        tip.ListText.Add(new ToolTipItemModel(Resource.MemoryInfo, ZwjMemoryInfo));
                    }
                    // Each disk string becomes its own line under the same label.
                    if (ZwjDiskInfo.Count > 0)
                    {
                        foreach (string item in ZwjDiskInfo)
                        {
                            tip.ListText.Add(new ToolTipItemModel(Resource.DiskInfo, item));
                        }
                    }
                }
                // Node types other than Server and Device reach here with an empty tip. Visibility
                // comes from GetTipVisibility.
                NodeTip = tip;
                NodeTipVisibility = tip.GetTipVisibility();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        #region 树节点数据变动触发
        /// <summary>
        /// Invoked after any property marked with OnChangedMethod changes, so the tooltip and the
        /// sort key stay current with the latest field values.
        /// </summary>
        private void DataChanged()
        {
            RefreshTip();
            // 更新IP用于按IP排序
            System.Net.IPAddress ip;
            // If SvrIP does not parse, SvrIP32 keeps its previous value. An IPv6 address parses
            // too, but only its first four bytes are read.
            if (System.Net.IPAddress.TryParse(SvrIP, out ip))
            {
                byte[] bytes = ip.GetAddressBytes();
                SvrIP32 = bytes[3] + (bytes[2] << 8) + (bytes[1] << 16) + (bytes[0] << 24);
            }
        }
        #endregion
    }
}
