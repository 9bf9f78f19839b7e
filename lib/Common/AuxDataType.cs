/*
 * Classifies auxiliary data and gives its names and units. type is the kind of an aux channel;
 * UnitType maps it to a physical quantity and TextAux builds its label. DataType is the separate
 * set of exportable aux data, listed from a file with exclusions and named through EnumText. Both
 * lists come straight from an Nda.IBTSFile, so their content and order are the file's own.
 */
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    /// <summary>
    /// 辅助数据类型
    /// </summary>
    public class AuxDataType
    {
        public enum type
        {
            Normal,
            VAux,
            TAux,
            /// <summary>
            /// ndf 文件的辅助通道(以名称和单位区分, 不用通道键)
            /// </summary>
            ndf辅助通道,
            /// <summary>
            /// The names from here on, as they stand, also form the resource keys "Aux_" plus the
            /// name that TextAux looks up.
            /// </summary>
            ad量化值,
            mos温度,
            芯片温度,
            外壳温度,
            三合一电流,
            磁环电流
        }

        /// <summary>
        /// 可导出的辅助数据
        /// </summary>
        public enum DataType
        {
            RefTemp,
            SpTemp1,
            Scan,
            ChlTCTemp
        }

        /// <summary>
        /// 列表中的一个辅助数据类型, 显示其文字
        /// </summary>
        public class DataTypeItem
        {
            /// <summary>
            /// The wrapped type; ToString gives its display text so the item can go straight into a
            /// list control.
            /// </summary>
            public DataType T { get; set; }

            public override string ToString()
            {
                return AuxDataType.ToString(T);
            }
        }

        /// <summary>
        /// Holds only RefTemp and SpTemp1; Scan and ChlTCTemp are not included.
        /// </summary>
        public static DataType[] AllDataType = { DataType.RefTemp, DataType.SpTemp1 };

        public static string ToString(DataType t)
        {
            // Looks the text up through EnumText with the prefix "AuxData_".
            return EnumText.Get("AuxData_", t);
        }

        /// <summary>
        /// 文件含有的辅助数据类型, 去掉exclude中的
        /// </summary>
        public static List<DataType> GetAllDisplayAuxDataType(Nda.IBTSFile file, List<DataType> exclude)
        {
            // A null exclude keeps everything; file order is kept and a new list is returned.
            return file.ListAuxDataType.Where(t => exclude == null || !exclude.Contains(t)).ToList();
        }

        /// <summary>
        /// 辅助数据的物理量
        /// </summary>
        public static Unit.type UnitType(type t)
        {
            switch (t)
            {
                case type.VAux: return Unit.type.Volt;
                case type.TAux: return Unit.type.Temp;
                case type.mos温度: return Unit.type.Temp;
                case type.芯片温度: return Unit.type.Temp;
                case type.外壳温度: return Unit.type.Temp;
                case type.三合一电流: return Unit.type.Curr;
                case type.磁环电流: return Unit.type.Curr;
                // Normal, ndf辅助通道, ad量化值 and any other value have no unit.
                default: return Unit.type.noType;
            }
        }

        public static List<AuxDataTypeItem> GetAllAuxDataType(Nda.IBTSFile file)
        {
            // Returns the file's own list, not a copy, so changes to it reach the file.
            return file.ListAuxItem;
        }

        /// <summary>
        /// 辅助数据的名称: 类型名加通道号, 有映射时加映射号
        /// </summary>
        public static string TextAux(type t, long auxKey, int mapAuxID, bool withMap)
        {
            // Example: VAux looks up "Aux_VAux"; when that resource is missing or empty, the name
            // "VAux" is used.
            string name = Resource.Resource.ResourceManager.GetString("Aux_" + t, Resource.Resource.Culture);
            if (string.IsNullOrEmpty(name))
                name = t.ToString();
            // The ID from Ndc.AuxKey.GetAuxID is appended with no separator.
            name += Ndc.AuxKey.GetAuxID(auxKey);
            // A map ID of 0 or less is never shown, even when withMap is true.
            if (withMap && mapAuxID > 0)
                name += "(" + mapAuxID + ")";
            return name;
        }
    }
}
