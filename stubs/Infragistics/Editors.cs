// Stand-in for Infragistics.Windows.Editors: the value editors (XamTextEditor, XamCheckEditor,
// XamComboEditor, XamMaskedEditor) and their edit-mode events. Plain controls that hold their
// value and raise ValueChanged when it changes.
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.Editors.Events;

namespace Infragistics.Windows.Editors
{
    public class ValueEditor : Control
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(object), typeof(ValueEditor),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public static readonly DependencyProperty ValueTypeProperty =
            DependencyProperty.Register("ValueType", typeof(Type), typeof(ValueEditor), new PropertyMetadata(typeof(object)));

        public static readonly DependencyProperty EditTemplateProperty =
            DependencyProperty.Register("EditTemplate", typeof(ControlTemplate), typeof(ValueEditor), null);

        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(ValueEditor), new PropertyMetadata(false));

        public static readonly RoutedEvent ValueChangedEvent =
            EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble,
                typeof(RoutedPropertyChangedEventHandler<object>), typeof(ValueEditor));

        public object Value
        {
            get => GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public Type ValueType
        {
            get => (Type)GetValue(ValueTypeProperty);
            set => SetValue(ValueTypeProperty, value);
        }

        public ControlTemplate EditTemplate
        {
            get => (ControlTemplate)GetValue(EditTemplateProperty);
            set => SetValue(EditTemplateProperty, value);
        }

        public bool IsReadOnly
        {
            get => (bool)GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(ValueEditor),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Text and Value are separate properties in this stub, so setting one leaves the other
        /// unchanged; the Infragistics editors keep the text in step with the value.
        /// </summary>
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public bool IsInEditMode { get; private set; }

        public event RoutedPropertyChangedEventHandler<object> ValueChanged
        {
            add => AddHandler(ValueChangedEvent, value);
            remove => RemoveHandler(ValueChangedEvent, value);
        }

        public bool StartEditMode()
        {
            if (IsInEditMode)
            {
                return true;
            }

            var starting = new EditModeStartingEventArgs();
            OnEditModeStarting(starting);
            if (starting.Cancel)
            {
                return false;
            }

            IsInEditMode = true;
            OnEditModeStarted(new EditModeStartedEventArgs());
            return true;
        }

        /// <summary>
        /// Both arguments are ignored here. The flag is cleared without raising any end-of-edit
        /// event and without committing or reverting the value, as the Infragistics editor does.
        /// </summary>
        public void EndEditMode(bool acceptChanges, bool force)
        {
            IsInEditMode = false;
        }

        /// <summary>
        /// This hook and the one below are empty in this stub, so no EditModeStarting or
        /// EditModeStarted event is raised; in Infragistics these methods raise those events.
        /// </summary>
        protected virtual void OnEditModeStarting(EditModeStartingEventArgs args)
        {
        }

        protected virtual void OnEditModeStarted(EditModeStartedEventArgs args)
        {
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var editor = (ValueEditor)d;
            editor.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ValueChangedEvent));
        }
    }

    public class TextEditorBase : ValueEditor
    {
    }

    public class XamTextEditor : TextEditorBase
    {
    }

    public class XamCheckEditor : ValueEditor
    {
    }

    public class XamComboEditor : TextEditorBase
    {
        public static readonly RoutedEvent SelectedItemChangedEvent =
            EventManager.RegisterRoutedEvent("SelectedItemChanged", RoutingStrategy.Bubble,
                typeof(RoutedPropertyChangedEventHandler<object>), typeof(XamComboEditor));

        private object _selectedItem;

        public IEnumerable ItemsSource { get; set; }

        public bool IsDropDownOpen { get; set; }

        public int SelectedIndex
        {
            get
            {
                int index = 0;
                foreach (var item in ItemsSource ?? new object[0])
                {
                    if (Equals(item, _selectedItem))
                    {
                        return index;
                    }

                    index++;
                }

                return -1;
            }
        }

        public object SelectedItem
        {
            get => _selectedItem;
            set
            {
                object old = _selectedItem;
                _selectedItem = value;
                if (!Equals(old, value))
                {
                    RaiseEvent(new RoutedPropertyChangedEventArgs<object>(old, value, SelectedItemChangedEvent));
                }
            }
        }

        public event RoutedPropertyChangedEventHandler<object> SelectedItemChanged
        {
            add => AddHandler(SelectedItemChangedEvent, value);
            remove => RemoveHandler(SelectedItemChangedEvent, value);
        }
    }

    public class XamMaskedEditor : TextEditorBase
    {
        public string Mask { get; set; }

        public int MaxLength { get; set; }

        public int SelectionLength { get; set; }
    }
}

namespace Infragistics.Windows.Editors.Events
{
    public class EditModeStartingEventArgs : RoutedEventArgs
    {
        public bool Cancel { get; set; }
    }

    public class EditModeStartedEventArgs : RoutedEventArgs
    {
    }
}
