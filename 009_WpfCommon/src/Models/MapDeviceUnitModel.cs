/*
 * Holds the main channel models of one device unit for binding. Unlike the auxiliary unit model it
 * uses an ObservableCollection, so item additions and removals notify bound views directly. The
 * ChannelModels notification is needed only when the whole collection is replaced.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace WpfCommon.Models
{
    /// <summary>
    /// 映射主通道设备单元
    /// </summary>
    public class MapDeviceUnitModel : INotifyPropertyChanged
    {
        private ObservableCollection<MapChannelModel> _channelModels;
        public ObservableCollection<MapChannelModel> ChannelModels
        {
            get { return _channelModels; }
            set
            {
                // This is a reference comparison, so assigning the same collection instance raises
                // nothing.
                if (Equals(ChannelModels, value))
                {
                    return;
                }
                _channelModels = value;
                OnPropertyChanged(PropertyNames.ChannelModels);
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
    }
}
