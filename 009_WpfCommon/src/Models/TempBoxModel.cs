/*
 * Holds a box's position, size, key and display text for binding. Each setter skips an unchanged
 * value, stores the new one and raises PropertyChanged with its cached argument from
 * PropertyNames. No property depends on another, so each raises only its own name. The class sets
 * no range on coordinates or size, so negative widths or heights pass through unchanged.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace WpfCommon.Models
{
    public class TempBoxModel : INotifyPropertyChanged
    {
        private double _x;
        public double X
        {
            get { return _x; }
            set
            {
                // This is plain double equality. Assigning NaN when the field is already NaN still
                // raises a notification, since NaN never equals itself. Setting 0.0 over -0.0
                // counts as equal and raises nothing.
                if (_x == value)
                {
                    return;
                }
                _x = value;
                OnPropertyChanged(PropertyNames.X);
            }
        }

        private double _y;
        public double Y
        {
            get { return _y; }
            set
            {
                if (_y == value)
                {
                    return;
                }
                _y = value;
                OnPropertyChanged(PropertyNames.Y);
            }
        }

        private double _width;
        public double Width
        {
            get { return _width; }
            set
            {
                if (_width == value)
                {
                    return;
                }
                _width = value;
                OnPropertyChanged(PropertyNames.Width);
            }
        }

        private double _height;
        public double Height
        {
            get { return _height; }
            set
            {
                if (_height == value)
                {
                    return;
                }
                _height = value;
                OnPropertyChanged(PropertyNames.Height);
            }
        }

        private string _key;
        public string Key
        {
            get { return _key; }
            set
            {
                // Static string.Equals is an ordinal comparison that accepts nulls. Null over null
                // is skipped, but null over an empty string raises a notification.
                if (string.Equals(_key, value))
                {
                    return;
                }
                _key = value;
                OnPropertyChanged(PropertyNames.Key);
            }
        }

        private string _name;
        /// <summary>
        /// 闪现框文本
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if (string.Equals(_name, value))
                {
                    return;
                }
                _name = value;
                OnPropertyChanged(PropertyNames.Name);
            }
        }

        /// <summary>
        /// The event's backing delegate field is excluded from serialization.
        /// </summary>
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
