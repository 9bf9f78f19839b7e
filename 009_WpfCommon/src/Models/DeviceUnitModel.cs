/*
 * Holds one device unit for data binding: its integer ID, a list of string pairs and the list of
 * channel models under it. Each setter raises PropertyChanged only when it is given a different
 * value. Notify reads the property name from a lambda, so the event carries the property's own
 * name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace WpfCommon.Models
{
    public class DeviceUnitModel: INotifyPropertyChanged
    {

        int _UnitID;

        public int UnitID
        {
            get { return _UnitID; }
            set
            {
                if (_UnitID != value)
                {
                    _UnitID = value;
                    Notify(() => UnitID);
                }
            }
        }


        List<Tuple<string, string>> _RangeList;

        public List<Tuple<string, string>> RangeList
        {
            get { return _RangeList; }
            set
            {
                if (!Object.Equals(_RangeList, value))
                {
                    _RangeList = value;
                    Notify(() => RangeList);
                }
            }
        }


        /// <summary>
        /// Starts as an empty list, so Channls is non-null until a caller assigns null.
        /// Object.Equals compares list references, so adding items to the same list raises no
        /// notification.
        /// </summary>
        List<MainChannelModel> channls = new List<MainChannelModel>();

        public List<MainChannelModel> Channls
        {
            get { return channls; }
            set
            {
                if (!Object.Equals(channls, value))
                {
                    channls = value;
                    Notify(() => Channls);
                }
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

        private void Notify<T>(Expression<Func<T>> property)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(((MemberExpression)property.Body).Member.Name));
        }
    }
}
