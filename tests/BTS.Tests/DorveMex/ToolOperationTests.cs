/*
 * Drives the DorveMex calibration classes against local hosts and checks what those hosts
 * received. The first test opens a ModbusFixtureHost and switches the IGBT tool over Modbus TCP.
 * It then writes a voltage and reads back the fixture's holding and input registers. The second
 * test starts a BtsServer.Server on a free port, with devices loaded from devices.txt. A
 * constant-current set goes through a Client and CaliFunction, and the test checks the one command
 * that the server's device 1 recorded. Each host is stopped in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Common;
using Common.Cail;
using Common.Cail.CaliWorkType;
using DorveMex.BLL;
using Modbus.Device;
using ModbusFixture;
using Network;
using Xunit;

namespace BTS.Tests.DorveMex
{
    public class ToolOperationTests
    {
        /// <summary>
        /// Client on the stand-in's port
        /// </summary>
        private class PortClient : Client
        {
            /// <summary>
            /// Connects to loopback on the given port and identifies itself with the BTS_8_1_0_0
            /// client version name.
            /// </summary>
            public PortClient(int port)
                : base("127.0.0.1", port, null, Common.Version.ClientVersion.BTS_8_1_0_0.ToString(), true, SysConfigParam.Language_Tpye.FollowSystem)
            {
            }
        }

        [Fact]
        public void SwitchToolIGBTWritesTheFixtureRegisters()
        {
            // Created with 0 and reached through fixture.Port, so the test does not depend on a
            // fixed port number.
            ModbusFixtureHost fixture = new ModbusFixtureHost(0);
            fixture.Start();
            try
            {
                List<Client> listClient = new List<Client>();
                // ToolOperation and CaliFunction share one empty client list. Everything this test
                // checks goes over the Modbus connection created next.
                ToolOperation tool = new ToolOperation(listClient, new CaliSystemConfig { ToolWaitTime = 2000 }, new CaliFunction(listClient), new TipLog());
                ModbusIpMaster modbus = ModbusIpMaster.CreateIp(new TcpClient("127.0.0.1", fixture.Port));
                CaliChannel chl = new CaliChannel(new CailBox(), 3);
                bool bNeedSwitchTool = true;

                // A successful switch must return true and clear the ref flag, which is asserted
                // after the voltage write.
                Assert.True(tool.SwitchTool_IGBT(modbus, 17, chl, ref bNeedSwitchTool));
                tool.WirteToolVoltValue_IGBT(2.5, modbus);
                modbus.Dispose();

                Assert.False(bNeedSwitchTool);
                // After the switch, holding register 40000 must read 0x103 and the fixture's
                // status input register must read Ready.
                Assert.Equal(0x103, fixture.Holding(40000));
                Assert.Equal((int)IGBT_ToolDefine.ToolStatus.Ready, fixture.Input(ModbusFixtureHost.StatusRegister));
                // The voltage goes out as a 32-bit float split over two registers, high word
                // first. With BitConverter's byte order b0..b3, register 40002 holds b3<<8|b2 and
                // 40003 holds b1<<8|b0. For 2.5f, which is 0x40200000, these are 0x4020 and
                // 0x0000.
                byte[] volt = BitConverter.GetBytes(2.5f);
                Assert.Equal(volt[3] << 8 | volt[2], fixture.Holding(40002));
                Assert.Equal(volt[1] << 8 | volt[0], fixture.Holding(40003));
            }
            finally
            {
                fixture.Stop();
            }
        }

        [Fact]
        public void ChannelSetGoesToTheDeviceThroughTheServer()
        {
            // Binding to port 0 gets a free port from the system. The listener is then stopped so
            // the server can bind that same port.
            TcpListener free = new TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            BtsServer.Server server = new BtsServer.Server(port);
            // devices.txt is read from the test output directory, and the steps below rely on it
            // defining device ID 1.
            server.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "devices.txt"));
            server.Start();
            PortClient client = new PortClient(port);
            try
            {
                // The expected raw value 32768 is half of 65536. That matches the set value 5
                // against the CCRangeHigh of 10 given here.
                CailBox box = new CailBox { VoltRange = 5 };
                box.CCRangeHigh[0] = 10;
                // Retries for up to 200 × 50 ms, about ten seconds, until the client reports a
                // channel of device 1. box.dev stays null until then, and the loop ends as soon as
                // it is set.
                for (int i = 0; i < 200 && box.dev == null; i++)
                {
                    box.dev = client.LookForAllChls().FirstOrDefault(c => c.DevID == 1);
                    Thread.Sleep(50);
                }
                CaliFunction caliFunction = new CaliFunction(new List<Client> { client });

                // Channel 2 is set to constant-current charge. GetChlSample then reads the same
                // channel back through the same CaliFunction, and the value it returns must match
                // the command.
                Assert.True(new DoSetChlWorkPro(caliFunction).DoSetChl(WorkProcessType.Charge_constant_current, box, 2, 0, 5));
                CailMessage msg;
                Assert.True(caliFunction.GetChlSample(box, 2, out msg));

                // Single fails if the set reached device 1 twice or not at all.
                PacketCali cmd = server.Devices.Single(d => d.Dev.DevID == 1).CaliCmds.Single();
                Assert.Equal((ushort)PacketCali.type.SET_CC, cmd.Cmd);
                Assert.Equal(2, cmd.ChlID);
                Assert.Equal(32768u, cmd.Value);
                Assert.Equal(32768u, msg.Value);
            }
            finally
            {
                client.Dispose();
                server.Stop();
            }
        }
    }
}
