using System;
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    /// <summary>
    /// DBC 信号（SG_）
    /// </summary>
    public class DBCSignal
    {
        public string strName = "";
        public int iStartBit;
        public int iLength = 1;
        /// <summary>
        /// 1 为 Intel，0 为 Motorola
        /// </summary>
        public byte Order = 1;
        public bool IsSigned;
        public double dFactor = 1;
        public double dOffset;
        public double dMininum;
        public double dMaxinum;
        public string Unit = "";
        public List<string> Receiver = new List<string> { DBC.DefVector };
        public string strComment = "";

        public DBCSignal Clone()
        {
            DBCSignal sig = (DBCSignal)MemberwiseClone();
            sig.Receiver = new List<string>(Receiver);
            return sig;
        }
    }
}
