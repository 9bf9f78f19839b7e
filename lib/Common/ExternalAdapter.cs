/*
 * Groups the PLC list with the read, write, protection and upload function lists under one
 * configuration. Every field starts as an empty string or an empty list, so no member of a new
 * config is null.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 发给设备(中位机)的外部适配器配置, 以 JSON 发送
    /// </summary>
    public class ExternalAdapter
    {
        public class AllPlcConfig
        {
            public string GUID = "";
            public string LevSyncTimeout = "";
            public List<AdapterPlc> Plcs = new List<AdapterPlc>();
            public List<AdapterAllPlc.ReadFunItem> ReadFuns = new List<AdapterAllPlc.ReadFunItem>();
            public List<AdapterAllPlc.WriteFunItem> WriteFuns = new List<AdapterAllPlc.WriteFunItem>();
            public List<AdapterAllPlc.ProtectItem> Protects = new List<AdapterAllPlc.ProtectItem>();
            public List<AdapterAllPlc.UploadInfo> Uploads = new List<AdapterAllPlc.UploadInfo>();
        }
    }
}
