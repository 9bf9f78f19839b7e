using System;
using System.Collections.Generic;
using Common;
using Xunit;

namespace BTS.Tests.Steps
{
    using DBC = Common.DBC;

    /// <summary>
    /// The BMS ID search before a start: the buses to search, then the found ID matched against the step's CAN DBCs
    /// </summary>
    public class StartBmsIDTests
    {
        private static DBCMessage Msg(uint id)
        {
            return new DBCMessage { nMessage_Id = id, vSignals = new List<DBCSignal> { new DBCSignal() } };
        }

        [Fact]
        public void SearchBusesAndMatchTheFoundID()
        {
            Step step = new Step();
            step.ListDbc.Add(new DBC { CanID = 1, messages = new List<DBCMessage> { Msg(0x18FF50E5), Msg(0x18FF60E6) } });
            step.ListDbc.Add(new DBC { CanID = 2, IsAuxChl = true, messages = new List<DBCMessage> { Msg(0x100) } });

            Assert.Equal(new List<Tuple<byte, bool>> { Tuple.Create((byte)1, true), Tuple.Create((byte)2, false) }, step.GetStartSearchBmsBus());

            Step sp = step.Clone();
            sp.SetStartBmsID(0x18FF50E5);
            Assert.Equal(new[] { 0x18FF50E5u }, sp.ListDbc[0].messages.ConvertAll(m => m.nMessage_Id).ToArray());
            // the aux channel's bus was not searched: its DBC keeps its messages
            Assert.Equal(new[] { 0x100u }, sp.ListDbc[1].messages.ConvertAll(m => m.nMessage_Id).ToArray());
            Assert.Equal(2, Grouping.GetAllDbcSignalCount(sp.ListDbc));
            Assert.Equal(3, Grouping.GetAllDbcSignalCount(step.ListDbc));
        }
    }
}
