using System.Collections.Generic;
using System.Linq;

namespace WpfControl.Utils
{
    /// <summary>
    /// 列表选择辅助
    /// </summary>
    public static class ListHelper
    {
        /// <summary>
        /// 选中项是否在列表中连续（不为空，且都在列表中，下标相连）
        /// </summary>
        public static bool IsListSelectedSerial<T>(IList<T> list, IList<T> selected)
        {
            if (list == null || selected == null || selected.Count == 0)
            {
                return false;
            }
            List<int> indexes = selected.Select(item => list.IndexOf(item)).Distinct().OrderBy(i => i).ToList();
            if (indexes[0] < 0 || indexes.Count != selected.Count)
            {
                return false;
            }
            return indexes[indexes.Count - 1] - indexes[0] == indexes.Count - 1;
        }
    }
}
