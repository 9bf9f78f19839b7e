/*
 * Reads and writes a DBC object as XML under a DBCFile root whose DBC child holds the members,
 * using the reflection-based ReadObject and WriteObject from XmlStep. Both methods log any
 * exception and report failure by returning null or false instead of throwing.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace Common
{
    /// <summary>
    /// DBC 的 xml 文件（RS485、bin 数据、.xwdbc）读写，写在 DBC.DBCFilePath
    /// </summary>
    public class XmlDBC
    {
        private const string RootName = "DBCFile";

        /// <summary>
        /// 读取，失败返回 null
        /// </summary>
        public static DBC LoadFile(string path)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                XmlElement root = doc.DocumentElement;
                // root["DBC"] gives the first child element with that name, or null, so files with
                // another root or no DBC element are rejected here.
                if (root == null || root.Name != RootName || !(root["DBC"] is XmlElement))
                {
                    LogFile.LogErr("DBC文件格式错误：" + path);
                    return null;
                }
                DBC dbc = new DBC();
                XmlStep.ReadObject(root["DBC"], dbc);
                // Set after reading so the object remembers where it came from; this replaces any
                // value ReadObject put into DBCFilePath.
                dbc.DBCFilePath = path;
                return dbc;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 保存到 dbc.DBCFilePath
        /// </summary>
        public static bool SaveFile(DBC dbc, string version, int type = (int)DBC.Type.CAN)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
                XmlElement root = doc.CreateElement(RootName);
                root.SetAttribute("Version", version ?? "");
                // The type is written as its integer text, and LoadFile does not read Version or
                // Type back.
                root.SetAttribute("Type", type.ToString());
                doc.AppendChild(root);
                root.AppendChild(XmlStep.WriteObject(doc, "DBC", dbc));
                using (XmlTextWriter xw = new XmlTextWriter(dbc.DBCFilePath, Encoding.UTF8))
                {
                    xw.Formatting = Formatting.Indented;
                    doc.Save(xw);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }
    }
}
