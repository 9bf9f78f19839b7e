/*
 * Reads and writes the test information file while keeping the loaded XDocument. Because of this,
 * Save rewrites only the known elements and leaves any other elements as they were read. LoadFile
 * replaces the document, then copies its values into the properties. Save writes the properties
 * back into that same document. If LoadFile was never called, Save writes into a fresh TestInfo
 * root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Common
{
    /// <summary>
    /// 测试信息文件 TestInfo.xml: 根元素 TestInfo 下每项一个元素(Chl, TestID, StartTime, StepName, Formation, Barcode, Guid),
    /// 循环划分迁移段的最大序号在 ListMoveMaxSeqID 下每个一个 SeqID 元素; 其它元素读入后原样保存
    /// </summary>
    public class XmlTestInfo
    {
        /// <summary>
        /// Starts with an empty TestInfo root so Save works without a prior load; a successful
        /// LoadFile replaces it.
        /// </summary>
        XDocument _doc = new XDocument(new XElement("TestInfo"));

        public int Chl { get; set; }
        public uint TestID { get; set; }
        public string StartTime { get; set; } = string.Empty;
        public string StepName { get; set; } = string.Empty;
        public string Formation { get; set; } = string.Empty;
        public string Barcode { get; set; } = string.Empty;
        /// <summary>
        /// 测试所在服务器的 GUID
        /// </summary>
        public string Guid { get; set; } = string.Empty;
        public List<uint> ListMoveMaxSeqID { get; } = new List<uint>();

        public bool LoadFile(string path)
        {
            try
            {
                _doc = XDocument.Load(path);
                var root = _doc.Root;
                int chl;
                uint testID;
                // A missing element casts to a null string. TryParse fails on null or on
                // non-numeric text and sets the out value to 0, so those cases load as 0.
                int.TryParse((string)root.Element(nameof(Chl)), out chl);
                uint.TryParse((string)root.Element(nameof(TestID)), out testID);
                Chl = chl;
                TestID = testID;
                // A missing element gives null from the string cast, which is replaced with an
                // empty string so the properties are never null after a load.
                StartTime = (string)root.Element(nameof(StartTime)) ?? string.Empty;
                StepName = (string)root.Element(nameof(StepName)) ?? string.Empty;
                Formation = (string)root.Element(nameof(Formation)) ?? string.Empty;
                Barcode = (string)root.Element(nameof(Barcode)) ?? string.Empty;
                Guid = (string)root.Element(nameof(Guid)) ?? string.Empty;
                // Cleared first so repeated loads do not add to old entries. SeqID elements that
                // are not valid uint values are skipped silently.
                ListMoveMaxSeqID.Clear();
                var move = root.Element(nameof(ListMoveMaxSeqID));
                if (move != null)
                {
                    foreach (var e in move.Elements("SeqID"))
                    {
                        uint seq;
                        if (uint.TryParse(e.Value, out seq))
                            ListMoveMaxSeqID.Add(seq);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // A missing file or malformed XML lands here. XDocument.Load did not finish, so
                // _doc and the properties keep their earlier values.
                LogFile.LogErr($"读取测试信息{path}失败 {ex.Message}");
                return false;
            }
        }

        public void Save(string path)
        {
            var root = _doc.Root;
            // SetElementValue updates an existing element or adds one. A property set to null
            // removes its element instead.
            root.SetElementValue(nameof(Chl), Chl);
            root.SetElementValue(nameof(TestID), TestID);
            root.SetElementValue(nameof(StartTime), StartTime);
            root.SetElementValue(nameof(StepName), StepName);
            root.SetElementValue(nameof(Formation), Formation);
            root.SetElementValue(nameof(Barcode), Barcode);
            root.SetElementValue(nameof(Guid), Guid);
            // The old list element is removed and a new one appended, so stale SeqIDs never
            // remain. The list always ends up as the root's last child, and an empty list writes
            // an empty element.
            root.Element(nameof(ListMoveMaxSeqID))?.Remove();
            root.Add(new XElement(nameof(ListMoveMaxSeqID), ListMoveMaxSeqID.Select(s => new XElement("SeqID", s))));
            // Save has no try block, so write errors reach the caller, unlike LoadFile, which logs
            // them and returns false.
            _doc.Save(path);
        }
    }
}
