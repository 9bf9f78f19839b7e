/*
 * Stores one protection section as text per column type and supplies each column's unit and
 * caption. The charge voltage rise speed table takes its columns from here and converts each one
 * with GetUnitIndex.
 */
using System.Collections.Generic;
using Common.Resource;

namespace Common
{
    /// <summary>
    /// 按列保存的一段保护: 每列一个类型, 值为基本单位的文字
    /// </summary>
    public class SectionPrt
    {
        public enum Type
        {
            StartCap,
            EndCap,
            DV
        }

        public Dictionary<Type, string> DicSectionPrt = new Dictionary<Type, string>();

        /// <summary>
        /// 充电电压上升速率表的列: 起始容量, 结束容量, 电压变化量
        /// </summary>
        public static List<Type> GetChgVoltRiseSpeedType()
        {
            // Returns a new list on every call, so callers may change it freely.
            return new List<Type> { Type.StartCap, Type.EndCap, Type.DV };
        }

        public static Unit.UnitIndex GetUnitIndex(Type t)
        {
            // The two capacity columns use mAh and DV uses V. Values outside the enum get None.
            switch (t)
            {
                case Type.StartCap:
                case Type.EndCap:
                    return Unit.UnitIndex.mAh;
                case Type.DV:
                    return Unit.UnitIndex.V;
                default:
                    return Unit.UnitIndex.None;
            }
        }

        public static string GetSectionPrtStr(Type t)
        {
            switch (t)
            {
                // The capacity captions come from the localized resources. DV and any other value
                // use the fixed "ΔV" text.
                case Type.StartCap: return Resource.Resource.StartCap;
                case Type.EndCap: return Resource.Resource.endCap;
                default: return "ΔV";
            }
        }
    }
}
