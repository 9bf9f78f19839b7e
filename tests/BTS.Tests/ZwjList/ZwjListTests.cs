/*
 * Runs a MiddleMachine on loopback with a fixed MAC, addresses and server IP, and drives it with
 * com2net messages sent over Udp. A search lists the machine, and a modify command changes its
 * addresses. MServerIP.ModifySerIp points the machine's server IP at this PC only when a local
 * address shares its segment. Each test gets a new machine, which Dispose shuts down.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using Xunit;
using ZwjList;

namespace BTS.Tests.ZwjList
{
    /// <summary>
    /// Finds and re-addresses the middle-machine stand-in on loopback through com2net, Udp and MServerIP.
    /// </summary>
    public class ZwjListTests : IDisposable
    {
        readonly MiddleMachine.MiddleMachine _zwj;

        public ZwjListTests()
        {
            // Broadcasts go to loopback, so searches reach the machine made on the next line.
            Udp.BroadcastAddress = IPAddress.Loopback;
            // The arguments are the MAC, the machine's IP, subnet mask, gateway and server IP, in
            // the order the search test reads them back.
            _zwj = new MiddleMachine.MiddleMachine("02-00-00-00-00-11", "127.0.0.1", "255.255.255.0", "127.0.0.254", "127.0.0.9");
        }

        public void Dispose()
        {
            _zwj.Dispose();
        }

        /// <summary>
        /// Broadcasts the search until a reply satisfies until, as the list window does; null after 5 s.
        /// </summary>
        static com2net Search(Func<com2net, bool> until)
        {
            var replies = new BlockingCollection<com2net>();
            using (var udp = new Udp())
            {
                // Only replies to the search command are queued; any other message is decoded and
                // dropped.
                udp.ClientAppEvent += (msg, ip) =>
                {
                    var com = new com2net();
                    com.DecodeValue(msg);
                    if (com.CmdID == com2net.cmd_search)
                        replies.Add(com);
                };
                DateTime end = DateTime.Now.AddSeconds(5);
                // The search is sent again each time 300 ms pass with no reply. Each queued reply
                // is tested against until, and replies that fail it are discarded.
                while (DateTime.Now < end)
                {
                    var buff = new List<byte>();
                    new com2net().EncodeSearch(buff);
                    udp.Send(buff.ToArray());
                    com2net com;
                    while (replies.TryTake(out com, 300))
                    {
                        if (until(com))
                            return com;
                    }
                }
            }
            return null;
        }

        [Fact]
        public void SearchListsTheMiddleMachine()
        {
            com2net com = Search(c => true);
            Assert.NotNull(com);
            Assert.Equal("02-00-00-00-00-11", com.GetMac());
            Assert.Equal("127.0.0.1", com.GetMidIP());
            Assert.Equal("255.255.255.0", com.GetSubnetmask());
            Assert.Equal("127.0.0.254", com.GetGateway());
            Assert.Equal("127.0.0.9", com.GetServerIP());
            Assert.Equal(1, com.Dev_ID);
        }

        [Fact]
        public void ModifyChangesTheAddressesTheNextSearchShows()
        {
            com2net found = Search(c => true);
            var buff = new List<byte>();
            // The modify message is built from the found reply, with the new IP, server IP, mask
            // and gateway in that order.
            found.EncodeModify(buff, "127.0.0.2", "127.0.0.8", "255.255.0.0", "127.0.0.253");
            using (var udp = new Udp())
            {
                // Sent to the new address. The next search waits for a reply that shows that
                // address, because a reply still carrying the old one may come first.
                udp.Send(buff.ToArray(), "127.0.0.2");
                com2net com = Search(c => c.GetMidIP() == "127.0.0.2");
                Assert.NotNull(com);
                Assert.Equal("02-00-00-00-00-11", com.GetMac());
                Assert.Equal("127.0.0.8", com.GetServerIP());
                Assert.Equal("255.255.0.0", com.GetSubnetmask());
                Assert.Equal("127.0.0.253", com.GetGateway());
            }
        }

        [Fact]
        public void ModifySerIpPointsTheMachineAtThisPC()
        {
            // A local loopback address shares the machine's segment, so ModifySerIp succeeds. The
            // next search must then show this PC as the server, with IP, mask and gateway
            // unchanged.
            Assert.True(new MServerIP().ModifySerIp("127.0.0.1"));
            com2net com = Search(c => c.GetServerIP() == "127.0.0.1");
            Assert.NotNull(com);
            Assert.Equal("127.0.0.1", com.GetMidIP());
            Assert.Equal("255.255.255.0", com.GetSubnetmask());
            Assert.Equal("127.0.0.254", com.GetGateway());
        }

        [Fact]
        public void ModifySerIpSendsNothingWithoutALocalAddressInTheSegment()
        {
            string log = null;
            var mserver = new MServerIP { actLog = s => log = s };
            // No local address is in this address's segment, so ModifySerIp returns false and logs
            // a message naming it. The search still shows the server IP the machine started with.
            Assert.False(mserver.ModifySerIp("198.51.100.7"));
            Assert.Contains("198.51.100.7", log);
            Assert.Equal("127.0.0.9", Search(c => true).GetServerIP());
        }
    }
}
