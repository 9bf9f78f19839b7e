/*
 * Picks a file format from the path's extension, compared case-insensitively; a null path, no
 * extension or any other extension counts as plain DBC text.
 */
using System;
using System.IO;

namespace Common
{
    /// <summary>
    /// DBC 文件的类型判断
    /// </summary>
    public class DBCitem
    {
        /// <summary>
        /// 按扩展名得到文件类型：.xwdbc、.arxml，其余为 DBC
        /// </summary>
        public static DBC.FileTypes GetFileTypes(string path)
        {
            string ext = Path.GetExtension(path ?? "").ToLowerInvariant();
            if (ext == ".xwdbc")
            {
                return DBC.FileTypes.XW;
            }
            if (ext == ".arxml")
            {
                return DBC.FileTypes.ARXML;
            }
            return DBC.FileTypes.DBC;
        }
    }
}
