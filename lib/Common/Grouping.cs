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
    }
}
