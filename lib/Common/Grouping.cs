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
        public List<CustomVar> ListCusGroup = new List<CustomVar>();

        public Grouping Clone()
        {
            Grouping g = new Grouping();
            g.ListCusGroup = ListCusGroup.Select(p => p.Clone()).ToList();
            return g;
        }

        /// <summary>
        /// 两个分组的变量相同（顺序也相同）
        /// </summary>
        public override bool Equals(object obj)
        {
            Grouping other = obj as Grouping;
            return other != null && ListCusGroup.SequenceEqual(other.ListCusGroup);
        }

        public override int GetHashCode()
        {
            return ListCusGroup.Count;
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
    }
}
