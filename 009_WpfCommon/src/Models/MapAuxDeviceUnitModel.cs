/*
 * Holds the auxiliary channel models of one device unit for binding. The collection is a plain
 * List, so adding or removing items raises no notification. Bindings refresh only when a different
 * list instance is assigned to ChannelModels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace WpfCommon.Models
{
    /// <summary>
    /// 映射辅通道设备单元
    /// </summary>
    public class MapAuxDeviceUnitModel : INotifyPropertyChanged
    {
        private List<MapAuxChlModel> _channelModels;
        public List<MapAuxChlModel> ChannelModels
        {
            get { return _channelModels; }
            set
            {
                // This is a reference comparison, so assigning the same list again after changing
                // its contents raises nothing.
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
