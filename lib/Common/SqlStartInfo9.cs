/*
 * A plain record of one test's start information read from the database; its strings start empty
 * rather than null.
 */
using System;

namespace Common
{
    /// <summary>
    /// 9系列一个测试的启动信息(test9 表): 开始时间、工步集名、启动人、工步文件名
    /// </summary>
    public class SqlStartInfo9
    {
        public DateTime BgnTime;
        public string stepname = string.Empty;
        public string creator = string.Empty;
        public string filename = string.Empty;
    }
}
