/*
 * Holds one main channel's mapping state together with the auxiliary channels attached to it, for
 * WPF binding. Setters skip unchanged values, store new ones and raise PropertyChanged with cached
 * arguments from PropertyNames. The derived ChlTitle and MainAllowDrop have no fields, so the
 * setters of their inputs raise their names first. MapAuxChlModel reads MainIsMaped through its
 * MainChl reference to decide AuxAllowDrop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using WpfCommon;
using WpfCommon.Models;

namespace WpfCommon.Models
{
    public class MapChannelModel : INotifyPropertyChanged
    {
        private int _unitId;
        public int UnitID
        {
            get { return _unitId; }
            set
            {
                if (_unitId == value)
                {
                    return;
                }
                _unitId = value;
                // ChlTitle is formatted from UnitID, so it is refreshed along with it.
                OnPropertyChanged(PropertyNames.ChlTitle);
                OnPropertyChanged(PropertyNames.UnitID);
            }
        }

        private int _chlId;
        public int ChlID
        {
            get { return _chlId; }
            set
            {
                if (_chlId == value)
                {
                    return;
                }
                _chlId = value;
                OnPropertyChanged(PropertyNames.ChlTitle);
                OnPropertyChanged(PropertyNames.ChlID);
            }
        }

        /// <summary>
        /// 通道标题
        /// </summary>
        public string ChlTitle
        {
            get
            {
                // Joins unit and channel with a dash, so UnitID 2 and ChlID 5 give "2-5".
                return string.Format("{0}-{1}", UnitID, ChlID);
            }
        }

        private bool _isSelected;
        /// <summary>
        /// 是否被指针选中
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value)
                {
                    return;
                }
                _isSelected = value;
                OnPropertyChanged(PropertyNames.IsSelected);
            }
        }

        /// <summary>
        /// 允许拖拽
        /// </summary>
        public bool MainAllowDrop
        {
            get
            {
                // Dropping is allowed only onto an unmapped channel that permits mapping: AllowMap
                // true with MainIsMaped false gives true, and every other pair gives false.
                return !MainIsMaped && AllowMap;
            }
        }

        private bool _allowMap;
        /// <summary>
        /// 是否允许映射
        /// </summary>
        public bool AllowMap
        {
            get { return _allowMap; }
            set
            {
                if (_allowMap == value)
                {
                    return;
                }
                _allowMap = value;
                // AllowMap is one of the two inputs of MainAllowDrop.
                OnPropertyChanged(PropertyNames.MainAllowDrop);
                OnPropertyChanged(PropertyNames.AllowMap);
            }
        }

        private uint _mainMapRealChlID;
        /// <summary>
        /// 主通道映射的实际通道ID
        /// </summary>
        public uint MainMapRealChlID
        {
            get { return _mainMapRealChlID; }
            set
            {
                if (_mainMapRealChlID == value)
                {
                    return;
                }
                _mainMapRealChlID = value;
                OnPropertyChanged(PropertyNames.MainMapRealChlID);
            }
        }

        private bool _mainIsMaped;
        /// <summary>
        /// 主通道是否已映射
        /// </summary>
        public bool MainIsMaped
        {
            get { return _mainIsMaped; }
            set
            {
                if (_mainIsMaped == value)
                {
                    return;
                }
                _mainIsMaped = value;
                // Flipping the mapped state changes MainAllowDrop here. Auxiliary models that
                // point at this channel get no AuxAllowDrop notice from this setter.
                OnPropertyChanged(PropertyNames.MainAllowDrop);
                OnPropertyChanged(PropertyNames.MainIsMaped);
            }
        }

        private List<MapAuxChlModel> _auxChls;
        /// <summary>
        /// 辅通道通道集合
        /// </summary>
        public List<MapAuxChlModel> AuxChls
        {
            get { return _auxChls; }
            set
            {
                // Lists compare by reference, so changing the contents of the current list and
                // reassigning it raises nothing. The List itself raises no notifications when its
                // items change.
                if (Equals(AuxChls, value))
                {
                    return;
                }
                _auxChls = value;
                OnPropertyChanged(PropertyNames.AuxChls);
            }
        }

        /// <summary>
        /// Kept separate from AuxChls with its own notification; this class does not keep the two
        /// lists in step.
        /// </summary>
        private List<MapAuxChlModel> _auxChlsExt;
        /// <summary>
        /// 辅通道通道集合(扩展)
        /// </summary>
        public List<MapAuxChlModel> AuxChlsExt
        {
            get { return _auxChlsExt; }
            set
            {
                if (Equals(AuxChlsExt, value))
                {
                    return;
                }
                _auxChlsExt = value;
                OnPropertyChanged(PropertyNames.AuxChlsExt);
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copying the delegate first guards against it becoming null between the check and the
        /// call when a handler unsubscribes on another thread.
        /// </summary>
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
