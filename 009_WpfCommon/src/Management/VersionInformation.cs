/*
 * Holds version information for serialization to JSON with Newtonsoft.Json. A root record carries
 * user and machine details, two fixed component versions and a list of controller entries, each
 * with its own list of sub-entries. Every property except Remark starts with a default (an empty
 * string, a new object or a new list), so a freshly built object serializes with no null fields
 * other than Remark. ToJsonString on each type serializes the object's runtime type with all its
 * public properties, nested objects included.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace WpfCommon.Management
{
    /// <summary>
    /// 版本信息模块
    /// </summary>
    [Serializable]
    public class VersionInformation
    {
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 切换用户编码，即账号，如admin
        /// </summary>
        public string User { get; set; } = string.Empty;
        /// <summary>
        /// 切换用户名
        /// </summary>
        public string UserName { get; set; } = string.Empty;
        /// <summary>
        /// 电脑信息
        /// </summary>
        public string PcInfo { get; set; } = string.Empty;
        /// <summary>
        /// 本机IP
        /// </summary>
        public string LocalIP { get; set; } = string.Empty;
        /// <summary>
        /// 主程序
        /// </summary>
        public VersionBase BtsVer { get; set; } = new VersionBase();
        /// <summary>
        /// 配套服务
        /// </summary>
        public VersionBase BtsSvrVer { get; set; } = new VersionBase();
        /// <summary>
        /// 通道控制器
        /// </summary>
        public List<ZwjVersion> ListZwjVer { get; set; } = new List<ZwjVersion>();

        /// <summary>
        /// 转JSON字符串
        /// </summary>
        /// <returns></returns>
        public string ToJsonString()
        {
            // Nested objects are serialized too, so the output holds every ListZwjVer entry with
            // its ListXwj list; a new object gives Remark as null, empty strings and an empty
            // ListZwjVer array.
            return JsonConvert.SerializeObject(this);
        }
    }

    /// <summary>
    /// 版本模块
    /// </summary>
    [Serializable]
    public class VersionBase
    {
        /// <summary>
        /// Count follows the real members, so (int)Count equals the number of values before it:
        /// Undefine 0, Bts 1, BtsSvr 2, Zwj 3 and Xwj 4 make Count 5. New members must go before
        /// Count to keep that true.
        /// </summary>
        public enum VerTypes
        {
            /// <summary>
            /// 未定义
            /// </summary>
            Undefine = 0,
            /// <summary>
            /// （必选）上位机主程序
            /// </summary>
            Bts,
            /// <summary>
            /// （必选）配套服务程序
            /// </summary>
            BtsSvr,
            /// <summary>
            /// （可选）BTSDriver通道控制器固件
            /// </summary>
            Zwj,
            /// <summary>
            /// （可选）辅路FPGA固件
            /// </summary>
            Xwj,
            /// <summary>
            /// 必须放在最后
            /// </summary>
            Count
        }
        /// <summary>
        /// 软硬件版本
        /// </summary>
        public string Ver { get; set; } = string.Empty;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks { get; set; } = string.Empty;

        /// <summary>
        /// For a plain VersionBase the JSON holds only Ver and Remarks; the nested enum is a type,
        /// not a property, so it is not written.
        /// </summary>
        public virtual string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }

    /// <summary>
    /// 主路通道控制器固件，如果是电芯通道控制器，一定存在至少一个或多个附属辅路固件，附加
    /// </summary>
    [Serializable]
    public class ZwjVersion : VersionBase
    {
        /// <summary>
        /// 设备ID
        /// </summary>
        public string GUID { get; set; } = string.Empty;
        /// <summary>
        /// 设备类型
        /// </summary>
        public string DevType { get; set; } = string.Empty;
        /// <summary>
        /// 序号
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// 辅路固件
        /// </summary>
        public List<XwjVersion> ListXwj { get; set; } = new List<XwjVersion>();
        /// <summary>
        /// 转JSON字符串
        /// </summary>
        /// <returns></returns>
        public override string ToJsonString()
        {
            // The output holds the inherited Ver and Remarks plus GUID, DevType, Index and each
            // ListXwj entry.
            return JsonConvert.SerializeObject(this);
        }
    }

    /// <summary>
    /// 辅路通道控制器固件
    /// </summary>
    [Serializable]
    public class XwjVersion : VersionBase
    {
        /// <summary>
        /// 设备ID
        /// </summary>
        public string GUID { get; set; } = string.Empty;
        /// <summary>
        /// 序号
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// 转JSON字符串
        /// </summary>
        /// <returns></returns>
        public override string ToJsonString()
        {
            // The output holds the inherited Ver and Remarks plus GUID and Index.
            return JsonConvert.SerializeObject(this);
        }
    }
}
