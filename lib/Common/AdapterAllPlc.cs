/*
 * Holds the editable configuration of an external adapter as one object graph: devices, read and
 * write functions that each own their data items, protect items and upload items, all stamped with
 * a GUID made when the object is created. CheckingParam walks devices and functions and collects
 * every problem into the caller's list instead of stopping at the first. GetElement rewrites each
 * Index from the item's list position, and ThisConvertOther hands the same lists to the
 * device-side AllPlcConfig. Indexes are stored, not computed, so GetElement has to run after items
 * are added, removed or reordered, or stale numbers travel with the lists.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 外部适配器的全部配置(编辑用): 外部设备, 读/写功能及其数据项, 保护项, 上传的第三方系统信息.
    /// GUID 标识一份配置, 通道的映射记录所依据的配置
    /// </summary>
    public class AdapterAllPlc
    {
        /// <summary>
        /// One value read by a read function; Index is its 1-based position inside its own
        /// function, and Format starts as numeric content.
        /// </summary>
        public class ReadItem
        {
            public int Index;
            public string Name = "";
            public string Addr = "";
            public InsertDataFormat Format = new InsertDataFormat(AdapterEnum.DataContentTypes.Value);
        }

        /// <summary>
        /// A read function on the device named by PlcName; the Index values of its read items
        /// restart at 1 in every function.
        /// </summary>
        public class ReadFunItem
        {
            public int Index;
            public string Name = "";
            public string PlcName = "";
            public string FunCode = "";
            public string StartAddr = "";
            public List<ReadItem> ListReadItem = new List<ReadItem>();
        }

        /// <summary>
        /// One value written by a write function, with the text to write in Value; Format starts as
        /// numeric content.
        /// </summary>
        public class WriteItem
        {
            public int Index;
            public string Name = "";
            public string Addr = "";
            public string Value = "";
            public InsertDataFormat Format = new InsertDataFormat(AdapterEnum.DataContentTypes.Value);
        }

        /// <summary>
        /// Unlike a read function, each write function has its own CRC settings, starting from a
        /// default AdapterCrc.
        /// </summary>
        public class WriteFunItem
        {
            public int Index;
            public string Name = "";
            public string PlcName = "";
            public string FunCode = "";
            public string StartAddr = "";
            public AdapterCrc Crc = new AdapterCrc();
            public List<WriteItem> ListWriteItem = new List<WriteItem>();
        }

        /// <summary>
        /// Wrapper around the read function list; AdapterConfigInfo.ReadFuns uses the same type.
        /// </summary>
        public class ReadFunList
        {
            public List<ReadFunItem> ListReadFunItem = new List<ReadFunItem>();
        }

        public class WriteFunList
        {
            public List<WriteFunItem> ListWriteFunItem = new List<WriteFunItem>();
        }

        /// <summary>
        /// 保护项: 读到的数据项满足条件(如 "&gt;", "&lt;", "=")与值时报警, 附加动作由设备执行
        /// </summary>
        public class ProtectItem
        {
            public int Index;
            public string Name = "";
            /// <summary>
            /// Refers to the read item by its name, so the link is matched by text, not by Index.
            /// </summary>
            public string ReadItemName = "";
            public string Condition = "";
            public string Value = "";
            public string ExtraAction = "";
        }

        /// <summary>
        /// 上传给第三方系统的信息项
        /// </summary>
        public class UploadInfo
        {
            public int Index;
            public string Name = "";
            public string Addr = "";
            /// <summary>
            /// Upload items start as raw byte content, while read and write items start as numeric
            /// values.
            /// </summary>
            public InsertDataFormat Format = new InsertDataFormat(AdapterEnum.DataContentTypes.Bytes);
        }

        /// <summary>
        /// A new instance gets a new GUID; AdapterMapItem.GUID stores the GUID of the configuration
        /// a channel mapping was built from.
        /// </summary>
        public string GUID = Guid.NewGuid().ToString();
        /// <summary>
        /// Kept as text like the other numeric settings; nothing here checks it.
        /// </summary>
        public string LevSyncTimeout = "";
        public List<AdapterPlc> ListPlc = new List<AdapterPlc>();
        public List<ProtectItem> ListProtectItem = new List<ProtectItem>();
        public List<UploadInfo> ListUploadInfo = new List<UploadInfo>();
        public ReadFunList ReadFuns = new ReadFunList();
        public WriteFunList WriteFuns = new WriteFunList();

        /// <summary>
        /// 检查参数, 问题加入 listErr; 检查本身出错时为 false
        /// </summary>
        public bool CheckingParam(List<AdapterErr> listErr)
        {
            try
            {
                foreach (AdapterPlc plc in ListPlc)
                {
                    // Only TCP and UDP devices need an address; RS485 and RS232 devices pass with
                    // empty Ip and Port.
                    bool net = plc.CommType == AdapterEnum.CommTypes.TCP || plc.CommType == AdapterEnum.CommTypes.UDP;
                    if (net && (string.IsNullOrWhiteSpace(plc.Ip) || string.IsNullOrWhiteSpace(plc.Port)))
                    {
                        listErr.Add(new AdapterErr(string.Format(Resource.Resource.AdapterPlcAddrEmpty, plc.Name)));
                    }
                }
                foreach (ReadFunItem fun in ReadFuns.ListReadFunItem)
                {
                    // A function without items is reported by name; two empty functions with the
                    // same name give two identical entries.
                    if (fun.ListReadItem.Count == 0)
                        listErr.Add(new AdapterErr(string.Format(Resource.Resource.AdapterFunItemEmpty, fun.Name)));
                }
                foreach (WriteFunItem fun in WriteFuns.ListWriteFunItem)
                {
                    if (fun.ListWriteItem.Count == 0)
                        listErr.Add(new AdapterErr(string.Format(Resource.Resource.AdapterFunItemEmpty, fun.Name)));
                }
                // True only means the check finished; the configuration is valid only when listErr
                // received no entries.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into false; entries added before it stay in
                // listErr.
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 各项按所在列表的位置编号(从1起), 设备以编号引用各项
        /// </summary>
        public void GetElement()
        {
            // Example: the third read item of the second read function gets function Index 2 and
            // item Index 3.
            for (int i = 0; i < ReadFuns.ListReadFunItem.Count; i++)
            {
                ReadFuns.ListReadFunItem[i].Index = i + 1;
                for (int j = 0; j < ReadFuns.ListReadFunItem[i].ListReadItem.Count; j++)
                    ReadFuns.ListReadFunItem[i].ListReadItem[j].Index = j + 1;
            }
            for (int i = 0; i < WriteFuns.ListWriteFunItem.Count; i++)
            {
                WriteFuns.ListWriteFunItem[i].Index = i + 1;
                for (int j = 0; j < WriteFuns.ListWriteFunItem[i].ListWriteItem.Count; j++)
                    WriteFuns.ListWriteFunItem[i].ListWriteItem[j].Index = j + 1;
            }
            for (int i = 0; i < ListProtectItem.Count; i++)
                ListProtectItem[i].Index = i + 1;
            for (int i = 0; i < ListUploadInfo.Count; i++)
                ListUploadInfo[i].Index = i + 1;
        }

        /// <summary>
        /// 转成发给设备的配置
        /// </summary>
        public void ThisConvertOther(ExternalAdapter.AllPlcConfig other)
        {
            // Assigns list references, not copies, so later edits to this object also show in
            // other.
            other.GUID = GUID;
            other.LevSyncTimeout = LevSyncTimeout;
            other.Plcs = ListPlc;
            other.ReadFuns = ReadFuns.ListReadFunItem;
            other.WriteFuns = WriteFuns.ListWriteFunItem;
            other.Protects = ListProtectItem;
            other.Uploads = ListUploadInfo;
        }
    }
}
