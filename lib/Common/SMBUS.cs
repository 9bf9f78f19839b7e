/*
 * Holds an SMBUS register table: loose bit registers in ListRegister, plus chips that own
 * registers, which in turn own bit registers. The table loads and saves itself as XML through
 * XmlStep and compares by that same XML. Clone deep-copies every level, so an edited copy can be
 * compared with the original. GetIndex maps a table row back to positions in the tree, and
 * SetCustomVarGroupsSigStr publishes bit registers to custom variables as prefixed signal names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Common
{
    /// <summary>
    /// SMBUS 寄存器表
    /// </summary>
    public class SMBUS
    {
        public enum RwType
        {
            Read,
            Write,
            ReadWrite,
        }

        /// <summary>
        /// 芯片: 名称, 地址(十六进制), 地址长度(字节), 通讯频率(kHz), 其下的寄存器
        /// </summary>
        public class Chip
        {
            public string Name = "";
            public string Address = "";
            public byte AddrLen = 1;
            public string Frequency = "100";
            public List<Register> listReg = new List<Register>();

            public Chip Clone()
            {
                // MemberwiseClone copies the scalar fields, and only the register list needs a new
                // deep copy.
                Chip chip = (Chip)MemberwiseClone();
                chip.listReg = listReg.Select(p => p.Clone()).ToList();
                return chip;
            }
        }

        /// <summary>
        /// 寄存器: 选中(发送), 名称, 地址(十六进制), 地址长度, 写方式(DBCSendType), 写次数, 间隔(ms), 写内容(十六进制),
        /// 按位取值的数据项
        /// </summary>
        public class Register
        {
            public bool Select = true;
            public string Name = "";
            public string Address = "";
            public byte AddrLen = 1;
            public byte WriteType;
            public string WriteNum = "1";
            public string Interval = "";
            public string Content = "";
            public List<BitRegister> listBit = new List<BitRegister>();

            public Register Clone()
            {
                // The scalars are copied by MemberwiseClone, and the bit list is then replaced
                // with cloned items.
                Register reg = (Register)MemberwiseClone();
                reg.listBit = listBit.Select(p => p.Clone()).ToList();
                return reg;
            }
        }

        public List<BitRegister> ListRegister = new List<BitRegister>();

        public List<Chip> listChip = new List<Chip>();

        /// <summary>
        /// 文件路径
        /// </summary>
        public string Path = "";

        public SMBUS Clone()
        {
            // Builds a new object instead of calling MemberwiseClone, so any field added to SMBUS
            // must also be copied here or the clone will lose it.
            SMBUS smbus = new SMBUS();
            smbus.ListRegister = ListRegister.Select(p => p.Clone()).ToList();
            smbus.listChip = listChip.Select(p => p.Clone()).ToList();
            smbus.Path = Path;
            return smbus;
        }

        /// <summary>
        /// 表格一行(芯片名、寄存器名与地址、位寄存器名)对应的芯片、寄存器与位寄存器下标
        /// </summary>
        public bool GetIndex(ViewSMBUS.Info info, out int iChip, out int iReg, out int iBit)
        {
            // Both indices start at -1, so every level that was not reached reports -1. For
            // example, a missing register gives the chip index, then -1 and -1.
            iReg = -1;
            iBit = -1;
            iChip = listChip.FindIndex(c => c.Name == info.ChipName);
            if (iChip < 0)
            {
                return false;
            }
            // Registers are matched on name and address together, so registers with the same name
            // at different addresses stay distinct. Among exact duplicates, the first one wins.
            iReg = listChip[iChip].listReg.FindIndex(r => r.Name == info.RegisterName && r.Address == info.RegisterAddress);
            if (iReg < 0)
            {
                return false;
            }
            // Returns true only when all three levels match. Bit registers held in ListRegister
            // outside any chip are never found here.
            iBit = listChip[iChip].listReg[iReg].listBit.FindIndex(b => b.Name == info.BitRegName);
            return iBit >= 0;
        }

        /// <summary>
        /// 把归入各自定义变量的寄存器(带前缀)写入变量的信号列表; 先去掉以本前缀或 oldPrefix 开头的旧项
        /// </summary>
        public void SetCustomVarGroupsSigStr(Grouping group, string oldPrefix)
        {
            if (group == null)
            {
                return;
            }
            // The prefix marks the signals this method owns, so running it again replaces them
            // instead of adding duplicates.
            const string prefix = "SMBUS:";
            // Collects bit registers from the top-level list first, then from every chip's
            // registers.
            List<BitRegister> bits = ListRegister.Concat(listChip.SelectMany(c => c.listReg).SelectMany(r => r.listBit)).ToList();
            foreach (CustomVar v in group.ListCusGroup)
            {
                // oldPrefix also removes entries that were written under an earlier prefix; a null
                // or empty oldPrefix is ignored.
                v.ListSignalStr.RemoveAll(s => s.StartsWith(prefix) || (!string.IsNullOrEmpty(oldPrefix) && s.StartsWith(oldPrefix)));
                // A bit register is added to every group variable whose name appears in its
                // ListCustomVar. For example, bit "SOC" tagged with "V1" puts "SMBUS:SOC" into V1.
                v.ListSignalStr.AddRange(bits.Where(b => b.ListCustomVar.Contains(v.Name)).Select(b => prefix + b.Name));
            }
        }

        /// <summary>
        /// 数据项与各芯片寄存器的总数
        /// </summary>
        public int GetAllCount()
        {
            // Counts the top-level bit registers and the chip registers, but not the bit registers
            // inside chip registers.
            return ListRegister.Count + listChip.Sum(p => p.listReg.Count);
        }

        public override bool Equals(object obj)
        {
            SMBUS other = obj as SMBUS;
            // Both objects are serialized on every call, and the XML text is compared. Tables with
            // the same items in a different list order are therefore unequal.
            return other != null && ToXml() == other.ToXml();
        }

        public override int GetHashCode()
        {
            // Hashing the same XML text keeps the hash consistent with Equals. Any change to the
            // object changes the hash, so it must not change while it serves as a dictionary key.
            return ToXml().GetHashCode();
        }

        private string ToXml()
        {
            XmlDocument doc = new XmlDocument();
            return XmlStep.WriteObject(doc, "SMBUS", this).OuterXml;
        }

        /// <summary>
        /// 读取 xml 文件, 失败返回 null
        /// </summary>
        public static SMBUS LoadFile(string path)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                // A file whose root element is not SMBUS is logged and gives null, the same result
                // as a load exception.
                if (doc.DocumentElement == null || doc.DocumentElement.Name != "SMBUS")
                {
                    LogFile.LogErr("SMBUS文件格式错误：" + path);
                    return null;
                }
                SMBUS smbus = new SMBUS();
                XmlStep.ReadObject(doc.DocumentElement, smbus);
                // Path is set after ReadObject, so the location the file was loaded from replaces
                // anything read from the XML.
                smbus.Path = path;
                return smbus;
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing file or malformed XML, is logged and gives null,
                // so callers must check the result.
                LogFile.LogErr(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 保存到 Path
        /// </summary>
        public bool SaveFile()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // The declaration goes before the root element. The file is written to Path, so
                // Path must be set first; an empty Path makes Save throw, which is logged and
                // returns false.
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
                doc.AppendChild(XmlStep.WriteObject(doc, "SMBUS", this));
                doc.Save(Path);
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
