/*
 * One row of the comm box mapping grid, wrapping a Channel. Only Index is stored in the row; the
 * other columns are read live from the channel, so Refresh must be called after the channel's
 * mapping changes for the grid to show it.
 */
using Common;
using System.ComponentModel;

namespace WpfStep.ViewModel.NetComm
{
    /// <summary>
    /// 通讯盒映射表的一行: 序号|通道|通讯盒IP|CAN口|RS485口
    /// </summary>
    public class CommChannelModel : INotifyPropertyChanged
    {
        private int _index;

        public CommChannelModel(Channel chl)
        {
            Channel = chl;
        }

        [Browsable(false)]
        public Channel Channel { get; private set; }

        /// <summary>
        /// The event is raised only when the value actually changes.
        /// </summary>
        public int Index { get => _index; set { if (_index == value) return; _index = value; OnPropertyChanged(nameof(Index)); } }

        public string ChlName => Channel.ToString();

        public string BoxIP => Channel.CommBoxIP;

        /// <summary>
        /// Port 0 shows as blank; for example, CommBoxCan 2 shows "CAN_2". Rs485 follows the same
        /// rule.
        /// </summary>
        public string Can => Channel.CommBoxCan == 0 ? string.Empty : string.Format("CAN_{0}", Channel.CommBoxCan);

        public string Rs485 => Channel.CommBoxRs485 == 0 ? string.Empty : string.Format("RS485_{0}", Channel.CommBoxRs485);

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 通道的映射改了之后重读显示
        /// </summary>
        public void Refresh()
        {
            OnPropertyChanged(nameof(ChlName));
            OnPropertyChanged(nameof(BoxIP));
            OnPropertyChanged(nameof(Can));
            OnPropertyChanged(nameof(Rs485));
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
