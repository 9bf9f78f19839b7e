/*
 * Holds items like an ObservableCollection but raises its change notifications on the
 * application's dispatcher thread. The change itself still runs on whichever thread calls it. Only
 * the notification is moved to the dispatcher.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;

namespace Infrastructure.Utils
{
    /// <summary>
    /// 可在任意线程修改的集合: 改变通知转到界面线程发出
    /// </summary>
    public class ThreadSafeObservableCollection<T> : ObservableCollection<T>
    {
        public ThreadSafeObservableCollection()
        {
        }

        public ThreadSafeObservableCollection(IEnumerable<T> collection) : base(collection)
        {
        }

        private static Dispatcher UiDispatcher
        {
            // This is read again on each notification, so it is null when no WPF Application
            // exists.
            get { return Application.Current?.Dispatcher; }
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            Dispatcher dispatcher = UiDispatcher;
            // With no Application, or when already on its thread, the event is raised directly.
            // Otherwise Invoke blocks the calling thread until the handlers have run.
            if (dispatcher == null || dispatcher.CheckAccess())
                base.OnCollectionChanged(e);
            else
                dispatcher.Invoke(() => base.OnCollectionChanged(e));
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            Dispatcher dispatcher = UiDispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
                base.OnPropertyChanged(e);
            else
                dispatcher.Invoke(() => base.OnPropertyChanged(e));
        }
    }
}
