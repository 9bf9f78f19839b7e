/*
 * Times a block of code: the stopwatch starts when the object is constructed, and Dispose stops it
 * and writes the elapsed milliseconds to the hit log or the debug log.
 */
using System;
using System.Diagnostics;

namespace Common
{
    /// <summary>
    /// 记录一段代码的耗时: using (new FuncTime("名称")) {...}; 耗时不少于 nLogMs 毫秒才写日志
    /// </summary>
    public class FuncTime : IDisposable
    {
        readonly string _name;
        readonly int _nLogMs;
        readonly bool _bHit;
        readonly Stopwatch _watch = Stopwatch.StartNew();

        public FuncTime(string name, int nLogMs = 0, bool bHit = false)
        {
            _name = name;
            _nLogMs = nLogMs;
            _bHit = bHit;
        }

        public void Dispose()
        {
            _watch.Stop();
            // With the default nLogMs of 0, every disposal logs; with nLogMs 50, a 49 ms run is
            // skipped and a 50 ms run is logged.
            if (_watch.ElapsedMilliseconds < _nLogMs)
            {
                return;
            }
            string msg = $"{_name} 耗时{_watch.ElapsedMilliseconds}ms";
            if (_bHit)
            {
                LogFile.LogHit(msg);
            }
            else
            {
                LogFile.LogDebug(msg);
            }
        }
    }
}
