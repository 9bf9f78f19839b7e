/*
 * Holds one auxiliary channel's mapping state for WPF binding and ties it to a main channel
 * through MainChl. Each setter returns early when the value is unchanged, stores the new value,
 * then raises PropertyChanged with a cached argument from PropertyNames. AuxAllowDrop, ChlTypeStr
 * and MapedStr have no fields of their own, so the setters of the values they read also raise
 * their names. AuxAllowDrop reads through MainChl, so MainChl must be assigned before anything
 * binds to it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace WpfCommon.Models
{
    public class MapAuxChlModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Main channel this auxiliary channel belongs to; it is null until set, and AuxAllowDrop
        /// dereferences it.
        /// </summary>
        private MapChannelModel _mainChl;
        public MapChannelModel MainChl
        {
            get { return _mainChl; }
            set
            {
                // object.Equals falls back to reference comparison here because MapChannelModel
                // does not override Equals, so only assigning a different instance raises
                // notifications.
                if (Equals(_mainChl, value))
                {
                    return;
                }
                _mainChl = value;
                // AuxAllowDrop depends on MainChl.MainIsMaped, so swapping the main channel must
                // refresh it as well.
                OnPropertyChanged(PropertyNames.AuxAllowDrop);
                OnPropertyChanged(PropertyNames.MainChl);
            }
        }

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
                OnPropertyChanged(PropertyNames.ChlID);
            }
        }

        private int _row;
        public int Row
        {
            get { return _row; }
            set
            {
                if (_row == value)
                {
                    return;
                }
                _row = value;
                OnPropertyChanged(PropertyNames.Row);
            }
        }

        private int _column;
        public int Column
        {
            get { return _column; }
            set
            {
                if (_column == value)
                {
                    return;
                }
                _column = value;
                OnPropertyChanged(PropertyNames.Column);
            }
        }

        private int _index;
        public int Index
        {
            get { return _index; }
            set
            {
                if (_index == value)
                {
                    return;
                }
                _index = value;
                // MapedStr is built from Index, so its binding has to be told to re-read too.
                OnPropertyChanged(PropertyNames.MapedStr);
                OnPropertyChanged(PropertyNames.Index);
            }
        }

        private uint _realChl;
        public uint RealChl
        {
            get { return _realChl; }
            set
            {
                if (_realChl == value)
                {
                    return;
                }
                _realChl = value;
                OnPropertyChanged(PropertyNames.RealChl);
            }
        }

        private bool _isMaped;
        /// <summary>
        /// 是否已映射
        /// </summary>
        public bool IsMaped
        {
            get { return _isMaped; }
            set
            {
                if (_isMaped == value)
                {
                    return;
                }
                _isMaped = value;
                // IsMaped is the other input of AuxAllowDrop.
                OnPropertyChanged(PropertyNames.AuxAllowDrop);
                OnPropertyChanged(PropertyNames.IsMaped);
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
                OnPropertyChanged(PropertyNames.AllowMap);
            }
        }

        /// <summary>
        /// 允许拖拽
        /// </summary>
        public bool AuxAllowDrop
        {
            get
            {
                // True only when the main channel is mapped and this one is not: MainIsMaped true
                // with IsMaped false gives true, and any other pair gives false. Reading it while
                // MainChl is null throws NullReferenceException. Its notice is raised only when
                // MainChl is reassigned or IsMaped changes here. A change to MainIsMaped on the
                // same main channel object raises nothing on this model.
                return MainChl.MainIsMaped && !IsMaped;
            }
        }


        private Common.ChlType.type _auxMapChlType;
        /// <summary>
        /// 映射通道类型
        /// </summary>
        public Common.ChlType.type AuxMapChlType
        {
            get { return _auxMapChlType; }
            set
            {
                if (_auxMapChlType == value)
                {
                    return;
                }
                _auxMapChlType = value;
                // The type feeds ChlTypeStr and, through it, MapedStr, so both are announced
                // before the type itself.
                OnPropertyChanged(PropertyNames.ChlTypeStr);
                OnPropertyChanged(PropertyNames.MapedStr);
                OnPropertyChanged(PropertyNames.AuxMapChlType);
            }
        }

        public string ChlTypeStr
        {
            get
            {
                return Common.ChlType.Text(AuxMapChlType);
            }
        }

        /// <summary>
        /// 已映射文本
        /// </summary>
        public string MapedStr
        {
            get
            {
                // Concatenates the type text and Index with no separator, so a type text of "A"
                // and Index 12 give "A12".
                return string.Format("{0}{1}", ChlTypeStr, Index);
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // Copying the delegate to a local first means a subscriber removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
    }
}
