/*
 * Describes one entry in the right-click menu of a data list's column titles. The entry holds the
 * axis or data kind it adds, the auxiliary channel details, the data names used for DBC, SMBus,
 * Var and parameter kinds, and its header text and check state. The static NewMenuItem factories
 * fill in one of these combinations from an axis type, an auxiliary data type item, or an array of
 * names. Key() then turns whichever combination is set into a string identifier, choosing its form
 * by which range T falls in.
 */
using Common;
using Common.Nda;
using Common.Ndc;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using PropertyChanged;

namespace WpfCommon.Models
{
    /// <summary>
    /// 数据列表列标题右键菜单集合类, 为了简化调用顺序，都保存到此集合类的对象里面
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class DataTitleRightMenuItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Declared so the class meets INotifyPropertyChanged; no code in this class raises it
        /// directly.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 添加内容类型
        /// </summary>
        private Curve.AxisType _t;

        /// <summary>
        /// 添加内容类型
        /// </summary>
        public Curve.AxisType T
        {
            get
            {
                return _t;
            }
            set
            {
                // Returning early when the value is unchanged leaves the field untouched; the
                // other backed setters below use the same guard.
                if (_t == value) { return; }
                _t = value;
            }
        }

        /// <summary>
        /// 辅助通道 数据类型
        /// </summary>
        private AuxDataType.type _auxDataType;
        /// <summary>
        /// 辅助通道 数据类型
        /// </summary>
        public AuxDataType.type AuxDataType
        {
            get
            {
                return _auxDataType;
            }
            set
            {
                if (_auxDataType == value) { return; }
                _auxDataType = value;
            }
        }

        /// <summary>
        /// 辅助通道编号[0,9], 为-1时表示自动处理
        /// </summary>
        private long _auxKey;
        /// <summary>
        /// 辅助通道编号[0,9], 为-1时表示自动处理
        /// </summary>
        public long AuxKey
        {
            get
            {
                return _auxKey;
            }
            set
            {
                // AuxKey is kept as the raw key; AuxID, AuxType and TypeID are all decoded from it
                // on each read, so setting it changes all three.
                if (_auxKey == value) { return; }
                _auxKey = value;
            }
        }
        /// <summary>
        /// 辅助通道ID[0, 9]
        /// </summary>
        public int AuxID { get { return Common.Ndc.AuxKey.GetAuxID(_auxKey); } }
        /// <summary>
        /// 辅助通道类型[1, m_nDefAuxDataTypeCount-1] 为0时表示内存路索引
        /// current, voltage, temperature, humidity, motor
        /// </summary>
        public int AuxType { get { return Common.Ndc.AuxKey.GetAuxType(_auxKey); } }
        /// <summary>
        /// 辅助通道类型ID对应的从0开始的数值索引(历史原因，历史数据文件中存储的是 辅助通道类型ID)(辅助通道类型ID作用已被AuxType替代)
        /// [-1, ]
        /// </summary>
        public int TypeID { get { return Common.Ndc.AuxKey.GetAuxTypeID(_auxKey); } }

        /// <summary>
        /// 当为辅助通道时, 多路数据对应的映射索引
        /// </summary>
        private int _mapAuxID;
        /// <summary>
        /// 当为辅助通道时, 多路数据对应的映射索引
        /// </summary>
        public int MapAuxID
        {
            get
            {
                return _mapAuxID;
            }
            set
            {
                if (_mapAuxID == value) { return; }
                _mapAuxID = value;
            }
        }

        /// <summary>
        /// 在数据记录层内的数据名可能跟视图列显示不相同, 如这个 DbcDataName.TestTime.ToDispStr()
        /// </summary>
        private List<string> _listDataName = new List<string>();
        /// <summary>
        /// 当是 DBC, SMBus, Var 时使用以下三个数据类型
        /// (项目定制) 数据名, 以第一个非空名称为准去 System.ComponentModel.Component.Site.Name 匹配, 相当于 this.Name
        /// </summary>
        public List<string> ListDataName
        {
            get
            {
                return _listDataName;
            }
            set
            {
                // List<string> does not override Equals, so this is a reference check: a new list
                // with the same contents is still assigned.
                if (object.Equals(ListDataName, value)) { return; }
                _listDataName = value;
            }
        }
        /// <summary>
        /// 右键菜单文本名
        /// </summary>
        public string Header { get; set; }
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool Checked { get; set; }
        /// <summary>
        /// 创建新对象
        /// </summary>
        /// <param name="tt"></param>
        /// <returns></returns>
        public static DataTitleRightMenuItem NewMenuItem(Curve.AxisType tt)
        {
            // Only T and Header are set, so the aux fields stay at their defaults and Key() for
            // such an item falls through to the range checks or the axis text.
            return new DataTitleRightMenuItem() { T = tt, Header = tt.Text() };
        }
        /// <summary>
        /// 创建新对象
        /// </summary>
        /// <param name="typeItem"></param>
        /// <returns></returns>
        public static DataTitleRightMenuItem NewMenuItem(AuxDataTypeItem typeItem)
        {
            // T is fixed to DataArray_Aux, so Key() for this item always takes the Aux branch
            // built from the copied aux type and key.
            return new DataTitleRightMenuItem()
            {
                T = Curve.AxisType.DataArray_Aux,
                AuxDataType = typeItem.AuxDataTypee,
                AuxKey = typeItem.AuxKey,
                MapAuxID = typeItem.MapAuxID,
                Header = typeItem.Text(true)
            };
        }
        /// <summary>
        /// 创建新对象
        /// </summary>
        /// <param name="t"></param>
        /// <param name="nAuxID"></param>
        /// <param name="strName"></param>
        /// <returns></returns>
        public static DataTitleRightMenuItem NewMenuItem(Curve.AxisType t, int nAuxID, string[] strName)
        {
            // The int nAuxID is widened and stored directly as AuxKey, unlike NewMenuItemDfParam,
            // which builds a key from it.
            DataTitleRightMenuItem item = new DataTitleRightMenuItem()
            {
                T = t,
                AuxKey = nAuxID,
                ListDataName = strName.ToList()
            };
            // The header is the last name in the array; an empty array makes Last() throw, and a
            // null array makes ToList() throw first.
            item.Header = item.ListDataName.Last();
            return item;
        }

        /// <summary>
        /// 动态参数
        /// </summary>
        /// <param name="t"></param>
        /// <param name="nAuxID"></param>
        /// <param name="strName"></param>
        /// <param name="strDaDisplayName"></param>
        /// <returns></returns>
        public static DataTitleRightMenuItem NewMenuItemDfParam(Curve.AxisType t, int nAuxID, string[] strName, string strDaDisplayName)
        {
            // The key is built from nAuxID with zeros and NDC_DATA_INVALID as the remaining GetKey
            // arguments.
            DataTitleRightMenuItem item = new DataTitleRightMenuItem()
            {
                T = t,
                AuxKey = Common.Ndc.AuxKey.GetKey(nAuxID, 0, 0, NdcDefine.NDC_DATA_TYPE.NDC_DATA_INVALID),
                ListDataName = strName.ToList()
            };
            // As in the name-array factory, the last data name becomes the header.
            item.Header = item.ListDataName.Last();// strDaDisplayName 改用Last
            return item;
        }
        /// <summary>
        /// 获取标识
        /// </summary>
        /// <returns></returns>
        public string Key()
        {
            // Order matters: Undefined and DataArray_Aux are matched before the range checks, and
            // any T outside every range falls to the final axis text.
            if (_t == Curve.AxisType.Undefined) { return "undefine"; }
            if (_t == Curve.AxisType.DataArray_Aux)
            {
                // The enum is formatted by its name, so the key reads "Aux-" followed by that name
                // and the three decoded numbers, joined by dashes.
                return string.Format("Aux-{0}-{1}-{2}-{3}", _auxDataType, AuxID, AuxType, TypeID);
            }
            // Each range check is inclusive at both ends. For example, an item in the DBC range
            // with ListDataName ["A", "B"] gives "DBC-A-B"; an empty list gives "DBC-".
            if (_t >= Curve.AxisType.DataArray_DBC && _t <= Curve.AxisType.DataArray_DBC_End)
            {
                string strKey = string.Join("-", ListDataName);
                return string.Format("DBC-{0}", strKey);
            }
            if (_t >= Curve.AxisType.DataArray_SMBus && _t <= Curve.AxisType.DataArray_SMBus_End)
            {
                string strKey = string.Join("-", ListDataName);
                return string.Format("SMBUS-{0}", strKey);
            }
            if (_t >= Curve.AxisType.DataArray_Var && _t <= Curve.AxisType.DataArray_Var_End)
            {
                string strKey = string.Join("-", ListDataName);
                return string.Format("Var-{0}", strKey);
            }
            if (_t >= Curve.AxisType.DataArray_Param && _t <= Curve.AxisType.DataArray_Param_End)
            {
                string strKey = string.Join("-", ListDataName);
                return string.Format("VarParam-{0}", strKey);
            }
            // Two items with the same T outside the checked ranges get the same key, since only
            // the axis text is used.
            return _t.Text();
        }
    }
}
