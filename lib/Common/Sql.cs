/*
 * Reads one field of a DataView row by column name with a typed conversion. Every public method
 * goes through Parse. Parse turns a database NULL into the type's default and hands any other
 * value to the matching Convert method.
 */
using System;
using System.Data;

namespace Common
{
    /// <summary>
    /// 从查询结果取字段值: 空值(NULL)取类型默认值, 字符串取空串
    /// </summary>
    public class Sql
    {
        private static T Parse<T>(DataView dv, int nRow, string strCol, Func<object, T> convert)
        {
            // The row index and column name must exist in the view; otherwise the indexer throws.
            object value = dv[nRow][strCol];
            // Only DBNull counts as empty; Convert still throws on a value it cannot convert, such
            // as "abc" for an int.
            return value == DBNull.Value ? default(T) : convert(value);
        }

        public static string ParseStr(DataView dv, int nRow, string strCol)
        {
            // A NULL becomes a default null string here, and ?? turns it into an empty string.
            return Parse(dv, nRow, strCol, Convert.ToString) ?? string.Empty;
        }

        public static byte ParseByte(DataView dv, int nRow, string strCol)
        {
            return Parse(dv, nRow, strCol, Convert.ToByte);
        }

        public static ushort ParseUInt16(DataView dv, int nRow, string strCol)
        {
            return Parse(dv, nRow, strCol, Convert.ToUInt16);
        }

        public static int ParseInt32(DataView dv, int nRow, string strCol)
        {
            return Parse(dv, nRow, strCol, Convert.ToInt32);
        }

        public static uint ParseUInt32(DataView dv, int nRow, string strCol)
        {
            return Parse(dv, nRow, strCol, Convert.ToUInt32);
        }

        public static long ParseInt64(DataView dv, int nRow, string strCol)
        {
            return Parse(dv, nRow, strCol, Convert.ToInt64);
        }

        public static ulong ParseUInt64(DataView dv, int nRow, string strCol)
        {
            return Parse(dv, nRow, strCol, Convert.ToUInt64);
        }

        public static double ParseDouble(DataView dv, int nRow, string strCol)
        {
            return Parse(dv, nRow, strCol, Convert.ToDouble);
        }

        public static DateTime ParseDateTime(DataView dv, int nRow, string strCol)
        {
            return Parse(dv, nRow, strCol, Convert.ToDateTime);
        }
    }
}
