/*
 * Checks how CanFdEditService maps a comm box's CAN and RS485 ports onto channels. SetSelectMap
 * deals the chosen ports out to the chosen channels in turn and records the box IP on each.
 * Mapping a channel from a second box and then deleting that box's map clears only what the second
 * box took.
 */
using System.Collections.Generic;
using Common;
using WpfStep;
using WpfStep.ViewModel.NetComm;
using Xunit;

namespace BTS.Tests.WpfStep
{
    public class CanFdEditServiceTests
    {
        /// <summary>
        /// Each service holds the shared channel list and the box IP that its mappings write onto
        /// the channels.
        /// </summary>
        private static CanFdEditService NewService(string ip, List<Channel> listChl)
        {
            return new CanFdEditService { listChl = listChl, boxParam = new CommBoxParam { BoxIP = ip } };
        }

        [Fact]
        public void SelectedPortsAreSharedOutOverTheSelectedChannelsInTurn()
        {
            var listChl = new List<Channel> { new Channel(), new Channel(), new Channel() };
            var service = NewService("192.168.1.20", listChl);

            service.SetSelectMap(new List<int> { 1, 3 }, new List<int> { 0, 1, 2 }, Type.CAN);
            service.SetSelectMap(new List<int> { 0 }, new List<int> { 2 }, Type.RS485);

            // Ports 1 and 3 go round channels 0, 1 and 2 as 1, 3, 1, and each is stored one
            // higher, giving 2, 4, 2; RS485 port 0 on channel 2 is stored as 1.
            Assert.Equal(new byte[] { 2, 4, 2 }, new[] { listChl[0].CommBoxCan, listChl[1].CommBoxCan, listChl[2].CommBoxCan });
            Assert.Equal(1, listChl[2].CommBoxRs485);
            // Channel 0 was not in the RS485 selection, so its port stays 0, the unset value.
            Assert.Equal(0, listChl[0].CommBoxRs485);
            Assert.Equal("192.168.1.20", listChl[1].CommBoxIP);
        }

        [Fact]
        public void MappingToAnotherBoxDropsThePortsOfTheFirst()
        {
            var listChl = new List<Channel> { new Channel(), new Channel() };
            NewService("10.0.0.1", listChl).SetSelectMap(new List<int> { 0 }, new List<int> { 0, 1 }, Type.RS485);
            var second = NewService("10.0.0.2", listChl);

            // Channel 0 moves to the second box and loses the first box's RS485 port; DeleteAllMap
            // then clears what the second box mapped.
            second.SetSelectMap(new List<int> { 2 }, new List<int> { 0 }, Type.CAN);
            second.DeleteAllMap();

            Assert.Equal(string.Empty, listChl[0].CommBoxIP);
            Assert.Equal(0, listChl[0].CommBoxRs485);
            // The second service never touched channel 1, so it keeps the first box's IP and RS485
            // port.
            Assert.Equal("10.0.0.1", listChl[1].CommBoxIP);
            Assert.Equal(1, listChl[1].CommBoxRs485);
        }
    }
}
