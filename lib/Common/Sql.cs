using System;
using System.Data;

namespace Common
{
    /// <summary>
    /// 从查询结果取字段值: 空值(NULL)取类型默认值, 字符串取空串
    /// </summary>
    public class Sql
    {
        private static object GetValue(DataView dv, int nRow, string strCol)
        {
            object value = dv[nRow][strCol];
            return value == DBNull.Value ? null : value;
        }

        public static string ParseStr(DataView dv, int nRow, string strCol)
        {
            object value = GetValue(dv, nRow, strCol);
            return value == null ? string.Empty : value.ToString();
        }

        public static byte ParseByte(DataView dv, int nRow, string strCol)
        {
            object value = GetValue(dv, nRow, strCol);
            return value == null ? (byte)0 : Convert.ToByte(value);
        }

        public static ushort ParseUInt16(DataView dv, int nRow, string strCol)
        {
            object value = GetValue(dv, nRow, strCol);
            return value == null ? (ushort)0 : Convert.ToUInt16(value);
        }

        public static int ParseInt32(DataView dv, int nRow, string strCol)
        {
            object value = GetValue(dv, nRow, strCol);
            return value == null ? 0 : Convert.ToInt32(value);
        }

        public static uint ParseUInt32(DataView dv, int nRow, string strCol)
        {
            object value = GetValue(dv, nRow, strCol);
            return value == null ? 0 : Convert.ToUInt32(value);
        }

        public static long ParseInt64(DataView dv, int nRow, string strCol)
        {
            object value = GetValue(dv, nRow, strCol);
            return value == null ? 0 : Convert.ToInt64(value);
        }

        public static ulong ParseUInt64(DataView dv, int nRow, string strCol)
        {
            object value = GetValue(dv, nRow, strCol);
            return value == null ? 0 : Convert.ToUInt64(value);
        }

        public static double ParseDouble(DataView dv, int nRow, string strCol)
        {
            object value = GetValue(dv, nRow, strCol);
            return value == null ? 0 : Convert.ToDouble(value);
        }

        public static DateTime ParseDateTime(DataView dv, int nRow, string strCol)
        {
            object value = GetValue(dv, nRow, strCol);
            return value == null ? DateTime.MinValue : Convert.ToDateTime(value);
        }
    }
}
