/*
 * Shows a button that opens a popup list of strings and reports the picked string through a
 * bindable command. Binding Choices fills the list's items source through a property-changed
 * callback, clicking the button opens the popup, and a selection change runs Command with the
 * selected item's text. The constructor wires the button click and the list selection, so the
 * named parts must exist once InitializeComponent has run.
 */
namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Collections.Generic;
    using System.Windows.Input;
    using System.Collections;

    /// <summary>
    /// Interaction logic for ArrowSelector.xaml
    /// </summary>
    public partial class ArrowSelector : UserControl
    {
        public ArrowSelector()
        {
            InitializeComponent();
            tb.Click += new RoutedEventHandler(Click);
            list.SelectionChanged += new SelectionChangedEventHandler(Select);
        }

        /// <summary>
        /// Choices is registered with SetChoices as its change callback, so each new non-null value
        /// is pushed straight into the list.
        /// </summary>
        public static readonly DependencyProperty ChoicesProperty = DependencyProperty.Register("Choices"
            , typeof(IEnumerable<string>)
            , typeof(ArrowSelector)
            , new FrameworkPropertyMetadata(default(IEnumerable<string>)
            , new PropertyChangedCallback(SetChoices)));

        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command"
            , typeof(ICommand)
            , typeof(ArrowSelector)
            , new FrameworkPropertyMetadata(null));

        public IEnumerable<string> Choices
        {
            get { return (IEnumerable<string>)GetValue(ChoicesProperty); }
            set { SetValue(ChoicesProperty, value); }
        }

        private static void SetChoices(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // A null value is ignored, so clearing Choices leaves the previous items in the list.
            if (e.NewValue == null)
            {
                return;
            }

            ArrowSelector showroom = (ArrowSelector)sender;
            showroom.list.ItemsSource = (IEnumerable<string>)(e.NewValue);
        }

        private void Click(object sender, RoutedEventArgs e)
        {
            popup.IsOpen = true;
        }

        private void PopupLostFocus(object sender, RoutedEventArgs e)
        {
            popup.IsOpen = false;
        }

        private bool IsInRange(double point, double start, double end)
        {
            if (point >= start && point <= end)
            {
                return true;
            }

            return false;
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        private static void SetCommand(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Runs only when a command is bound and the list has a selection, so a change that clears
        /// the selection sends nothing. The item is passed as its string; for example, picking
        /// "CH2" executes Command with "CH2".
        /// </summary>
        private void Select(object sender, SelectionChangedEventArgs e)
        {
            if (Command != null && (sender as ListBox).SelectedItem != null)
            {
                Command.Execute((sender as ListBox).SelectedItem.ToString());
            }
        }
    }
}
