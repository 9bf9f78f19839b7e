/*
 * A selectable, checkable WPF item that turns changes to two boolean dependency properties into
 * bubbling routed events. Setting IsSelected runs a static change callback that calls OnSelected
 * or OnUnselected, and each of those raises its own routed event carrying the old and new values.
 * IsChecked works the same way through OnChecked and OnUnChecked. A mouse press sets IsChecked to
 * true, so clicking an unchecked item raises Checked, but nothing in the control sets it back to
 * false; outside code must do that. Both properties start false.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalraVel.Controls
{
    public class CurveAxisItem : UserControl
    {
        static CurveAxisItem()
        {
            // Makes WPF look up the default style keyed by this type rather than the one inherited
            // from UserControl, so the item's look comes from that style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CurveAxisItem), new FrameworkPropertyMetadata(typeof(CurveAxisItem)));
        }
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected",
            typeof(bool), typeof(CurveAxisItem), new PropertyMetadata(false, OnIsSelectedChangedCallBack));

        public bool IsSelected
        {
            get
            {
                return (bool)GetValue(CurveAxisItem.IsSelectedProperty);
            }
            set
            {
                SetValue(CurveAxisItem.IsSelectedProperty, value);
            }
        }

        /// <summary>
        /// WPF runs this only when the effective value changes, so setting IsSelected to its
        /// current value raises no event. A change to true leads to Selected, and a change to false
        /// leads to Unselected.
        /// </summary>
        public static void OnIsSelectedChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
                ((CurveAxisItem)d).OnSelected(e.OldValue, e.NewValue);
            else
                ((CurveAxisItem)d).OnUnselected(e.OldValue, e.NewValue);
        }

        #region Selected
        /// <summary>
        /// Bubble routing lets a parent container handle Selected from any item inside it with a
        /// single handler.
        /// </summary>
        public static readonly RoutedEvent SelectedEvent = EventManager.RegisterRoutedEvent("Selected",
            RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(CurveAxisItem));
        public event RoutedPropertyChangedEventHandler<object> Selected
        {
            add { AddHandler(SelectedEvent, value); }
            remove { RemoveHandler(SelectedEvent, value); }
        }
        /// <summary>
        /// Virtual so a subclass can add behaviour, but an override that skips the base call stops
        /// the Selected event from being raised. Handlers get e.OldValue and e.NewValue as boxed
        /// bools, for example false and true.
        /// </summary>
        public virtual void OnSelected(object oldValue, object newValue)
        {
            RoutedPropertyChangedEventArgs<object> arg = new RoutedPropertyChangedEventArgs<object>(oldValue, newValue, SelectedEvent);
            RaiseEvent(arg);
        }
        #endregion

        #region Unselected
        public static readonly RoutedEvent UnselectedEvent = EventManager.RegisterRoutedEvent("Unselected",
            RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(CurveAxisItem));
        public event RoutedPropertyChangedEventHandler<object> Unselected
        {
            add { AddHandler(UnselectedEvent, value); }
            remove { RemoveHandler(UnselectedEvent, value); }
        }

        public virtual void OnUnselected(object oldValue, object newValue)
        {
            RoutedPropertyChangedEventArgs<object> arg = new RoutedPropertyChangedEventArgs<object>(oldValue, newValue, UnselectedEvent);
            RaiseEvent(arg);
        }
        #endregion
        #region IsChecked
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsChecked",
            typeof(bool), typeof(CurveAxisItem), new PropertyMetadata(false, OnIsCheckedChangedCallBack));
        public bool IsChecked
        {
            get
            {
                return (bool)GetValue(CurveAxisItem.IsCheckedProperty);
            }
            set
            {
                SetValue(CurveAxisItem.IsCheckedProperty, value);
            }
        }
        /// <summary>
        /// The base call runs first, which keeps normal MouseDown handling. A second press on an
        /// already checked item changes nothing and raises no further Checked event.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            IsChecked = true;
        }
        /// <summary>
        /// Follows the same pattern as IsSelected: only a real change of IsChecked reaches here,
        /// with true raising Checked and false raising Unchecked.
        /// </summary>
        public static void OnIsCheckedChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
                ((CurveAxisItem)d).OnChecked(e.OldValue, e.NewValue);
            else
                ((CurveAxisItem)d).OnUnChecked(e.OldValue, e.NewValue);
        }
        #endregion

        #region Checked
        public static readonly RoutedEvent CheckedEvent = EventManager.RegisterRoutedEvent("Checked",
            RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(CurveAxisItem));
        public event RoutedPropertyChangedEventHandler<object> Checked
        {
            add { AddHandler(CheckedEvent, value); }
            remove { RemoveHandler(CheckedEvent, value); }
        }
        public virtual void OnChecked(object oldValue, object newValue)
        {
            RoutedPropertyChangedEventArgs<object> arg = new RoutedPropertyChangedEventArgs<object>(oldValue, newValue, CheckedEvent);
            RaiseEvent(arg);
        }
        #endregion

        #region Unchecked
        public static readonly RoutedEvent UncheckedEvent = EventManager.RegisterRoutedEvent("Unchecked",
            RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(CurveAxisItem));
        public event RoutedPropertyChangedEventHandler<object> Unchecked
        {
            add { AddHandler(UncheckedEvent, value); }
            remove { RemoveHandler(UncheckedEvent, value); }
        }

        /// <summary>
        /// Reached only when outside code clears IsChecked, because a mouse press only ever sets
        /// it.
        /// </summary>
        public virtual void OnUnChecked(object oldValue, object newValue)
        {
            RoutedPropertyChangedEventArgs<object> arg = new RoutedPropertyChangedEventArgs<object>(oldValue, newValue, UncheckedEvent);
            RaiseEvent(arg);
        }
        #endregion
    }
}
