using System.Windows;
using System.Windows.Controls;

namespace JalraVel.Views.Login
{
    /// <summary>
    /// UcUserLoginView.xaml 的交互逻辑
    /// </summary>
    public partial class UcUserLoginView : UserControl
    {
        /// <summary>
        /// Bubble routing lets handlers on any ancestor element receive Closed.
        /// </summary>
        public static readonly RoutedEvent ClosedEvent =
            EventManager.RegisterRoutedEvent("Closed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UcUserLoginView));

        public event RoutedEventHandler Closed
        {
            add { AddHandler(ClosedEvent, value); }
            remove { RemoveHandler(ClosedEvent, value); }
        }
        public UcUserLoginView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Bubbles Closed so an ancestor, such as the drop-down host, can react.
        /// </summary>
        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs eventArgs = new RoutedEventArgs(ClosedEvent, this);
            base.RaiseEvent(eventArgs);
        }
    }
}
