/*
 * Returns the local computer's name as reported by Environment.
 */
using System;

namespace WpfBTS.Utils
{
    /// <summary>
    /// 本机名(写入服务器日志的主机名)
    /// </summary>
    public static class ComputerName
    {
        public static string GetName()
        {
            return Environment.MachineName;
        }
    }
}
