using System.Windows;
using System.Windows.Media;
using DevComponents.WpfEditors.Primitives;

namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Control that edits a nullable integer. Its EditorIntegerInput is placed first in the
    /// template's input group and Value follows it both ways.
    /// </summary>
    public class IntegerInput : InputBaseControl
    {
        /// <summary>
        /// A single inner editor per control; OnInputGroupAssigned moves it into whichever group
        /// the template provides.
        /// </summary>
        private readonly EditorIntegerInput _Input = new EditorIntegerInput();
        /// <summary>
        /// True while OnValueChanged writes to the input, so the input's echo is not copied back
        /// into Value.
        /// </summary>
        private bool _UpdatingInput;

        static IntegerInput()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IntegerInput), new FrameworkPropertyMetadata(typeof(IntegerInput)));
        }

        public IntegerInput()
        {
            _Input.AddHandler(EditorInputBase.ValueChangedEvent, new RoutedEventHandler(InputValueChanged));
        }

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(int?), typeof(IntegerInput),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));
        private static void OnValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((IntegerInput)o).OnValueChanged((int?)e.OldValue, (int?)e.NewValue);
        }
        /// <summary>
        /// Pushes the value into the input; a value the input clamps is taken back from it.
        /// </summary>
        protected virtual void OnValueChanged(int? oldValue, int? newValue)
        {
            // The flag is reset in finally so a throwing setter does not leave input changes
            // ignored for good.
            _UpdatingInput = true;
            try
            {
                _Input.Value = newValue;
            }
            finally
            {
                _UpdatingInput = false;
            }
            // Setting Value again re-enters OnValueChanged with the input's value. That call finds
            // them equal and raises ValueChanged once, so the return keeps the refused value from
            // raising it.
            if (_Input.Value != newValue)
            {
                Value = _Input.Value;
                return;
            }
            RaiseEvent(new RoutedEventArgs(ValueChangedEvent));
        }
        /// <summary>
        /// Gets or sets the value; null is the empty state.
        /// </summary>
        public int? Value
        {
            get { return (int?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(IntegerInput));
        /// <summary>
        /// Occurs when Value changes.
        /// </summary>
        public event RoutedEventHandler ValueChanged { add { AddHandler(ValueChangedEvent, value); } remove { RemoveHandler(ValueChangedEvent, value); } }

        private void InputValueChanged(object sender, RoutedEventArgs e)
        {
            // The input's ValueChanged stops here; listeners only see this control's own
            // ValueChanged.
            e.Handled = true;
            if (!_UpdatingInput)
                Value = _Input.Value;
        }

        protected override void OnInputGroupAssigned()
        {
            EditorGroup grp = GetInputGroup();
            // The Contains check keeps a reapplied template from adding the same input twice.
            if (grp != null && !grp.Items.Contains(_Input))
            {
                // An element can have only one parent, so the input must leave its old group
                // first.
                EditorGroup oldGroup = VisualTreeHelper.GetParent(_Input) as EditorGroup;
                if (oldGroup != null)
                    oldGroup.Items.Remove(_Input);
                // Index 0 puts the input ahead of the group's other items.
                grp.Items.Insert(0, _Input);
            }
            base.OnInputGroupAssigned();
        }

        protected override string GetInputStringValue()
        {
            return _Input.Text;
        }

        protected override void OnClear()
        {
            // Null is the empty state.
            Value = null;
        }

        protected override void OnClipboardPaste()
        {
            int value;
            // Non-digits are stripped before parsing. With no text, or text that does not parse,
            // Value is left unchanged.
            if (Clipboard.ContainsText() && _Input.TryParse(_Input.StripNonNumeric(Clipboard.GetText()), out value))
                Value = value;
        }
    }
}
