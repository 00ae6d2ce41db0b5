using System.Windows;
using DevComponents.WpfEditors.Primitives;

namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Settings of a custom button of an input control (ButtonCustom, ButtonCustom2). The control
    /// sets Parent and creates the button; the settings keep the button's content and visibility
    /// and tell the control when the button is clicked or its place or visibility changes.
    /// </summary>
    public class InputButtonSettings
    {
        private EditorButton _ButtonReference;
        private int _DisplayPosition;
        private bool _Visible = true;
        private object _Content;

        /// <summary>
        /// Gets the control the button belongs to.
        /// </summary>
        public InputBaseControl Parent { get; internal set; }

        /// <summary>
        /// Gets the button element that represents these settings in the control.
        /// </summary>
        public EditorButton ButtonReference
        {
            get { return _ButtonReference; }
            internal set
            {
                if (_ButtonReference != null)
                    _ButtonReference.Click -= ButtonClick;
                _ButtonReference = value;
                if (_ButtonReference != null)
                {
                    _ButtonReference.Content = _Content;
                    _ButtonReference.Visibility = _Visible ? Visibility.Visible : Visibility.Collapsed;
                    _ButtonReference.Click += ButtonClick;
                }
            }
        }

        private void ButtonClick(object sender, RoutedEventArgs e)
        {
            if (Parent != null)
                Parent.InputButtonClicked(this);
        }

        /// <summary>
        /// Gets or sets the position of the button among the control's buttons; lower comes first.
        /// </summary>
        public int DisplayPosition
        {
            get { return _DisplayPosition; }
            set
            {
                if (_DisplayPosition == value)
                    return;
                _DisplayPosition = value;
                if (Parent != null)
                    Parent.InputButtonPositionChanged(this);
            }
        }

        /// <summary>
        /// Gets or sets whether the button is shown.
        /// </summary>
        public bool Visible
        {
            get { return _Visible; }
            set
            {
                if (_Visible == value)
                    return;
                _Visible = value;
                if (_ButtonReference != null)
                    _ButtonReference.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                if (Parent != null)
                    Parent.InputButtonVisibleChanged(this);
            }
        }

        /// <summary>
        /// Gets or sets the content shown on the button.
        /// </summary>
        public object Content
        {
            get { return _Content; }
            set
            {
                _Content = value;
                if (_ButtonReference != null)
                    _ButtonReference.Content = value;
            }
        }
    }
}
