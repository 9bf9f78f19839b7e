using Common;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

namespace WpfCommon.Models.Step9
{
    public class VarItem9sModel : INotifyPropertyChanged
    {
        private VarItem _varItem;

        [GeneratedCode("PropertyChanged.Fody", "3.4.0.0")]
        [DebuggerNonUserCode]
        protected void RaisePropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, eventArgs);
            }
        }

        public VarItem9sModel(VarItem varItem)
        {
            this._varItem = varItem;
        }

        public void SetVar(VarItem varItem)
        {
            this._varItem = varItem;
        }

        public VarItem GetVar()
        {
            return this._varItem;
        }

        private bool canEdit = true;
        public bool CanEdit
        {
            get
            {
                return this.canEdit;
            }
            set
            {
                if (this.canEdit != value)
                {
                    this.canEdit = value;
                    this.RaisePropertyChanged(PropertyNames.CanEdit);
                }
            }
        }

        private int index;
        public int Index
        {
            get
            {
                return this.index;
            }
            set
            {
                if (this.index != value)
                {
                    this.index = value;
                    this.RaisePropertyChanged(PropertyNames.Index);
                }
            }
        }

        public string VarName
        {
            get
            {
                if (_varItem == null)
                {
                    return string.Empty;
                }
                return _varItem.Name;
            }
        }


        public string Description
        {
            get
            {
                if (_varItem == null)
                {
                    return string.Empty;
                }
                return this._varItem.Description;
            }
            set
            {
                if (!string.Equals(this.Description, value, StringComparison.Ordinal))
                {
                    if (_varItem != null)
                    {
                        this._varItem.Description = value;
                    }
                    this.RaisePropertyChanged(PropertyNames.Description);
                }
            }
        }

        public Common.VarBuildIn.Type VarBuildInType
        {
            get
            {
                if (_varItem == null)
                {
                    return VarBuildIn.Type.CurrTime;
                }
                return _varItem.VarBuildInType;
            }
        }

        public Common.VarItem.Types T
        {
            get
            {
                if (_varItem == null)
                {
                    return VarItem.Types.Auto;
                }
                return _varItem.T;
            }
        }

        public double Default
        {
            get
            {
                if (_varItem == null)
                {
                    return 0.0;
                }
                return _varItem.Default;
            }
        }

        public Common.ValueType.Type ValueType
        {
            get
            {
                if (_varItem == null)
                {
                    return Common.ValueType.Type.Double;
                }
                return _varItem.ValueType;
            }
        }

        public Common.Unit.UnitIndex Unit
        {
            get
            {
                if (_varItem == null)
                {
                    return Common.Unit.UnitIndex.None;
                }
                return _varItem.Unit;
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
    }

}
