/*
 * Holds one editable row of a pulse table: a row label, a level, and a width in milliseconds. Each
 * property raises PropertyChanged so bound grid cells refresh. The width is stored as a number in
 * Time and exposed twice as text: TimeDisplay accepts typed text and validates it, while TimeStr
 * is read-only. Every setter returns early when the new value equals the stored one, so an
 * unchanged assignment raises no event.
 */
using Common;
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace WpfStep.View
{
    public class PulseItemModel : INotifyPropertyChanged
    {
        private string myIndex;

        public string Index
        {
            get { return myIndex; }
            set
            {
                if (string.Equals(myIndex, value, StringComparison.Ordinal))
                {
                    return;
                }
                myIndex = value;
                NotifyOfPropertyChange(() => Index);
            }
        }


        private double? myValue;

        public double? Value
        {
            get { return myValue; }
            set
            {
                // Equals compares the boxed nullables, so assigning null to an already null value
                // counts as equal and raises nothing.
                if (Equals(Value, value))
                {
                    return;
                }
                myValue = value;

                NotifyOfPropertyChange(() => Value);
            }
        }

        public string TimeDisplay
        {
            get
            {
                // A row without a time shows zero, whereas TimeStr shows empty text.
                if (!Time.HasValue)
                {
                    return "00:00:00.000";
                }

                return SystemUnit.SetTimeDispaly(Time.Value, true, true);
            }
            set
            {
                if (string.Equals(TimeDisplay, value, StringComparison.Ordinal))
                {
                    return;
                }

                if (value != null)
                {
                    long time = SystemUnit.GetTimeFromDispaly(value, Unit.UnitIndex.ms);
                    // The accepted range is 1 to 1,800,000,000 ms, which is 500 hours (1.8e9 /
                    // 3,600,000), the figure in the message. A zero, negative or larger entry
                    // leaves Time unchanged.
                    if (time > 1800000000 || time <= 0)
                    {
                        WpfControl.Utils.MessageBoxEx.ShowError(string.Format(Common.Resource.Resource1.inputOutofRange, "500h"));
                    }
                    else
                    {
                        Time = time;
                    }
                }

                // This is raised even after a rejected or null entry, so the bound control
                // re-reads the getter and shows the last accepted time instead of the bad text.
                NotifyOfPropertyChange(() => TimeDisplay);

            }
        }

        public string TimeStr
        {
            get
            {
                if (!Time.HasValue)
                {
                    return string.Empty;
                }

                return SystemUnit.SetTimeDispaly(Time.Value, true, true);
            }
        }


        private double? myTime;

        public double? Time
        {
            get { return myTime; }
            set
            {
                if (Equals(Time, value))
                {
                    return;
                }
                myTime = value;
                // TimeDisplay and TimeStr are computed from Time, so their change events go out
                // with it.
                NotifyOfPropertyChange(() => TimeDisplay);
                NotifyOfPropertyChange(() => TimeStr);
                NotifyOfPropertyChange(() => Time);
            }
        }



        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyOfPropertyChange(PropertyChangedEventArgs eventArgs)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        protected void NotifyOfPropertyChange<TProperty>(Expression<Func<TProperty>> property)
        {
            // Only a lambda whose body is a plain member access, such as () => Index, yields a
            // name. Any other shape is dropped without an event.
            var member = property.Body as MemberExpression;
            if (member == null)
            {
                return;
            }
            NotifyOfPropertyChange(new PropertyChangedEventArgs(member.Member.Name));
        }
        #endregion
    }
}
