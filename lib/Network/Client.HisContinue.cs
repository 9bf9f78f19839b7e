/*
 * This part of Client sends a history-continue request and builds the typed event for its reply.
 * OnEvent then fills in that event's common fields.
 */
using Common;

namespace Network
{
    /// <summary>
    /// 选择历史接续: 把历史测试(.ndax)接到通道上继续
    /// </summary>
    public partial class Client
    {
        /// <summary>
        /// 通道chl接续历史通道hisChl的测试hisChl.TestID: 带工步文件、最后一条记录(esBuf)和最大序号,
        /// 成功回应HIS_CONTINUE(NetEventHisContinue), 失败HIS_CONTINUE_FAILED, 超时HIS_CONTINUE_TIMEOUT
        /// </summary>
        public void SendHisContinue(Channel chl, Channel hisChl, Step step, byte[] esBuf, uint maxSeqID)
        {
            // The target channel's address comes first, then the history channel's address and its
            // test ID.
            SendFrame("HisContinue", (byte)chl.DevType, chl.DevID, chl.UnitID, chl.ChlID,
                (byte)hisChl.DevType, hisChl.DevID, hisChl.UnitID, hisChl.ChlID, hisChl.TestID,
                new XmlStep().GetStepStr(step, string.Empty), esBuf, maxSeqID);
        }

        /// <summary>
        /// HIS_CONTINUE的Msg1为通道号, Msg2为原通道[设备类型, 设备号, 单元号, 通道号], Msg3为历史测试号
        /// </summary>
        private static NetEvent NewEvent(NetEvent.type type, object[] values)
        {
            // Any other event type, or a Msg2 that is not an int array, gets a plain NetEvent.
            if (type != NetEvent.type.HIS_CONTINUE || !(values[7] is int[]))
            {
                return new NetEvent();
            }
            // values[6..8] are Msg1..Msg3 in the layout OnEvent reads. from holds [type, device,
            // unit, channel], and each entry is narrowed to its field's type.
            int[] from = (int[])values[7];
            return new NetEventHisContinue
            {
                ChlID = (int)values[6],
                MoveFromDevType = (byte)from[0],
                MoveFromDevID = (ushort)from[1],
                MoveFromUnitID = (byte)from[2],
                MoveFromChlID = from[3],
                HisTestID = (uint)values[8],
            };
        }
    }
}
