using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Control that is selected by a click. It shares Selector.IsSelectedProperty and raises
    /// Selector.SelectedEvent and UnselectedEvent, which its container handles.
    /// </summary>
    [DesignTimeVisible(false)]
    public class SelectableControl : Control
    {
        public static readonly DependencyProperty IsSelectedProperty =
            Selector.IsSelectedProperty.AddOwner(typeof(SelectableControl),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsSelectedChanged));

        private static void OnIsSelectedChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            SelectableControl control = (SelectableControl)o;
            control.RaiseEvent(new RoutedEventArgs((bool)e.NewValue ? Selector.SelectedEvent : Selector.UnselectedEvent, control));
        }

        /// <summary>
        /// Gets or sets whether the control is selected.
        /// </summary>
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            IsSelected = true;
            e.Handled = true;
            base.OnMouseLeftButtonDown(e);
        }
    }
}
