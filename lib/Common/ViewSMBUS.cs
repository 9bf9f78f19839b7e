/*
 * Flattens an SMBUS description into table rows, one per bit register, each carrying its chip
 * name, register name and register address. GetViewSMBUS builds a fresh list on every call and
 * leaves ListInfo untouched.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// SMBUS 寄存器表的列
    /// </summary>
    public class ViewSMBUS
    {
        /// <summary>
        /// 表格一行: 芯片、寄存器与其中一个位寄存器
        /// </summary>
        public class Info
        {
            public string ChipName = "";
            public string RegisterName = "";
            public string RegisterAddress = "";
            public string BitRegName = "";
            /// <summary>
            /// 寄存器没有注释, 为空
            /// </summary>
            public string BitRegComment = "";
        }

        public List<Info> ListInfo = new List<Info>();

        /// <summary>
        /// 按芯片、寄存器、位寄存器的顺序列出表格的行; smbus 为 null 时为空表
        /// </summary>
        public List<Info> GetViewSMBUS(SMBUS smbus)
        {
            List<Info> list = new List<Info>();
            if (smbus == null)
            {
                return list;
            }
            // Chips with no registers and registers with no bit registers add no rows, and
            // BitRegComment stays empty on every row.
            foreach (SMBUS.Chip chip in smbus.listChip)
            {
                foreach (SMBUS.Register reg in chip.listReg)
                {
                    foreach (BitRegister bit in reg.listBit)
                    {
                        list.Add(new Info { ChipName = chip.Name, RegisterName = reg.Name, RegisterAddress = reg.Address, BitRegName = bit.Name });
                    }
                }
            }
            return list;
        }
    }
}
