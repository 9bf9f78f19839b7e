using System.Collections.Generic;

namespace Common.Nda
{
    /// <summary>
    /// 一个打开的数据文件
    /// </summary>
    public interface IBTSFile
    {
        /// <summary>
        /// 是否为9s设备的数据
        /// </summary>
        bool Is9s();

        /// <summary>
        /// 文件是否含有该单位类型的自定义辅助数据
        /// </summary>
        bool HasCustomAuxType(Unit.type type);

        /// <summary>
        /// 文件含有的辅助数据类型
        /// </summary>
        List<AuxDataType.DataType> ListAuxDataType { get; }

        /// <summary>
        /// 文件含有的辅助通道
        /// </summary>
        List<AuxDataTypeItem> ListAuxItem { get; }

        /// <summary>
        /// 记录条数; nAuxID, nType 都为 0 时是主通道的记录
        /// </summary>
        uint DataCount(int nAuxID = 0, int nType = 0);

        /// <summary>
        /// 文件的记录(明细)数据是否有该数据项
        /// </summary>
        bool DetailExistsType(Curve.AxisType type);

        /// <summary>
        /// 9系列的数据参数: 数据项, 路径, 参数
        /// </summary>
        List<System.Tuple<Curve.AxisType, string[], DfParam>> GetDfParam9s();

        /// <summary>
        /// 读出全部日志, 按各曲线的数据项(日志编号, 序号, 时间...)填入各自的 ListData
        /// </summary>
        void GetAllLogDataEx(List<CurveDatas> listCurveData);
    }
}
