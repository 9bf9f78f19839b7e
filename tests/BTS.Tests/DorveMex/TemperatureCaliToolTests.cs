/*
 * Starts a TempSourceHost on a fixed port and connects a TemperatureCaliTool to it over loopback.
 * It sends two set points and expects the host to record both, in the order they were sent.
 */
using System.Threading;
using Common.Cail;
using DorveMex.BLL;
using TempSource;
using Xunit;

namespace BTS.Tests.DorveMex
{
    public class TemperatureCaliToolTests
    {
        [Fact]
        public void SetValuesReachTheTemperatureSource()
        {
            TempSourceHost source = new TempSourceHost(8080);
            source.Start();
            try
            {
                TemperatureCaliTool tool = new TemperatureCaliTool(new CaliSystemConfig(), new TipLog());
                Assert.True(tool.Connect("127.0.0.1"));
                tool.SetTempValue(25.5);
                tool.SetTempValue(-1.5);
                // Polls up to 100 times at 50 ms, about five seconds, and stops as soon as two
                // values are recorded, because the two set calls do not wait for the host.
                for (int i = 0; i < 100 && source.Values.Count < 2; i++)
                    Thread.Sleep(50);
                tool.Close();

                Assert.Equal(new[] { 25.5, -1.5 }, source.Values);
            }
            finally
            {
                // The stop is in finally, so the port is released even when an assertion fails.
                source.Stop();
            }
        }
    }
}
