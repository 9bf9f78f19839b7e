/*
 * Holds the user's custom variables and offers static lookups over three name sources: DBC
 * signals, SMBUS registers and the custom variables. GetSignalOrVar searches them in that order
 * and returns the first match, and the unit, comment and duplicate-removal helpers build on it.
 * The list helpers filter by read/write direction to give names usable in conditions (readable) or
 * in jumps (writable). A null source counts as empty throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    /// <summary>
    /// 自定义变量分组
    /// </summary>
    public class Grouping
    {
        /// <summary>
        /// Order matters: Equals compares this list item by item in sequence.
        /// </summary>
        public List<CustomVar> ListCusGroup = new List<CustomVar>();

        public Grouping Clone()
        {
            Grouping g = new Grouping();
            // The list is new and each item comes from CustomVar.Clone, so adding or removing
            // items on the copy does not affect this group.
            g.ListCusGroup = ListCusGroup.Select(p => p.Clone()).ToList();
            return g;
        }

        /// <summary>
        /// 两个分组的变量相同（顺序也相同）
        /// </summary>
        public override bool Equals(object obj)
        {
            Grouping other = obj as Grouping;
            // Items are compared with CustomVar's Equals; the same variables in another order are
            // not equal.
            return other != null && ListCusGroup.SequenceEqual(other.ListCusGroup);
        }

        public override int GetHashCode()
        {
            // Any two equal groups have the same Count, so this stays consistent with Equals,
            // although many unequal groups share a hash.
            return ListCusGroup.Count;
        }

        /// <summary>
        /// 读写方式在 listRw 中的 DBC 信号名称，供条件选择
        /// </summary>
        public static List<string> GetAllSignalIfStr(List<DBC> listDbc, List<DBC.ReadWrite> listRw)
        {
            List<string> list = new List<string>();
            if (listDbc == null)
            {
                return list;
            }
            foreach (DBC dbc in listDbc)
            {
                foreach (DBCMessage msg in dbc.messages)
                {
                    // Names are added DBC by DBC and message by message; a name present in two
                    // DBCs appears twice.
                    list.AddRange(msg.vSignals.Where(s => listRw.Contains(s.ReadWrite)).Select(s => s.strName));
                }
            }
            return list;
        }

        /// <summary>
        /// 信号、寄存器的单位；都没有该名称（如自定义变量）时为空
        /// </summary>
        public static string GetUnit(string name, List<DBC> listDbc, SMBUS smbus, Grouping group)
        {
            object sv = GetSignalOrVar(name, listDbc, smbus, group);
            if (sv is DBCSignal)
            {
                return ((DBCSignal)sv).Unit;
            }
            return sv is BitRegister ? ((BitRegister)sv).Unit : string.Empty;
        }

        /// <summary>
        /// 名称对应的 DBC 信号(DBCSignal)、SMBUS 寄存器(BitRegister)或自定义变量(CustomVar)，没有为 null
        /// </summary>
        public static object GetSignalOrVar(string name, List<DBC> listDbc, SMBUS smbus, Grouping group)
        {
            // DBC signals shadow registers and custom variables of the same name: with a signal
            // and a variable both named Soc, the signal is returned.
            if (listDbc != null)
            {
                foreach (DBC dbc in listDbc)
                {
                    foreach (DBCMessage msg in dbc.messages)
                    {
                        DBCSignal sig = msg.vSignals.FirstOrDefault(s => s.strName == name);
                        if (sig != null)
                        {
                            return sig;
                        }
                    }
                }
            }
            if (smbus != null)
            {
                BitRegister reg = smbus.ListRegister.FirstOrDefault(p => p.Name == name);
                if (reg != null)
                {
                    return reg;
                }
            }
            // Custom variables are the last resort; a null group means only signals and registers
            // are searched.
            return group == null ? null : group.ListCusGroup.FirstOrDefault(p => p.Name == name);
        }

        /// <summary>
        /// 读写方式在 listRw 中的 SMBUS 寄存器名称，供条件选择
        /// </summary>
        public static List<string> GetAllBitRegisterIfStr(SMBUS smbus, List<SMBUS.RwType> listRw)
        {
            if (smbus == null)
            {
                return new List<string>();
            }
            return smbus.ListRegister.Where(p => listRw.Contains(p.Rw)).Select(p => p.Name).ToList();
        }
    

        /// <summary>
        /// The read lists include ReadWrite, and so do the write lists, so a ReadWrite signal or
        /// register appears in both condition and jump choices.
        /// </summary>
        private static readonly List<DBC.ReadWrite> DbcRead = new List<DBC.ReadWrite> { DBC.ReadWrite.Read, DBC.ReadWrite.ReadWrite };
        private static readonly List<DBC.ReadWrite> DbcWrite = new List<DBC.ReadWrite> { DBC.ReadWrite.Write, DBC.ReadWrite.ReadWrite };
        private static readonly List<SMBUS.RwType> SmbusRead = new List<SMBUS.RwType> { SMBUS.RwType.Read, SMBUS.RwType.ReadWrite };
        private static readonly List<SMBUS.RwType> SmbusWrite = new List<SMBUS.RwType> { SMBUS.RwType.Write, SMBUS.RwType.ReadWrite };

        /// <summary>
        /// DBC 中的信号总数
        /// </summary>
        public static int GetAllDbcSignalCount(List<DBC> listDbc)
        {
            // Sums the signal count of every message across all DBCs, whatever the read/write
            // direction.
            return listDbc == null ? 0 : listDbc.Sum(d => d.messages.Sum(m => m.vSignals.Count));
        }

        /// <summary>
        /// 信号、寄存器与自定义变量的总数
        /// </summary>
        public static int GetAllSignalAndVarCount(List<DBC> listDbc, SMBUS smbus, Grouping group)
        {
            return GetAllDbcSignalCount(listDbc) + (smbus == null ? 0 : smbus.ListRegister.Count) + (group == null ? 0 : group.ListCusGroup.Count);
        }

        /// <summary>
        /// 自定义变量不能与信号、寄存器同名：bRemoveSame 时去掉同名的变量
        /// </summary>
        public void SetSignalListCustomVar(List<DBC> listDbc, SMBUS smbus, bool bRemoveSame)
        {
            if (!bRemoveSame)
            {
                return;
            }
            // group is passed as null so that only signals and registers are searched; passing
            // this group would make every variable find itself and be removed.
            ListCusGroup.RemoveAll(v => GetSignalOrVar(v.Name, listDbc, smbus, null) != null);
        }

        /// <summary>
        /// 条件可用的 DBC 信号(可读)与自定义变量
        /// </summary>
        public static List<string> GetDbcIfStr(List<DBC> listDbc, Grouping group)
        {
            // The returned list is newly built, so the custom variable names can be appended to
            // it.
            List<string> list = GetAllSignalIfStr(listDbc, DbcRead);
            if (group != null)
            {
                list.AddRange(group.ListCusGroup.Select(p => p.Name));
            }
            return list;
        }

        /// <summary>
        /// 条件可用的 SMBUS 寄存器(可读)与自定义变量
        /// </summary>
        public static List<string> GetSmbusIfStr(SMBUS smbus, Grouping group)
        {
            List<string> list = GetAllBitRegisterIfStr(smbus, SmbusRead);
            if (group != null)
            {
                list.AddRange(group.ListCusGroup.Select(p => p.Name));
            }
            return list;
        }

        /// <summary>
        /// 跳转时可写的 DBC 信号
        /// </summary>
        public static List<string> GetDbcGotoStr(List<DBC> listDbc)
        {
            return GetAllSignalIfStr(listDbc, DbcWrite);
        }

        /// <summary>
        /// 跳转时可写的 SMBUS 寄存器
        /// </summary>
        public static List<string> GetSmbusGotoStr(SMBUS smbus)
        {
            return GetAllBitRegisterIfStr(smbus, SmbusWrite);
        }

        public static List<string> GetAllGotoStr(List<DBC> listDbc, SMBUS smbus)
        {
            // DBC names come before SMBUS names; a null SMBUS adds nothing.
            List<string> list = GetDbcGotoStr(listDbc);
            list.AddRange(GetSmbusGotoStr(smbus));
            return list;
        }

        /// <summary>
        /// 信号的注释；寄存器与自定义变量没有注释，为空
        /// </summary>
        public static string GetComment(string name, List<DBC> listDbc, SMBUS smbus, Grouping group)
        {
            // Because of the lookup order, a signal wins even if a register or variable shares its
            // name; registers and variables give an empty comment.
            DBCSignal sig = GetSignalOrVar(name, listDbc, smbus, group) as DBCSignal;
            return sig == null ? string.Empty : sig.strComment;
        }
    }
}
