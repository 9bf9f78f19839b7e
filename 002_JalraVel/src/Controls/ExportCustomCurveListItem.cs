/*
 * A WPF list item whose IsSelected dependency property is mirrored as two bubbling routed events.
 * Changing IsSelected runs a static callback that calls OnSelected for true and OnUnselected for
 * false. Each of those raises its event with the old and new values, so a parent can react to any
 * item's selection through one handler. Nothing here sets IsSelected; it changes only when a
 * binding, style or other code assigns it.
 */
using System.Windows;
using System.Windows.Controls;

namespace JalraVel.Controls
{
    public class ExportCustomCurveListItem : UserControl
    {
        static ExportCustomCurveListItem()
        {
            // Directs WPF to the default style keyed by this type instead of UserControl's, so the
            // item's template comes from that style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ExportCustomCurveListItem), new FrameworkPropertyMetadata(typeof(ExportCustomCurveListItem)));
        }
        #region IsSelected
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected",
            typeof(bool), typeof(ExportCustomCurveListItem), new PropertyMetadata(false, OnIsSelectedChangedCallBack));

        public bool IsSelected
        {
            get
            {
                return (bool)GetValue(ExportCustomCurveListItem.IsSelectedProperty);
            }
            set
            {
                SetValue(ExportCustomCurveListItem.IsSelectedProperty, value);
            }
        }

        /// <summary>
        /// Called only when the effective value changes, so reassigning the same value raises
        /// nothing. For example, going from false to true calls OnSelected with false and true
        /// boxed as objects.
        /// </summary>
        public static void OnIsSelectedChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
                ((ExportCustomCurveListItem)d).OnSelected(e.OldValue, e.NewValue);
            else
                ((ExportCustomCurveListItem)d).OnUnselected(e.OldValue, e.NewValue);
        }
        #endregion

        #region Selected
        public static readonly RoutedEvent SelectedEvent = EventManager.RegisterRoutedEvent("Selected",
            RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(ExportCustomCurveListItem));
        public event RoutedPropertyChangedEventHandler<object> Selected
        {
            add { AddHandler(SelectedEvent, value); }
            remove { RemoveHandler(SelectedEvent, value); }
        }
        public virtual void OnSelected(object oldValue, object newValue)
        {
            RoutedPropertyChangedEventArgs<object> arg = new RoutedPropertyChangedEventArgs<object>(oldValue, newValue, SelectedEvent);
            RaiseEvent(arg);
        }
        #endregion

        #region Unselected
        public static readonly RoutedEvent UnselectedEvent = EventManager.RegisterRoutedEvent("Unselected",
            RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(ExportCustomCurveListItem));
        public event RoutedPropertyChangedEventHandler<object> Unselected
        {
            add { AddHandler(UnselectedEvent, value); }
            remove { RemoveHandler(UnselectedEvent, value); }
        }

        /// <summary>
        /// Virtual like OnSelected, so an override must call the base method to keep the Unselected
        /// event raised.
        /// </summary>
        public virtual void OnUnselected(object oldValue, object newValue)
        {
            RoutedPropertyChangedEventArgs<object> arg = new RoutedPropertyChangedEventArgs<object>(oldValue, newValue, UnselectedEvent);
            RaiseEvent(arg);
        }
        #endregion
    }
}
