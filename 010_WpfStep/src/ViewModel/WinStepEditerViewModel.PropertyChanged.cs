/*
 * Implements PropertyChanged by hand over the delegate field bks, adding and removing handlers
 * with compare-and-swap retry loops instead of a lock, and raises the event from one read of bks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using Common;
using WpfCommon;

namespace WpfStep.ViewModel
{
    public partial class WinStepEditerViewModel : IStepDownloadStepGuidFile, IDisposable, ISubStep, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler current = bks;
                PropertyChangedEventHandler previous;
                // The combined delegate is swapped in only if bks still equals the snapshot;
                // otherwise CompareExchange returns the newer value and the loop retries from it,
                // so concurrent subscriptions are not lost.
                do
                {
                    previous = current;
                    PropertyChangedEventHandler combined = (PropertyChangedEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref bks, combined, previous);
                } while (current != previous);
            }
            remove
            {
                PropertyChangedEventHandler current = bks;
                PropertyChangedEventHandler previous;
                // This is the same retry loop using Delegate.Remove; removing the last handler
                // leaves bks null.
                do
                {
                    previous = current;
                    PropertyChangedEventHandler reduced = (PropertyChangedEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref bks, reduced, previous);
                } while (current != previous);
            }
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // Reading bks once gives a fixed invocation list even while handlers change during the
            // raise.
            PropertyChangedEventHandler handler = bks;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
    }
}
