/*
 * Holds the fan status shown for one server and device pair: server name, IP and online flag,
 * device name, ID and online flag, and a state text with a numeric state type. Each setter
 * compares the new value with the stored one, using ordinal comparison for strings. It raises
 * PropertyChanged with the property's name only when the values differ, so bound views refresh
 * only on real changes.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace WpfCommon.Models
{
    public class FanStateModel:INotifyPropertyChanged
    {
        string server;

        public string Server
        {
            get { return server; }
            set
            {
                // Ordinal comparison treats null and empty as different, so setting "" over null
                // still raises a notification.
                if (!string.Equals(server, value, StringComparison.Ordinal))
                {
                    server = value;
                    Notify(() => Server);
                }
            }
        }

        string serverip;

        public string ServerIP
        {
            get { return serverip; }
            set
            {
                if (!string.Equals(serverip, value, StringComparison.Ordinal))
                {
                    serverip = value;
                    Notify(() => ServerIP);
                }
            }
        }


        bool serverIsOnline;

        public bool ServerIsOnline
        {
            get { return serverIsOnline; }
            set
            {
                if (serverIsOnline != value)
                {
                    serverIsOnline = value;
                    Notify(() => ServerIsOnline);
                }
            }
        }


        string dev;

        public string Dev
        {
            get { return dev; }
            set
            {
                if (!string.Equals(dev, value, StringComparison.Ordinal))
                {
                    dev = value;
                    Notify(() => Dev);
                }
            }
        }

        int devid;

        public int DevID
        {
            get { return devid; }
            set
            {
                if (devid != value)
                {
                    devid = value;
                    Notify(() => DevID);
                }
            }
        }

        bool devisonline;

        public bool DevIsOnline
        {
            get { return devisonline; }
            set
            {
                if (devisonline != value)
                {
                    devisonline = value;
                    Notify(() => DevIsOnline);
                }
            }
        }

        /// <summary>
        /// State holds text and StateType holds an integer. They are set separately, and nothing
        /// here keeps them in step.
        /// </summary>
        string state;

        public string State
        {
            get { return state; }
            set
            {
                if (!string.Equals(state, value, StringComparison.Ordinal))
                {
                    state = value;
                    Notify(() => State);
                }
            }
        }

        int statetype;

        public int StateType
        {
            get { return statetype; }
            set
            {
                if (statetype != value)
                {
                    statetype = value;
                    Notify(() => StateType);
                }
            }
        }

        /// <summary>
        /// NonSerialized keeps the event's subscribers out of binary serialization.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // The local copy prevents a null call if the last handler detaches between the check
            // and the invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        /// <summary>
        /// Extracts the name from a lambda such as () =&gt; DevID. Any body other than a member
        /// access makes the cast throw InvalidCastException.
        /// </summary>
        private void Notify<T>(Expression<Func<T>> property)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(((MemberExpression)property.Body).Member.Name));
        }
    }
}
