using System.Collections.Generic;
using Common.Cail;
using Common.Log;

namespace BTS.Tests.DorveMex
{
    /// <summary>
    /// Keeps the tips the calibration classes send.
    /// </summary>
    internal class TipLog : ITipLog
    {
        public List<string> Tips = new List<string>();

        public void SendTip(Leaver leaver, string msg)
        {
            lock (Tips)
                Tips.Add(msg);
        }
    }
}
