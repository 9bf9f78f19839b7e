/*
 * Converts objects to XML by reflection and back. SaveFile and GetStepStr wrap a Step in a
 * StepFile root that carries a Version attribute. LoadFile and LoadStep parse that text with
 * ReadDoc and fill a Step with ReadObject. WriteObject and ReadObject walk the same member list
 * from Members and apply the same type tests in the same order, so each member is read back the
 * way it was written. Failures are logged and recorded in the static ErrCode, which all instances
 * share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Common
{
    /// <summary>
    /// 工步文件（.xml/.job）的读写。
    /// 每个对象写成一个元素：数值、文字与枚举成员写成属性，类成员写成同名子元素，
    /// 列表写成同名子元素，其中每项一个以类型名命名的元素；标 [XmlIgnore] 的成员不写。
    /// </summary>
    public class XmlStep
    {
        /// <summary>
        /// 最后一次读取失败的原因
        /// </summary>
        public static string ErrCode = "";

        /// <summary>
        /// ReadDoc checks this name, so every file loaded through it needs this root, ATL
        /// protection files included.
        /// </summary>
        private const string RootName = "StepFile";

        /// <summary>
        /// 保存工步文件
        /// </summary>
        public bool SaveFile(string path, Step step, string version)
        {
            try
            {
                // Any exception, such as one from an unwritable path, is logged and turned into
                // false; ErrCode is not set on save.
                File.WriteAllText(path, GetStepStr(step, version), Encoding.UTF8);
                return true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 工步的 xml 文字
        /// </summary>
        public string GetStepStr(Step step, string version)
        {
            XmlDocument doc = NewDoc(version);
            // The Step element sits directly under the root, which is where LoadStep asks ReadDoc
            // to look.
            doc.DocumentElement.AppendChild(WriteObject(doc, "Step", step));
            return DocText(doc);
        }

        /// <summary>
        /// 工步文件的文档: 根元素带版本
        /// </summary>
        internal static XmlDocument NewDoc(string version)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = doc.CreateElement(RootName);
            // A null version is written as an empty attribute.
            root.SetAttribute("Version", version ?? "");
            doc.AppendChild(root);
            return doc;
        }

        internal static string DocText(XmlDocument doc)
        {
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
        /// 读取工步文件，失败返回 null，原因在 ErrCode
        /// </summary>
        public Step LoadFile(string path, string byteCodePath)
        {
            try
            {
                // A missing file is reported through ErrCode without being logged.
                if (!File.Exists(path))
                {
                    ErrCode = "file not found: " + path;
                    return null;
                }
                Step step = new Step();
                string version;
                // LoadStep has already set ErrCode when it returns false.
                if (!LoadStep(File.ReadAllText(path, Encoding.UTF8), step, out version, byteCodePath))
                {
                    return null;
                }
                // Only the file name, without its folder, is kept, and it replaces any value read
                // from the file.
                step.StepFileName = Path.GetFileName(path);
                return step;
            }
            catch (Exception ex)
            {
                ErrCode = ex.Message;
                LogFile.LogErr(ex.ToString());
                return null;
            }
        }

        public static Step LoadStepFile(string path, string byteCodePath)
        {
            // A throwaway instance is enough because ErrCode is static.
            return new XmlStep().LoadFile(path, byteCodePath);
        }

        /// <summary>
        /// 由 xml 文字填充工步
        /// </summary>
        public bool LoadStep(string xml, Step step, out string version, string byteCodePath)
        {
            version = "";
            try
            {
                // Malformed XML makes LoadXml throw, and the parser's message ends up in ErrCode
                // through the catch below.
                XmlElement e = ReadDoc(xml, "Step", out version);
                if (e == null)
                {
                    ErrCode = "not a step file";
                    return false;
                }
                // ReadObject fills the caller's step in place, so a failure partway through can
                // leave the step partly filled.
                ReadObject(e, step);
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
        /// 工步文件中根元素下的工步元素, 不是工步文件为 null
        /// </summary>
        internal static XmlElement ReadDoc(string xml, string name, out string version)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlElement root = doc.DocumentElement;
            version = "";
            // Returns null when the root is not StepFile or has no child element with the given
            // name. GetAttribute returns an empty string when Version is absent.
            if (root == null || root.Name != RootName || root[name] == null)
            {
                return null;
            }
            version = root.GetAttribute("Version");
            return root[name];
        }

        private static IEnumerable<MemberInfo> Members(Type t)
        {
            // Only public instance members take part. Static members, readonly fields and members
            // marked XmlIgnore are skipped, so they are neither written nor read.
            foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!f.IsInitOnly && !f.IsDefined(typeof(XmlIgnoreAttribute), true))
                {
                    yield return f;
                }
            }
            foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // A property needs both a getter and a setter, and indexers are excluded because
                // they cannot be read without arguments.
                if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && !p.IsDefined(typeof(XmlIgnoreAttribute), true))
                {
                    yield return p;
                }
            }
        }

        private static Type MemberType(MemberInfo m)
        {
            return m is FieldInfo ? ((FieldInfo)m).FieldType : ((PropertyInfo)m).PropertyType;
        }

        private static object GetMember(MemberInfo m, object o)
        {
            return m is FieldInfo ? ((FieldInfo)m).GetValue(o) : ((PropertyInfo)m).GetValue(o, null);
        }

        private static void SetMember(MemberInfo m, object o, object v)
        {
            if (m is FieldInfo)
            {
                ((FieldInfo)m).SetValue(o, v);
            }
            else
            {
                ((PropertyInfo)m).SetValue(o, v, null);
            }
        }

        private static bool IsSimple(Type t)
        {
            // Simple types become attributes. A nullable or other struct type is neither simple
            // nor a class, so WriteObject and ReadObject both skip such members.
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime);
        }

        private static bool IsSimpleDictionary(Type t)
        {
            // Only Dictionary<,> itself with simple key and value types qualifies; other
            // dictionary types fall through to the class branch.
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>)
                && IsSimple(t.GetGenericArguments()[0]) && IsSimple(t.GetGenericArguments()[1]);
        }

        private static Type ListItemType(Type t)
        {
            // Only List<T> itself counts as a list, and a type derived from it is handled as a
            // class.
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
        }

        private static string ToText(object v)
        {
            // The invariant culture keeps the decimal separator as '.' on any locale, so 1.5 is
            // always written as "1.5". Enums are written as their member names.
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        private static object FromText(string s, Type t)
        {
            if (t == typeof(string))
            {
                return s;
            }
            if (t.IsEnum)
            {
                // Enum.Parse accepts the member name written by ToText, or a number; an unknown
                // name throws and the load fails.
                return Enum.Parse(t, s);
            }
            // Numbers, booleans and DateTime values are parsed with the same invariant culture
            // used when writing.
            return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
        }

        internal static XmlElement WriteObject(XmlDocument doc, string name, object o)
        {
            XmlElement e = doc.CreateElement(name);
            foreach (MemberInfo m in Members(o.GetType()))
            {
                Type t = MemberType(m);
                object v = GetMember(m, o);
                // Null members are not written, so when the file is read back such a member keeps
                // the value the new object was constructed with.
                if (v == null)
                {
                    continue;
                }
                if (IsSimple(t))
                {
                    // For example, a field Volt = 3.5 becomes the attribute Volt="3.5" on this
                    // element.
                    e.SetAttribute(m.Name, ToText(v));
                }
                else if (IsSimpleDictionary(t))
                {
                    XmlElement dic = doc.CreateElement(m.Name);
                    foreach (DictionaryEntry kv in (IDictionary)v)
                    {
                        // Each entry becomes an Item element with Key and Value attributes, placed
                        // under an element named after the member.
                        XmlElement ie = doc.CreateElement("Item");
                        ie.SetAttribute("Key", ToText(kv.Key));
                        ie.SetAttribute("Value", ToText(kv.Value));
                        dic.AppendChild(ie);
                    }
                    e.AppendChild(dic);
                }
                else if (ListItemType(t) != null)
                {
                    Type it = ListItemType(t);
                    XmlElement list = doc.CreateElement(m.Name);
                    foreach (object item in (IList)v)
                    {
                        if (IsSimple(it))
                        {
                            // Simple items are stored as element text, for example <Item>5</Item>.
                            XmlElement ie = doc.CreateElement("Item");
                            ie.InnerText = ToText(item);
                            list.AppendChild(ie);
                        }
                        else
                        {
                            // An object item's element is named after the declared item type,
                            // while its members come from the item's runtime type.
                            list.AppendChild(WriteObject(doc, it.Name, item));
                        }
                    }
                    e.AppendChild(list);
                }
                else if (t.IsClass)
                {
                    // A nested object recurses into a child element named after the member.
                    e.AppendChild(WriteObject(doc, m.Name, v));
                }
            }
            return e;
        }

        internal static void ReadObject(XmlElement e, object o)
        {
            foreach (MemberInfo m in Members(o.GetType()))
            {
                Type t = MemberType(m);
                if (IsSimple(t))
                {
                    // A missing attribute leaves the member unchanged, so it keeps its constructor
                    // default.
                    if (e.HasAttribute(m.Name))
                    {
                        SetMember(m, o, FromText(e.GetAttribute(m.Name), t));
                    }
                    continue;
                }
                // The indexer returns the first child element with the member's name, so any later
                // element with the same name is ignored.
                XmlElement child = e[m.Name];
                if (child == null)
                {
                    continue;
                }
                Type it = ListItemType(t);
                if (IsSimpleDictionary(t))
                {
                    // When the element is present, a new dictionary replaces the current one, so
                    // entries added by the constructor are dropped even if the file lists none.
                    IDictionary dic = (IDictionary)Activator.CreateInstance(t);
                    Type[] kv = t.GetGenericArguments();
                    foreach (XmlNode n in child.ChildNodes)
                    {
                        XmlElement ie = n as XmlElement;
                        if (ie != null)
                        {
                            // A repeated key keeps its last value, because the indexer assigns
                            // rather than adds.
                            dic[FromText(ie.GetAttribute("Key"), kv[0])] = FromText(ie.GetAttribute("Value"), kv[1]);
                        }
                    }
                    SetMember(m, o, dic);
                }
                else if (it != null)
                {
                    // In the same way, the list is rebuilt from the file rather than merged with
                    // the existing items.
                    IList list = (IList)Activator.CreateInstance(t);
                    foreach (XmlNode n in child.ChildNodes)
                    {
                        XmlElement ie = n as XmlElement;
                        // Non-element nodes such as comments are skipped. Element names are not
                        // checked, so every child element becomes an item.
                        if (ie == null)
                        {
                            continue;
                        }
                        if (IsSimple(it))
                        {
                            list.Add(FromText(ie.InnerText, it));
                        }
                        else
                        {
                            // Items are created as the declared item type, which needs a
                            // parameterless constructor, and only that type's members are read.
                            object item = Activator.CreateInstance(it);
                            ReadObject(ie, item);
                            list.Add(item);
                        }
                    }
                    SetMember(m, o, list);
                }
                else if (t.IsClass)
                {
                    // An existing nested object is reused, so its members missing from the file
                    // keep their current values. A new object is created only when the member is
                    // null, and SetMember is what attaches that new object.
                    object v = GetMember(m, o) ?? Activator.CreateInstance(t);
                    ReadObject(child, v);
                    SetMember(m, o, v);
                }
            }
        }
    }
}
