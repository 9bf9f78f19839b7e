using System;
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    /// <summary>
    /// SMBUS 寄存器表：每个寄存器的名称与读写方式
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
        /// 一个寄存器
        /// </summary>
        public class Register
        {
            public string Name = "";
            public RwType Rw = RwType.Read;
        }

        public List<Register> ListRegister = new List<Register>();

        public SMBUS Clone()
        {
            SMBUS smbus = new SMBUS();
            smbus.ListRegister = ListRegister.Select(p => new Register { Name = p.Name, Rw = p.Rw }).ToList();
            return smbus;
        }
    }
}
