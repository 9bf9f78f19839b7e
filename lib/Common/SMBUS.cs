using System;
using System.Collections.Generic;
using System.Linq;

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

        public List<BitRegister> ListRegister = new List<BitRegister>();

        public SMBUS Clone()
        {
            SMBUS smbus = new SMBUS();
            smbus.ListRegister = ListRegister.Select(p => p.Clone()).ToList();
            return smbus;
        }
    }
}
