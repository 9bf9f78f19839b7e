/*
 * Assigns ports of one communication box to channels and removes those assignments. SetSelectMap
 * writes the box address from boxParam and a CAN or RS485 port number into each chosen Channel in
 * listChl. DelelteSelectMap and DeleteAllMap both go through ClearMap, which only resets channels
 * whose address matches the current box. listChl and boxParam must be set before any of these
 * calls, because every method reads them directly.
 */
using Common;
using Network;
using System.Collections.Generic;
using WpfStep.ViewModel.NetComm;

namespace WpfStep
{
    /// <summary>
    /// 通讯盒 CAN/RS485 口到通道的映射: 选中的口按顺序分给选中的通道(口少于通道时轮流使用)
    /// </summary>
    public class CanFdEditService
    {
        public List<Channel> listChl { get; set; } = new List<Channel>();

        public CommBoxParam boxParam { get; set; } = new CommBoxParam();

        public Client CurrentClient { get; set; }

        /// <summary>
        /// listSignalIndex 为口在列表中的位置(0 起, 口号为位置+1), listChlIndex 为通道在 listChl 中的位置
        /// </summary>
        public void SetSelectMap(List<int> listSignalIndex, List<int> listChlIndex, Type type)
        {
            // An empty port list returns before the loop. This also keeps the i % Count below from
            // dividing by zero.
            if (listSignalIndex == null || listSignalIndex.Count == 0 || listChlIndex == null)
            {
                return;
            }
            for (int i = 0; i < listChlIndex.Count; i++)
            {
                // An out-of-range channel index is skipped, but it still uses up position i. The
                // ports paired with later channels therefore do not shift.
                if (listChlIndex[i] < 0 || listChlIndex[i] >= listChl.Count)
                {
                    continue;
                }
                Channel chl = listChl[listChlIndex[i]];
                // 通道只接一个通讯盒, 换盒时清掉原盒的映射
                if (chl.CommBoxIP != boxParam.BoxIP)
                {
                    chl.CommBoxCan = 0;
                    chl.CommBoxRs485 = 0;
                }
                chl.CommBoxIP = boxParam.BoxIP;
                // Ports are handed out in turn by position. Example: ports [0, 2] and channels [3,
                // 5, 7] give channel 3 port 1, channel 5 port 3, and channel 7 port 1 again.
                byte port = (byte)(listSignalIndex[i % listSignalIndex.Count] + 1);
                // When the channel already belongs to this box, only the chosen kind of port is
                // replaced and the other kind keeps its number.
                if (type == Type.CAN)
                {
                    chl.CommBoxCan = port;
                }
                else
                {
                    chl.CommBoxRs485 = port;
                }
            }
        }

        /// <summary>
        /// 删除选中通道在本通讯盒上的映射
        /// </summary>
        public void DelelteSelectMap(List<int> listChlIndex)
        {
            foreach (int index in listChlIndex)
            {
                if (index >= 0 && index < listChl.Count)
                {
                    ClearMap(listChl[index]);
                }
            }
        }

        /// <summary>
        /// 删除本通讯盒的全部映射
        /// </summary>
        public void DeleteAllMap()
        {
            foreach (Channel chl in listChl)
            {
                ClearMap(chl);
            }
        }

        private void ClearMap(Channel chl)
        {
            // Channels mapped to another box are left untouched, so deleting here does not remove
            // another box's mapping.
            if (chl.CommBoxIP != boxParam.BoxIP)
            {
                return;
            }
            chl.CommBoxIP = string.Empty;
            chl.CommBoxCan = 0;
            chl.CommBoxRs485 = 0;
        }
    }
}
