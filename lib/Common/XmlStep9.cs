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

        private const string RootName = "StepFile";
        private const string StepName = "Step9";
        private const string VarName = "DicVarTypeItem";

        /// <summary>
        /// 保存工步文件, 失败返回 false, 原因在 ErrCode
        /// </summary>
        public bool SaveStep(string path, Step9 step, string version)
        {
            try
            {
                File.WriteAllText(path, GetStepStr(step, version), Encoding.UTF8);
                ErrCode = "";
                return true;
            }
            catch (Exception ex)
            {
                ErrCode = ex.Message;
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 工步的 xml 文字
        /// </summary>
        public string GetStepStr(Step9 step, string version)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = doc.CreateElement(RootName);
            root.SetAttribute("Version", version ?? "");
            doc.AppendChild(root);
            XmlElement e = XmlStep.WriteObject(doc, StepName, step);
            XmlElement vars = doc.CreateElement(VarName);
            foreach (KeyValuePair<VarItem.Types, List<VarItem>> pair in step.DicVarTypeItem)
            {
                XmlElement group = doc.CreateElement("Group");
                group.SetAttribute("Key", pair.Key.ToString());
                foreach (VarItem item in pair.Value)
                {
                    group.AppendChild(XmlStep.WriteObject(doc, typeof(VarItem).Name, item));
                }
                vars.AppendChild(group);
            }
            e.AppendChild(vars);
            root.AppendChild(e);
            using (StringWriter sw = new StringWriter())
            {
                using (XmlTextWriter xw = new XmlTextWriter(sw))
                {
                    xw.Formatting = Formatting.Indented;
                    doc.Save(xw);
                }
                return sw.ToString();
            }
        }

        /// <summary>
        /// 读取工步文件, 失败返回 null, 原因在 ErrCode
        /// </summary>
        public Step9 LoadFile(string path)
        {
            try
            {
                if (!File.Exists(path))
                {
                    ErrCode = "file not found: " + path;
                    return null;
                }
                Step9 step = new Step9();
                string version;
                return LoadStep(File.ReadAllText(path, Encoding.UTF8), step, out version) ? step : null;
            }
            catch (Exception ex)
            {
                ErrCode = ex.Message;
                LogFile.LogErr(ex.ToString());
                return null;
            }
        }

        public static Step9 LoadStepFile(string path)
        {
            return new XmlStep9().LoadFile(path);
        }

        /// <summary>
        /// 由 xml 文字填充工步
        /// </summary>
        public bool LoadStep(string xml, Step9 step, out string version)
        {
            version = "";
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlElement root = doc.DocumentElement;
                if (root == null || root.Name != RootName || !(root[StepName] is XmlElement))
                {
                    ErrCode = "not a 9 series step file";
                    return false;
                }
                version = root.GetAttribute("Version");
                XmlElement e = root[StepName];
                XmlStep.ReadObject(e, step);
                step.DicVarTypeItem = new Dictionary<VarItem.Types, List<VarItem>>();
                if (e[VarName] != null)
                {
                    foreach (XmlNode n in e[VarName].ChildNodes)
                    {
                        XmlElement group = n as XmlElement;
                        if (group == null)
                        {
                            continue;
                        }
                        List<VarItem> list = new List<VarItem>();
                        foreach (XmlNode v in group.ChildNodes)
                        {
                            if (v is XmlElement)
                            {
                                VarItem item = new VarItem();
                                XmlStep.ReadObject((XmlElement)v, item);
                                list.Add(item);
                            }
                        }
                        step.DicVarTypeItem[(VarItem.Types)Enum.Parse(typeof(VarItem.Types), group.GetAttribute("Key"))] = list;
                    }
                }
                ErrCode = "";
                return true;
            }
            catch (Exception ex)
            {
                ErrCode = ex.Message;
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }
    }
}
