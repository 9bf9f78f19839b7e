/*
 * Describes one selectable chart axis and builds its display text. The axis kind decides which
 * fields matter. Auxiliary axes use the type, key and map copied from an AuxDataTypeItem. Contrast
 * axes use a list of data names. Every other kind falls back to Text for that kind. AuxID, Type
 * and TypeID are computed from AuxKey on every read, so they always follow the key, while the aux
 * fields and the name list can only be set by the constructors.
 */
using Common;
using static Common.Nda.Curve;
using PropertyChanged;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace WpfCommon.Models.Config
{
    public class DataAxisModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsChecked { get; set; }
        /// <summary>
        /// 轴类型
        /// </summary>
        public AxisType AxisType { get; set; }
        /// <summary>
        /// 状态数据库类型
        /// </summary>
        public DataFlag.type DFType { get; set; }
        /// <summary>
        /// 辅助量类型
        /// </summary>
        public AuxDataType.type AuxDataType { get; private set; }
        /// <summary>
        /// 辅助量序号
        /// </summary>
        public long AuxKey { get; private set; }
        /// <summary>
        /// 辅助id
        /// </summary>
        public int AuxID => Common.Ndc.AuxKey.GetAuxID(AuxKey);
        
        /// <summary>
        /// 辅助量类型
        /// </summary>
        public int Type => Common.Ndc.AuxKey.GetAuxType(AuxKey);
        /// <summary>
        /// 辅助量类型ID
        /// </summary>
        public int TypeID => Common.Ndc.AuxKey.GetAuxTypeID(AuxKey);
        /// <summary>
        /// 辅助量
        /// </summary>
        public int AuxMap { get; private set; }
        /// <summary>
        /// 辅助通道集合
        /// </summary>
        public List<string> DataNameList { get; private set; }

        /// <summary>
        /// The aux fields stay at zero and DataNameList stays null here; ToString handles the null
        /// list.
        /// </summary>
        public DataAxisModel()
        {

        }
        /// <summary>
        /// AxisType is not set by this constructor, so ToString gives the aux text only after the
        /// caller sets AxisType to Aux.
        /// </summary>
        public DataAxisModel(AuxDataTypeItem auxItem)
        {
            this.AuxDataType = auxItem.AuxDataTypee;
            this.AuxKey = auxItem.AuxKey;
            this.AuxMap = auxItem.MapAuxID;
        }
        /// <summary>
        /// The list is stored, not copied, so later changes made through the caller's reference
        /// show up in ToString.
        /// </summary>
        public DataAxisModel(List<string> nameList)
        {
            this.DataNameList = nameList;
        }
        /// <summary>
        /// 构造ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if (this.AxisType == AxisType.Aux)
            {
                return Common.AuxDataType.TextAux(this.AuxDataType, this.AuxKey, this.AuxMap, true);
            }
            else if (this.AxisType == AxisType.ManualContrast || this.AxisType == AxisType.WorkContrast || this.AxisType == AxisType.BaseContrast)
            {
                // A null or empty name list gives an empty label instead of an exception from
                // Last.
                if (this.DataNameList == null || this.DataNameList.Count == 0)
                {
                    return string.Empty;
                }
                // The last name is the label; for example, ["Ch1", "Cycle 3"] gives "Cycle 3".
                return this.DataNameList.Last();
            }
            else
            {
                return Text(this.AxisType);
            }
        }
    }
}
