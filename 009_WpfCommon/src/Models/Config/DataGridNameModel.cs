using Common;
using Infrastructure.Core;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

namespace WpfCommon.Models.Config
{
    public class DataGridNameModel : INotifyPropertyChanged
    {
        private bool isChecked = false;
        private SystemSet.CustomFileNameType nameItem;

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

        public bool IsChecked
        {
            get
            {
                return this.isChecked;
            }
            set
            {
                if (this.isChecked != value)
                {
                    this.isChecked = value;
                    this.RaisePropertyChanged(PropertyNames.IsChecked);
                }
            }
        }

        public SystemSet.CustomFileNameType NameItem
        {
            get
            {
                return this.nameItem;
            }
            set
            {
                if (this.nameItem != value)
                {
                    this.nameItem = value;
                    this.RaisePropertyChanged(PropertyNames.NameItem);
                }
            }
        }

        public override string ToString()
        {
            return SystemSet.Text(this.NameItem);
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
    }

}
