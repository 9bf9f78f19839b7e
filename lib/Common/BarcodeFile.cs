/*
 * Keeps the barcodes entered at start in one XML file per server under the program folder.
 * SaveTempBarcode replaces that file with the whole list. LoadTempBarcode reads it back, and gives
 * an empty list when the file is missing or cannot be read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Common
{
    /// <summary>
    /// 启动时输入的条码暂存在程序目录下 Barcode\服务器.xml，下次启动同一服务器的通道时取回
    /// </summary>
    public class BarcodeFile
    {
        private static string TempPath(string svrIP)
        {
            // ':' becomes '_' so an address that includes a port still forms a valid file name; a
            // null address gives ".xml".
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Barcode", (svrIP ?? string.Empty).Replace(':', '_') + ".xml");
        }

        public static void SaveTempBarcode(string svrIP, List<BarcodeDefine> data)
        {
            string path = TempPath(svrIP);
            // Creates the Barcode folder on the first save.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // FileMode.Create truncates an existing file, so each save replaces the stored list
            // rather than merging with it.
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                new XmlSerializer(typeof(List<BarcodeDefine>)).Serialize(fs, data);
            }
        }

        /// <summary>
        /// 暂存的条码，没有或读不出时为空表
        /// </summary>
        public static List<BarcodeDefine> LoadTempBarcode(string svrIP)
        {
            string path = TempPath(svrIP);
            try
            {
                if (File.Exists(path))
                {
                    using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                    {
                        return (List<BarcodeDefine>)new XmlSerializer(typeof(List<BarcodeDefine>)).Deserialize(fs);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, and the caller still gets an empty list.
                LogFile.LogErr(ex.ToString());
            }
            return new List<BarcodeDefine>();
        }
    }
}
