/*
 * Defines the data items a channel cell can show and three fixed menus of them: every item for a
 * large cell, a reduced set for a finished channel and a short set for a small cell. AllView holds
 * every member except the first, in enum order, and the other two lists are subsets of it. The
 * lists are public static mutable fields, so a change made by one caller is seen by all.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 通道格子里可选显示的数据项
    /// </summary>
    public class ChlViewDisplay
    {
        /// <summary>
        /// The first member, 无, has value 0, which is the enum's default, and it is left out of
        /// every list below.
        /// </summary>
        public enum ChlViewDisplayType
        {
            无,
            状态,
            电压,
            电流,
            容量,
            能量,
            功率,
            工步号,
            工步类型,
            循环号,
            工步时间,
            总时间,
            条码,
            温度,
            其他
        }

        /// <summary>
        /// 大格子可选的全部项
        /// </summary>
        public static List<ChlViewDisplayType> AllView = new List<ChlViewDisplayType>
        {
            ChlViewDisplayType.状态, ChlViewDisplayType.电压, ChlViewDisplayType.电流, ChlViewDisplayType.容量,
            ChlViewDisplayType.能量, ChlViewDisplayType.功率, ChlViewDisplayType.工步号, ChlViewDisplayType.工步类型,
            ChlViewDisplayType.循环号, ChlViewDisplayType.工步时间, ChlViewDisplayType.总时间, ChlViewDisplayType.条码,
            ChlViewDisplayType.温度, ChlViewDisplayType.其他
        };

        /// <summary>
        /// 测试结束(静置)的大格子可选项
        /// </summary>
        public static List<ChlViewDisplayType> FinishAllView = new List<ChlViewDisplayType>
        {
            ChlViewDisplayType.状态, ChlViewDisplayType.电压, ChlViewDisplayType.容量, ChlViewDisplayType.能量,
            ChlViewDisplayType.总时间, ChlViewDisplayType.条码, ChlViewDisplayType.温度
        };

        /// <summary>
        /// 小格子可选项
        /// </summary>
        public static List<ChlViewDisplayType> CollegeSmallView = new List<ChlViewDisplayType>
        {
            ChlViewDisplayType.状态, ChlViewDisplayType.电压, ChlViewDisplayType.电流, ChlViewDisplayType.容量, ChlViewDisplayType.工步类型
        };

        /// <summary>
        /// Each member is looked up with the ChlView_ prefix, so the same member name in another
        /// enum maps to a different text.
        /// </summary>
        public static string Text(ChlViewDisplayType t)
        {
            return EnumText.Get("ChlView_", t);
        }
    }
}
