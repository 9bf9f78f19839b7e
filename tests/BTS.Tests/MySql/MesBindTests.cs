using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Common;
using Steps;
using Xunit;

namespace BTS.Tests
{
    /// <summary>
    /// 006 StepEdit's MES binding check before a start (CheckQuavilorIsBindMes), with the start mode
    /// and tip that run it. The editor is made without its constructor (the check reads only the
    /// settings and the server); the message box it shows on a refusal is closed by the test.
    /// </summary>
    [Collection("bts63")]
    public class MesBindTests
    {
        private static Channel Chl(int chlID)
        {
            return new Channel { DevType = (DevType.type)3, DevID = 5, UnitID = 1, ChlID = chlID, Index = chlID - 1 };
        }

        private static bool Check(StepEdit wnd, params int[] chlIDs)
        {
            List<Channel> listChl = new List<Channel>();
            foreach (int chlID in chlIDs)
            {
                listChl.Add(Chl(chlID));
            }
            bool closing = true;
            Thread closer = new Thread(() =>
            {
                while (Volatile.Read(ref closing))
                {
                    foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
                    {
                        form.BeginInvoke(new MethodInvoker(form.Close));
                    }
                    Thread.Sleep(100);
                }
            });
            closer.Start();
            try
            {
                return (bool)typeof(StepEdit).GetMethod("CheckQuavilorIsBindMes", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wnd, new object[] { listChl });
            }
            finally
            {
                Volatile.Write(ref closing, false);
                closer.Join();
            }
        }

        [Steps.DisplayFact]
        public void StartIsRefusedForAChannelWithABlankLot()
        {
            Bts63.Reset();
            Bts63.Run("insert into quavilormesbindinfo values (30005, 1, 1, 'LOT1'), (30005, 1, 2, ' '), (30006, 1, 3, '')");
            StepEdit wnd = (StepEdit)FormatterServices.GetUninitializedObject(typeof(StepEdit));
            System.GC.SuppressFinalize(wnd);
            SysConfigParam config = new SysConfigParam();
            config.sysSet.StartModee = SystemSet.StartMode.zenravo;
            config.sysSet.StartNoMesInfo = SystemSet.TipType.Forbidden;
            typeof(StepEdit).GetField("_sysConfig", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(wnd, config);
            typeof(StepEdit).GetField("_svrIP", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(wnd, Bts63.SvrIP);

            // channel 3 has no row for this device: only a blank lot counts
            Assert.True(Check(wnd, 1, 3));
            Assert.False(Check(wnd, 1, 2, 3));

            Bts63.Run("drop table quavilormesbindinfo");
            Assert.False(Check(wnd, 1));
        }
    }
}
