using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Common;
using Network;
using WpfCommon.Models.Step;
using WpfCommon.Models.Step9;
using WpfStep.ViewModel;
using Xunit;
using RuntimeData = WpfCommon.RuntimeData;

namespace BTS.Tests.Network
{
    /// <summary>
    /// The channel menu's 9-series start and stop through Client9 against the stand-in on its 8002 side:
    /// the step is built by the 9-series editor's own rows-to-Step9 code (its private CreateStepItem and
    /// GetStep, reached by reflection as in StepEditerSaveLoadTests, since its constructor needs WPF),
    /// sent as the menu sends StartStep, and the reply carries what MainViewModel.OnRespStart9 reads
    /// (in the ConfigDir collection: it sets RuntimeData.SysConfig as the other step-editor tests do)
    /// </summary>
    [Collection("ConfigDir")]
    public class Client9StartTests : IDisposable
    {
        private readonly BtsServer.Server _server;
        private readonly BlockingCollection<NetEvent> _events = new BlockingCollection<NetEvent>();
        private readonly Client9 _client;

        public Client9StartTests()
        {
            _server = new BtsServer.Server(0);
            _server.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "devices.txt"));
            _server.Start();
            Client9.SvrPort = _server.Port;
            _client = new Client9("127.0.0.1", this, "9.0.0.0", true, SysConfigParam.Language_Tpye.FollowSystem);
            _client.OnLineMsg += e => _events.Add(e);
            Next(NetEvent.type.DEV_DEVLIST);
        }

        public void Dispose()
        {
            _client.Dispose();
            _server.Stop();
            Client9.SvrPort = Client9.PORT;
        }

        private NetEvent Next(NetEvent.type type)
        {
            NetEvent ev;
            while (_events.TryTake(out ev, TimeSpan.FromSeconds(10)) && ev.MsgType != type)
            {
            }
            Assert.Equal(type, ev?.MsgType);
            return ev;
        }

        private static Step9 EditorStep()
        {
            RuntimeData.SysConfig = new SysConfigParam { SysUnit = SystemUnit.GetDefUnit(Unit.UnitIndex.Cus1) };
            Type t = typeof(WinStepEditer9sViewModel);
            object vm = FormatterServices.GetUninitializedObject(t);
            foreach (string field in new[] { "_dicVarTypeItem", "_df", "_rt" })
            {
                FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic);
                f.SetValue(vm, Activator.CreateInstance(f.FieldType));
            }
            MethodInfo create = t.GetMethod("CreateStepItem", BindingFlags.Instance | BindingFlags.NonPublic);
            var cc = (StepItemModel9s)create.Invoke(vm, new object[] { StepType.type.CCChg, 1, null, null });
            cc.StepParamValue1 = "2";
            var end = (StepItemModel9s)create.Invoke(vm, new object[] { StepType.type.END, 2, null, null });
            var node = new StepModel { Name = "cc", FullPath = "cc" + StepModel.FileExtension9s, Is9s = true };
            return (Step9)t.GetMethod("GetStep", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vm, new object[] { node, new List<StepItemModel9s> { cc, end }, new GlobalStepParam() });
        }

        [Fact]
        public void EditorStepStartsThe9SeriesChannelsAndStopStopsThem()
        {
            Step9 step = EditorStep();
            List<Channel> chls = new List<Channel> { _client.LookForChl(DevType.type.BTS9S, 3, 1, 1), _client.LookForChl(DevType.type.BTS9S, 3, 1, 2) };
            _client.SendStart9(chls, step);
            NetEvent ev = Next(NetEvent.type.BTS9_RESP_START);

            // OnRespStart9: the Client9, the channels found by the middle machine's nuid with their new test IDs, the Step9
            Assert.Equal(0u, ev.Result);
            Assert.Same(_client, ev.Client);
            List<BTS9.PackHeadChl> heads = Assert.IsType<List<BTS9.PackHeadChl>>(ev.Msg1);
            Assert.Equal(chls, heads.Select(h => _client.LookForChl(ev.Nuid, h.UnitID, h.ChlID)));
            Assert.True(chls.All(c => c.IsRunning) && heads.All(h => h.TestID == 1));
            Step9 back = Assert.IsType<Step9>(ev.Msg2);
            Assert.Equal(new[] { "cc.xmlx", "CCChg", "END" }, new[] { back.TestName }.Concat(back.ListStep.Select(s => s.StepTypee.ToString())));
            Assert.Equal("2", back.ListStep[0].StepValuee.GetValue(StepValueItem.Type.Current).ValueStr);

            _client.SendStop9(chls);
            ev = Next(NetEvent.type.BTS9_RESP_STOP);
            Assert.Equal(new uint[] { 1, 1 }, ((List<BTS9.PackHeadChl>)ev.Msg1).Select(h => h.TestID));
            Assert.True(chls.All(c => !c.IsRunning && c.WorkTypee == WorkType.type.STOP));
        }
    }
}
