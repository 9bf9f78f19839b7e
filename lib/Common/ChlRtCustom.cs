/*
 * Defines the order of a channel's real-time values: each RtParam's position in this list is its
 * index into the matching value list. Getters find a parameter either directly or by its built-in
 * variable type, and they return 0 whenever the parameter or its value is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    /// <summary>
    /// 9系列通道当前测试的实时参数表; 通道的实时值(Channel.ListRtValue9)按本表的顺序排列
    /// </summary>
    public class ChlRtCustom : List<RtParam>
    {
        /// <summary>
        /// 辅助通道的参数(AuxID 不为 0), 各带其名称
        /// </summary>
        public List<Tuple<string, RtParam>> GetAllAuxType()
        {
            return this.Where(p => p.AuxID != 0).Select(p => Tuple.Create(p.Name, p)).ToList();
        }

        /// <summary>
        /// 参数在实时值中的值(基本单位); 没有该值时为 0
        /// </summary>
        public double GetValueFloatBase(List<double> listValue, RtParam param)
        {
            // If the same parameter appears twice, IndexOf gives the first position.
            int index = IndexOf(param);
            if (listValue == null || index < 0 || index >= listValue.Count)
            {
                return 0;
            }
            return listValue[index];
        }

        private double GetValue(List<double> listValue, VarBuildIn.Type t)
        {
            // Example: if the third parameter has VarBuildInType Cap and the values are [3.6, 1.2,
            // 500.0], GetCap returns 500.0; with only two values it returns 0.
            RtParam param = this.FirstOrDefault(p => p.VarBuildInType == t);
            return param == null ? 0 : GetValueFloatBase(listValue, param);
        }

        public ulong GetChlTotalTime(List<double> listValue)
        {
            // Negative values are clamped to 0 before the cast, and the cast drops the fraction,
            // so 12.9 becomes 12.
            return (ulong)Math.Max(0, GetValue(listValue, VarBuildIn.Type.TotalTime));
        }

        public double GetCap(List<double> listValue)
        {
            return GetValue(listValue, VarBuildIn.Type.Cap);
        }

        public double GetEng(List<double> listValue)
        {
            return GetValue(listValue, VarBuildIn.Type.Eng);
        }
    }
}
