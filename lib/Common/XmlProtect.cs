/*
 * Loads the two ATL protection sets used at test start from an XML file that is either per device
 * or shared by all devices. The file is parsed by XmlStep.ReadDoc, so its root must be StepFile
 * and must contain a Normal element.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace Common
{
    /// <summary>
    /// 启动时所用的 ATL 保护文件: 程序目录 AtlPrt\{设备唯一号}.xml(用于所有设备时为 AtlPrt\All.xml),
    /// 根元素下 Normal 与 ALDETOR 两份 StepAtlPrt; 没有文件时两份都为空保护
    /// </summary>
    public class XmlProtect
    {
        /// <summary>
        /// 最后一次读取失败的原因
        /// </summary>
        public static string ErrCode = "";

        public static bool LoadAtlPrt(bool bApplyToAll, string devUid, out StepAtlPrt atlPrtNormal, out StepAtlPrt atlPrtAldetor, out string strFail)
        {
            // The out objects are created before anything is read, so after a failure they may
            // hold only part of the file's values.
            atlPrtNormal = new StepAtlPrt();
            atlPrtAldetor = new StepAtlPrt();
            strFail = string.Empty;
            string path = Path.Combine(BTS.ExePath(), "AtlPrt", (bApplyToAll ? "All" : devUid) + ".xml");
            try
            {
                if (!File.Exists(path))
                {
                    ErrCode = "";
                    return true;
                }
                string version;
                XmlElement e = XmlStep.ReadDoc(File.ReadAllText(path, Encoding.UTF8), "Normal", out version);
                if (e == null)
                {
                    ErrCode = strFail = "not an ATL protection file: " + path;
                    return false;
                }
                XmlStep.ReadObject(e, atlPrtNormal);
                // ALDETOR is looked up as a sibling of Normal under the same root; when it is
                // absent, that set stays empty.
                if (e.ParentNode["ALDETOR"] != null)
                {
                    XmlStep.ReadObject(e.ParentNode["ALDETOR"], atlPrtAldetor);
                }
                ErrCode = "";
                return true;
            }
            catch (Exception ex)
            {
                // The exception message goes to both ErrCode and strFail, while the full exception
                // goes to the log.
                ErrCode = strFail = ex.Message;
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }
    }
}
