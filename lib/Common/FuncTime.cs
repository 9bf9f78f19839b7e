using System;
using System.Diagnostics;

namespace Common
{
    /// <summary>
    /// 记录一段代码的耗时: using块结束时, 超过nWarnMs毫秒(或bLog为真)写日志
    /// </summary>
    public class FuncTime : IDisposable
    {
        private readonly string _name;
        private readonly int _warnMs;
        private readonly bool _log;
        private readonly Stopwatch _watch = Stopwatch.StartNew();

        public FuncTime(string name, int nWarnMs, bool bLog)
        {
            _name = name;
            _warnMs = nWarnMs;
            _log = bLog;
        }

        public void Dispose()
        {
            _watch.Stop();
            if (_log || _watch.ElapsedMilliseconds > _warnMs)
            {
                LogFile.LogHit(string.Format("{0}耗时{1}ms", _name, _watch.ElapsedMilliseconds));
            }
        }
    }
}
