/*
 * Exercises MsgSigEdit's static checks on a DBC object. Duplicate message ids and a float signal
 * that is not 32 bits each return a non-empty error text. The bit-layout helpers recognise
 * Motorola and Intel bit orders from a list of bit positions.
 */
using System.Collections.Generic;
using Common;
using Steps;
using Xunit;

namespace BTS.Tests.Steps
{
    using DBC = Common.DBC;

    public class MsgSigEditTests
    {
        [Fact]
        public void MessageCheckRefusesTwoMessagesWithOneId()
        {
            DBC dbc = new DBC();
            dbc.messages.Add(new DBCMessage { Name = "A", nMessage_Id = 0x100 });
            dbc.messages.Add(new DBCMessage { Name = "B", nMessage_Id = 0x100 });

            Assert.False(string.IsNullOrEmpty(MsgSigEdit.CheckAllMsg(dbc)));
            dbc.messages[1].nMessage_Id = 0x101;
            // Each check returns its errors as text; null or empty means the DBC passed.
            Assert.True(string.IsNullOrEmpty(MsgSigEdit.CheckAllMsg(dbc)));
        }

        [Fact]
        public void SignalCheckRefusesFloatSignalThatIsNot32Bits()
        {
            DBC dbc = new DBC();
            DBCMessage msg = new DBCMessage { Name = "A" };
            msg.vSignals.Add(new DBCSignal { strName = "S", iLength = 16, DataFormat = (int)BitRegister.FormatType.float_type });
            dbc.messages.Add(msg);

            Assert.False(string.IsNullOrEmpty(MsgSigEdit.CheckAllSignal(dbc)));
        }

        [Fact]
        public void MotorolaLayoutWalksDownThenToTheNextByte()
        {
            int start;
            // Bits 0–3 sit in byte 0 and bits 12–15 in byte 1. The expected start, 3, is the
            // highest bit of the first byte's run.
            Assert.True(MsgSigEdit.IsMotorolaMode(new List<int> { 0, 1, 2, 3, 12, 13, 14, 15 }, out start));
            Assert.Equal(3, start);
            // Bit 2 is missing between 1 and 3, so the list is not a continuous Intel run.
            Assert.False(MsgSigEdit.IsIntelMode(new List<int> { 0, 1, 3 }, out start));
        }
    }
}
