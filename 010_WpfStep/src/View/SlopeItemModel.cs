/*
 * Holds one bindable row describing a slope segment: a label, a start level, an end level and a
 * slope, each raising PropertyChanged when it changes. None of the numbers is validated or
 * computed from another, so setting BeginValue or EndValue leaves Slope as it is. Each setter
 * returns early when the new value equals the stored one, so unchanged assignments raise no event.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace WpfStep.View
{
    public class SlopeItemModel : INotifyPropertyChanged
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

        private double? myBeginValue;

        public double? BeginValue
        {
            get { return myBeginValue; }
            set
            {
                // Nullable values compare through object.Equals, so clearing an already empty
                // field raises nothing.
                if (Equals(BeginValue, value))
                {
                    return;
                }
                myBeginValue = value;
                NotifyOfPropertyChange(() => BeginValue);
            }
        }

        private double? myEndValue;

        public double? EndValue
        {
            get { return myEndValue; }
            set
            {
                if (Equals(EndValue, value))
                {
                    return;
                }
                myEndValue = value;
                NotifyOfPropertyChange(() => EndValue);
            }
        }

        private double? mySlope;

        public double? Slope
        {
            get { return mySlope; }
            set
            {
                if (Equals(Slope, value))
                {
                    return;
                }
                mySlope = value;
                NotifyOfPropertyChange(() => Slope);
            }
        }



        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyOfPropertyChange(PropertyChangedEventArgs eventArgs)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot leave a null to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        protected void NotifyOfPropertyChange<TProperty>(Expression<Func<TProperty>> property)
        {
            // The name is taken from the lambda's member, so notifications follow a renamed
            // property. A lambda that is not a member access notifies nothing.
            var member = property.Body as MemberExpression;
            if (member == null)
            {
                return;
            }
            NotifyOfPropertyChange(new PropertyChangedEventArgs(member.Member.Name));
        }
    }
}
