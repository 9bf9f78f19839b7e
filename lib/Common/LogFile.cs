/*
 * Buffers log lines in memory for the whole process and appends them to a daily file named by a
 * prefix. The single instance is created when the type is first used and hooks process exit so
 * remaining text is written. One lock covers the buffer, prefix and debug flag. Lines logged
 * before InitLog use the prefix "Log" with debug off.
 */
using System;
using System.IO;
using System.Text;
using Common.Log;

namespace Common
{
    /// <summary>
    /// 日志文件: 每个进程一个, 按天分文件, 写在程序目录的 Log 下
    /// </summary>
    public class LogFile
    {
        private static readonly LogFile _instance = new LogFile();
        private readonly object _lock = new object();
        private readonly StringBuilder _buffer = new StringBuilder();
        private string _name = "Log";
        private bool _debug;

        private LogFile()
        {
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Flush();
        }

        public static LogFile GetInstance()
        {
            return _instance;
        }

        public string LogDir { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");

        public string FilePath
        {
            // Evaluated at each flush, so buffered lines go to the file for the day and prefix in
            // effect when they are flushed, not when they were logged.
            get { return Path.Combine(LogDir, string.Format("{0}_{1:yyyyMMdd}.log", _name, DateTime.Now)); }
        }

        /// <summary>
        /// 初始化日志, name为文件名前缀, debug为真时记录调试信息
        /// </summary>
        public void InitLog(string name, bool debug)
        {
            lock (_lock)
            {
                _name = name;
                _debug = debug;
            }
        }

        public void WriteLine(Leaver leaver, string msg)
        {
            // Debug (I) entries are dropped before the lock is taken unless InitLog turned debug
            // on.
            if (leaver == Leaver.I && !_debug)
                return;
            lock (_lock)
            {
                _buffer.AppendFormat("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, leaver, msg).AppendLine();
                // Flush takes the same lock again. Monitor locks are reentrant, so calling it
                // while holding the lock works.
                if (_buffer.Length > 4096)
                    Flush();
            }
        }

        /// <summary>
        /// 把缓存的日志写入文件
        /// </summary>
        public void Flush()
        {
            lock (_lock)
            {
                if (_buffer.Length == 0)
                    return;
                try
                {
                    Directory.CreateDirectory(LogDir);
                    File.AppendAllText(FilePath, _buffer.ToString(), Encoding.UTF8);
                    // The buffer is cleared only after a successful append. If writing throws, the
                    // text stays buffered and is retried at the next flush, and the error is not
                    // reported.
                    _buffer.Clear();
                }
                catch (Exception)
                {
                }
            }
        }

        public static void LogErr(string msg)
        {
            _instance.WriteLine(Leaver.NOTICE, msg);
            // Error entries are flushed at once, so they reach the file even if the process ends
            // right after.
            _instance.Flush();
        }

        public static void LogHit(string msg)
        {
            _instance.WriteLine(Leaver.LOG, msg);
        }

        public static void LogDebug(string msg)
        {
            _instance.WriteLine(Leaver.I, msg);
        }
    }
}
