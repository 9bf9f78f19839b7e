/*
 * Table of the write functions an adapter board offers.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 转接板可写入的功能表
    /// </summary>
    public class AdapterWriteFuns
    {
        public List<WriteFunItems> ListWriteFunItem = new List<WriteFunItems>();
    }
}
