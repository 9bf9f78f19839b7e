/*
 * Turns a Step9 into XML text and back. XmlStep builds the document shell and writes or reads the
 * step's own fields, and this class adds the variable table as grouped child elements. SaveStep
 * writes the text from GetStepStr to disk, and LoadFile reads the file and passes its text to
 * LoadXml, which rebuilds the step and its table. Each failing call logs through Fail and leaves
 * the reason in ErrCode, and each successful call clears it. ErrCode is the only state an instance
 * keeps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Common
{
    /// <summary>
    /// 9系列工步文件(.xmlx)的读写, 与 XmlStep 同样的写法: 根元素 StepFile(Version 属性)下一个 Step9 元素;
    /// 变量表 DicVarTypeItem 写成 Step9 下的同名子元素, 每类一个 Group(Key 为类型)含各 VarItem
    /// </summary>
    public class XmlStep9
    {
        /// <summary>
        /// 最后一次读写失败的原因
        /// </summary>
        public string ErrCode = "";

        /// <summary>
        /// Element names shared by the writer and the reader; changing either one makes files
        /// written before the change unreadable.
        /// </summary>
        private const string StepName = "Step9";
        private const string VarName = "DicVarTypeItem";

        /// <summary>
        /// Keeps the short message for callers and logs the full exception with its stack; it
        /// returns false so SaveStep can return its result directly.
        /// </summary>
        private bool Fail(Exception ex)
        {
            ErrCode = ex.Message;
            LogFile.LogErr(ex.ToString());
            return false;
        }

        /// <summary>
        /// 保存工步文件, 失败返回 false, 原因在 ErrCode
        /// </summary>
        public bool SaveStep(string path, Step9 step, string version)
        {
            try
            {
                // Encoding.UTF8 makes File.WriteAllText put a byte-order mark at the start, and
                // LoadFile reads the file back with the same encoding.
                File.WriteAllText(path, GetStepStr(step, version), Encoding.UTF8);
                ErrCode = "";
                return true;
            }
            catch (Exception ex)
            {
                return Fail(ex);
            }
        }

        /// <summary>
        /// 工步的 xml 文字
        /// </summary>
        public string GetStepStr(Step9 step, string version)
        {
            XmlDocument doc = XmlStep.NewDoc(version);
            XmlElement e = XmlStep.WriteObject(doc, StepName, step);
            XmlElement vars = doc.CreateElement(VarName);
            // Each dictionary key becomes one Group element. An empty list still writes an empty
            // Group, so that key survives a round trip with an empty list.
            foreach (KeyValuePair<VarItem.Types, List<VarItem>> pair in step.DicVarTypeItem)
            {
                XmlElement group = doc.CreateElement("Group");
                // The key is written as the enum member name, which LoadXml turns back into the
                // enum with Enum.Parse.
                group.SetAttribute("Key", pair.Key.ToString());
                foreach (VarItem item in pair.Value)
                {
                    // The element name comes from the class name, so renaming VarItem changes the
                    // element name and breaks reading older files.
                    group.AppendChild(XmlStep.WriteObject(doc, typeof(VarItem).Name, item));
                }
                vars.AppendChild(group);
            }
            e.AppendChild(vars);
            doc.DocumentElement.AppendChild(e);
            return XmlStep.DocText(doc);
        }

        /// <summary>
        /// 读取工步文件, 失败返回 null, 原因在 ErrCode
        /// </summary>
        public Step9 LoadFile(string path)
        {
            try
            {
                return LoadXml(File.ReadAllText(path, Encoding.UTF8));
            }
            catch (Exception ex)
            {
                Fail(ex);
                return null;
            }
        }

        /// <summary>
        /// 由工步的 xml 文字(同工步文件)读出工步, 失败返回 null
        /// </summary>
        public Step9 LoadXml(string xml)
        {
            try
            {
                string version;
                // A null result means the text has no Step9 element. That case sets ErrCode
                // without logging and without throwing.
                XmlElement e = XmlStep.ReadDoc(xml, StepName, out version);
                if (e == null)
                {
                    ErrCode = "not a 9 series step file";
                    return null;
                }
                Step9 step = new Step9();
                XmlStep.ReadObject(e, step);
                // The table is rebuilt from the file alone; a missing DicVarTypeItem element gives
                // an empty dictionary rather than null.
                step.DicVarTypeItem = new Dictionary<VarItem.Types, List<VarItem>>();
                foreach (XmlElement group in e.SelectNodes(VarName + "/Group"))
                {
                    List<VarItem> list = new List<VarItem>();
                    foreach (XmlElement v in group.SelectNodes(typeof(VarItem).Name))
                    {
                        VarItem item = new VarItem();
                        XmlStep.ReadObject(v, item);
                        list.Add(item);
                    }
                    // A repeated Key overwrites the earlier group's list. A key that is not an
                    // enum member makes Enum.Parse throw, and then the whole load returns null.
                    step.DicVarTypeItem[(VarItem.Types)Enum.Parse(typeof(VarItem.Types), group.GetAttribute("Key"))] = list;
                }
                ErrCode = "";
                return step;
            }
            catch (Exception ex)
            {
                Fail(ex);
                return null;
            }
        }

        /// <summary>
        /// A one-off instance is discarded, so a caller of this method cannot read ErrCode after a
        /// null result.
        /// </summary>
        public static Step9 LoadStepFile(string path)
        {
            return new XmlStep9().LoadFile(path);
        }
    }
}
