using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using DevComponents.WpfEditors.Primitives;

namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Base input control.
    /// </summary>
    [DesignTimeVisible(false)]
    public class InputBaseControl : System.Windows.Controls.Control
    {
        #region Private State

        /// <summary>
        /// Lock update checkbox.
        /// </summary>
        private LockUpdateCheckBox _LockUpdate = null;

        private EditorGroup _InputGroup;

        #endregion

        #region DependencyProperties

        /// <summary>
        /// Identifies the <see cref="ShowCheckBox"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowCheckBoxProperty =
            DependencyProperty.Register("ShowCheckBox", typeof(bool), typeof(InputBaseControl),
                new UIPropertyMetadata(false, OnShowCheckBoxChanged));

        private static void OnShowCheckBoxChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            // The cast guards against a non-InputBaseControl owner and then forwards to the
            // virtual handler, so derived classes can react.
            InputBaseControl isb = o as InputBaseControl;
            if (isb != null)
                isb.OnShowCheckBoxChanged((bool)e.OldValue, (bool)e.NewValue);
        }

        /// <summary>
        /// Called when ShowCheckBox property changes.
        /// </summary>
        /// <param name="oldValue">Old property value.</param>
        /// <param name="newValue">New property value.</param>
        protected virtual void OnShowCheckBoxChanged(bool oldValue, bool newValue)
        {
            // Reacts both to showing and to hiding. Before a template group exists, nothing
            // happens.
            UpdateLockUpdateCheckBox();
        }

        /// <summary>
        /// Gets or sets whether the CheckBox is shown. See <see cref="LockUpdateChecked"/> to check
        /// or set the CheckBox checked state.
        /// </summary>
        public bool ShowCheckBox
        {
            get { return (bool)GetValue(ShowCheckBoxProperty); }
            set { SetValue(ShowCheckBoxProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="LockUpdateChecked"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LockUpdateCheckedProperty =
            DependencyProperty.Register("LockUpdateChecked", typeof(bool), typeof(InputBaseControl),
                new UIPropertyMetadata(true, OnLockUpdateCheckedChanged));

        private static void OnLockUpdateCheckedChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            InputBaseControl isb = o as InputBaseControl;
            if (isb != null)
                isb.OnLockUpdateCheckedChanged((bool)e.OldValue, (bool)e.NewValue);
        }

        /// <summary>
        /// Called when LockUpdateChecked property has changed.
        /// </summary>
        /// <param name="oldValue">Old property value.</param>
        /// <param name="newValue">New property value.</param>
        protected virtual void OnLockUpdateCheckedChanged(bool oldValue, bool newValue)
        {
            // Before the check box exists, only the property value changes. A box created later
            // takes the property value as its initial state.
            if (_LockUpdate != null)
                _LockUpdate.IsChecked = newValue;
        }

        /// <summary>
        /// Gets or sets whether the LockUpdate check box is checked.
        /// </summary>
        public bool LockUpdateChecked
        {
            set { SetValue(LockUpdateCheckedProperty, value); }
            get { return (bool)GetValue(LockUpdateCheckedProperty); }
        }



        /// <summary>
        /// Identifies the LockUpdateChanged routed event.
        /// </summary>
        public static readonly RoutedEvent LockUpdateChangedEvent = EventManager.RegisterRoutedEvent("LockUpdateChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(InputBaseControl));

        /// <summary>
        /// Occurs when the checked state of the LockUpdate check box changes.
        /// </summary>
        public event RoutedEventHandler LockUpdateChanged { add { AddHandler(LockUpdateChangedEvent, value); } remove { RemoveHandler(LockUpdateChangedEvent, value); } }
        /// <summary>
        /// Raises LockUpdateChanged event.
        /// </summary>
        /// <param name="eventArgs">Event arguments.</param>
        protected virtual void OnLockUpdateChanged(RoutedEventArgs eventArgs)
        {
            this.RaiseEvent(eventArgs);
        }

        /// <summary>
        /// Gets or sets whether the control is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }
        /// <summary>
        /// IsReadOnly dependency property.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(InputBaseControl),
            new FrameworkPropertyMetadata(false, IsReadOnlyChanged));

        private static void IsReadOnlyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
        }


        /// <summary>
        /// Gets or sets whether when field is focused the text is selected automatically.
        /// </summary>
        public bool AutoOverwrite
        {
            get { return (bool)GetValue(AutoOverwriteProperty); }
            set { SetValue(AutoOverwriteProperty, value); }
        }
        /// <summary>
        /// AutoOverwrite dependency property.
        /// </summary>
        public static readonly DependencyProperty AutoOverwriteProperty =
            DependencyProperty.Register("AutoOverwrite", typeof(bool), typeof(InputBaseControl), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the ButtonCustom dependency property.
        /// </summary>
        public static readonly DependencyProperty ButtonCustomProperty =
            DependencyProperty.Register("ButtonCustom", typeof(InputButtonSettings), typeof(InputBaseControl),
                new UIPropertyMetadata(null, OnButtonCustomChanged));

        private static void OnButtonCustomChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            InputBaseControl isb = o as InputBaseControl;
            if (isb != null)
                isb.OnButtonCustomChanged((InputButtonSettings)e.OldValue, (InputButtonSettings)e.NewValue);
        }

        /// <summary>
        /// Called when property has changed and notifies the derived class.
        /// </summary>
        /// <param name="oldValue">Old property value.</param>
        /// <param name="newValue">New property value.</param>
        protected virtual void OnButtonCustomChanged(InputButtonSettings oldValue, InputButtonSettings newValue)
        {
            // The old button is detached and taken out of the group before the new settings get a
            // fresh button, so a replaced button never stays in the group. RecreateButtons then
            // puts back all current buttons in order.
            if (oldValue != null)
            {
                oldValue.Parent = null;
                EditorGroup grp = GetInputGroup();
                if (oldValue.ButtonReference != null && grp != null && grp.Items.Contains(oldValue.ButtonReference))
                    grp.Items.Remove(oldValue.ButtonReference);
            }
            if (newValue != null)
            {
                newValue.Parent = this;
                // Every assignment creates a new button element, even if these settings were used
                // before. Any button the settings held earlier is not reused.
                newValue.ButtonReference = CreateCustomButton();
            }

            RecreateButtons();
        }
        /// <summary>
        /// Represents a custom button side.
        /// </summary>
        public InputButtonSettings ButtonCustom
        {
            get { return (InputButtonSettings)GetValue(ButtonCustomProperty); }
            set { SetValue(ButtonCustomProperty, value); }
        }
        /// <summary>
        /// Identifies the ButtonCustom2 dependency property.
        /// </summary>
        public static readonly DependencyProperty ButtonCustom2Property =
            DependencyProperty.Register("ButtonCustom2", typeof(InputButtonSettings), typeof(InputBaseControl),
                new UIPropertyMetadata(null, OnButtonCustom2Changed));

        private static void OnButtonCustom2Changed(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            InputBaseControl isb = o as InputBaseControl;
            if (isb != null)
                isb.OnButtonCustom2Changed((InputButtonSettings)e.OldValue, (InputButtonSettings)e.NewValue);
        }

        /// <summary>
        /// Called when property has changed and notifies the derived class.
        /// </summary>
        /// <param name="oldValue">Old property value.</param>
        /// <param name="newValue">New property value.</param>
        protected virtual void OnButtonCustom2Changed(InputButtonSettings oldValue, InputButtonSettings newValue)
        {
            // This does the same as the first custom button: detach the old settings, remove its
            // button from the group, then give the new settings a new button before rebuilding.
            if (oldValue != null)
            {
                oldValue.Parent = null;
                EditorGroup grp = GetInputGroup();
                if (oldValue.ButtonReference != null && grp != null && grp.Items.Contains(oldValue.ButtonReference))
                    grp.Items.Remove(oldValue.ButtonReference);
            }
            if (newValue != null)
            {
                newValue.Parent = this;
                newValue.ButtonReference = CreateCustomButton();
            }

            RecreateButtons();
        }
        /// <summary>
        /// Represents a second custom button.
        /// </summary>
        public InputButtonSettings ButtonCustom2
        {
            get { return (InputButtonSettings)GetValue(ButtonCustom2Property); }
            set { SetValue(ButtonCustom2Property, value); }
        }



        /// <summary>
        /// Identifies the ButtonCustomClick routed event.
        /// </summary>
        public static readonly RoutedEvent ButtonCustomClickEvent = EventManager.RegisterRoutedEvent("ButtonCustomClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(InputBaseControl));
        /// <summary>
        /// Occurs when custom button is clicked.
        /// </summary>
        public event RoutedEventHandler ButtonCustomClick { add { AddHandler(ButtonCustomClickEvent, value); } remove { RemoveHandler(ButtonCustomClickEvent, value); } }
        /// <summary>
        /// Raises ButtonCustomClick event.
        /// </summary>
        /// <param name="eventArgs">Event arguments.</param>
        protected virtual void OnButtonCustomClick(RoutedEventArgs eventArgs)
        {
            this.RaiseEvent(eventArgs);
        }

        /// <summary>
        /// Identifies the ButtonCustom2Click routed event.
        /// </summary>
        public static readonly RoutedEvent ButtonCustom2ClickEvent = EventManager.RegisterRoutedEvent("ButtonCustom2Click", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(InputBaseControl));
        /// <summary>
        /// Occurs when 2nd custom button is clicked.
        /// </summary>
        public event RoutedEventHandler ButtonCustom2Click { add { AddHandler(ButtonCustom2ClickEvent, value); } remove { RemoveHandler(ButtonCustom2ClickEvent, value); } }
        /// <summary>
        /// Raises ButtonCustom2Click event.
        /// </summary>
        /// <param name="eventArgs">Event arguments.</param>
        protected virtual void OnButtonCustom2Click(RoutedEventArgs eventArgs)
        {
            this.RaiseEvent(eventArgs);
        }

        #region WatermarkBehavior

        /// <summary>
        /// Identifies the WatermarkText dependency property.
        /// </summary>
        public static readonly DependencyProperty WatermarkTextProperty =
            DependencyProperty.Register("WatermarkText", typeof(string), typeof(InputBaseControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the watermark text displayed when the control is empty.
        /// </summary>
        [DefaultValue(null)]
        [Description("Indicates watermark text displayed on the input control when control is empty.")]
        [Category("Watermark")]
        public string WatermarkText
        {
            get { return (string)GetValue(WatermarkTextProperty); }
            set { SetValue(WatermarkTextProperty, value); }
        }

        /// <summary>
        /// Identifies the WatermarkBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty WatermarkBrushProperty =
            DependencyProperty.Register("WatermarkBrush", typeof(Brush), typeof(InputBaseControl), new UIPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the brush used for the watermark text.
        /// </summary>
        [Browsable(true)]
        [Description("Indicates watermark text brush.")]
        [Category("Watermark")]
        public Brush WatermarkBrush
        {
            get { return (Brush)GetValue(WatermarkBrushProperty); }
            set { SetValue(WatermarkBrushProperty, value); }
        }

        /// <summary>
        /// Identifies the WatermarkEnabled dependency property.
        /// </summary>
        public static readonly DependencyProperty WatermarkEnabledProperty =
            DependencyProperty.Register("WatermarkEnabled", typeof(bool), typeof(InputBaseControl), new UIPropertyMetadata(true));

        /// <summary>
        /// Gets or sets whether the watermark text is displayed.
        /// </summary>
        [DefaultValue(true)]
        [Description("Indicates whether watermark text is displayed if set for the input items.")]
        [Category("Watermark")]
        public bool WatermarkEnabled
        {
            get { return (bool)GetValue(WatermarkEnabledProperty); }
            set { SetValue(WatermarkEnabledProperty, value); }
        }

        /// <summary>
        /// Identifies the WatermarkAlignment dependency property.
        /// </summary>
        public static readonly DependencyProperty WatermarkAlignmentProperty =
            DependencyProperty.Register("WatermarkAlignment", typeof(HorizontalAlignment), typeof(InputBaseControl), new UIPropertyMetadata(HorizontalAlignment.Left));

        /// <summary>
        /// Gets or sets the watermark text alignment.
        /// </summary>
        [DefaultValue(HorizontalAlignment.Left)]
        [Description("Indicates watermark text alignment.")]
        [Category("Watermark")]
        public HorizontalAlignment WatermarkAlignment
        {
            get { return (HorizontalAlignment)GetValue(WatermarkAlignmentProperty); }
            set { SetValue(WatermarkAlignmentProperty, value); }
        }

        /// <summary>
        /// Identifies the WatermarkBehavior dependency property.
        /// </summary>
        public static readonly DependencyProperty WatermarkBehaviorProperty =
            DependencyProperty.Register("WatermarkBehavior", typeof(eWatermarkBehavior), typeof(InputBaseControl), new UIPropertyMetadata(eWatermarkBehavior.HideOnFocus));

        /// <summary>
        /// Gets or sets the watermark hiding behavior.
        /// </summary>
        [Category("Watermark")]
        [Description("Indicates watermark hiding behaviour.")]
        public eWatermarkBehavior WatermarkBehavior
        {
            get { return (eWatermarkBehavior)GetValue(WatermarkBehaviorProperty); }
            set { SetValue(WatermarkBehaviorProperty, value); }
        }
        #endregion

        #endregion

        #region Constructor

        static InputBaseControl()
        {
            // The control itself is not focusable and draws no focus rectangle. Keyboard focus
            // goes to the inner inputs instead.
            FocusableProperty.OverrideMetadata(typeof(InputBaseControl), new FrameworkPropertyMetadata(false));
            FocusVisualStyleProperty.OverrideMetadata(typeof(InputBaseControl), new FrameworkPropertyMetadata(null));

            // Class bindings give every instance Cut, Copy and Paste handling without any
            // per-instance binding.
            CommandManager.RegisterClassCommandBinding(typeof(InputBaseControl),
                new CommandBinding(ApplicationCommands.Cut,
                                    new ExecutedRoutedEventHandler(OnCutCommand),
                                    new CanExecuteRoutedEventHandler(OnCanExecuteCutCommand)));
            CommandManager.RegisterClassCommandBinding(typeof(InputBaseControl),
                new CommandBinding(ApplicationCommands.Copy,
                                    new ExecutedRoutedEventHandler(OnCopyCommand),
                                    new CanExecuteRoutedEventHandler(OnCanExecuteCopyCommand)));
            CommandManager.RegisterClassCommandBinding(typeof(InputBaseControl),
                new CommandBinding(ApplicationCommands.Paste,
                                    new ExecutedRoutedEventHandler(OnPasteCommand),
                                    new CanExecuteRoutedEventHandler(OnCanExecutePasteCommand)));
        }

        #endregion

        #region Commands

        private static void OnCutCommand(object target, ExecutedRoutedEventArgs args)
        {
            ((InputBaseControl)target).OnCutCommand(args);
        }

        /// <summary>
        /// The event handler that implements the functionality for "Cut" editing command in this control.
        /// </summary>
        /// <param name="args">ExecutedRoutedEventArgs that contains the event data.</param>
        protected virtual void OnCutCommand(ExecutedRoutedEventArgs args)
        {
            OnClipboardCut();
            args.Handled = true;
        }

        private static void OnCanExecuteCutCommand(object target, CanExecuteRoutedEventArgs args)
        {
            ((InputBaseControl)target).OnCanExecuteCutCommand(args);
        }

        /// <summary>
        /// This is the event handler for checking if "Cut" editing command is enabled in this control.
        /// </summary>
        /// <param name="args">CanExecuteRoutedEventArgs that contains the event data.</param>
        protected virtual void OnCanExecuteCutCommand(CanExecuteRoutedEventArgs args)
        {
            // Cut changes the value, so it is blocked when the control is read-only. Copy stays
            // available.
            args.CanExecute = !IsReadOnly;
            args.Handled = true;
        }

        /// <summary>
        /// Called when editor is requested to cut the underlaying value into clipboard.
        /// </summary>
        protected virtual void OnClipboardCut()
        {
            // Copy runs before clear, so the clipboard holds the value as it was before clearing.
            OnClipboardCopy();
            OnClear();
        }

        /// <summary>
        /// Clears the value.
        /// </summary>
        protected virtual void OnClear()
        {
        }

        private static void OnCopyCommand(object target, ExecutedRoutedEventArgs args)
        {
            ((InputBaseControl)target).OnCopyCommand(args);
        }

        /// <summary>
        /// The event handler that implements the functionality for "Copy" editing command in this control.
        /// </summary>
        /// <param name="args">ExecutedRoutedEventArgs that contains the event data.</param>
        protected virtual void OnCopyCommand(ExecutedRoutedEventArgs args)
        {
            OnClipboardCopy();
            args.Handled = true;
        }

        private static void OnCanExecuteCopyCommand(object target, CanExecuteRoutedEventArgs args)
        {
            ((InputBaseControl)target).OnCanExecuteCopyCommand(args);
        }

        /// <summary>
        /// This is the event handler for checking if "Copy" editing command is enabled in this control.
        /// </summary>
        /// <param name="args">CanExecuteRoutedEventArgs that contains the event data.</param>
        protected virtual void OnCanExecuteCopyCommand(CanExecuteRoutedEventArgs args)
        {
            args.CanExecute = true;
            args.Handled = true;
        }

        /// <summary>
        /// Called when editor is requested to copy the value into clipboard.
        /// </summary>
        protected virtual void OnClipboardCopy()
        {
            // The base class returns an empty string from GetInputStringValue, so a copy from the
            // base class sets empty text on the clipboard.
            Clipboard.SetText(GetInputStringValue());
        }

        /// <summary>
        /// Returns the string representation of the input value.
        /// </summary>
        /// <returns>Input value.</returns>
        protected virtual string GetInputStringValue()
        {
            return "";
        }

        private static void OnPasteCommand(object target, ExecutedRoutedEventArgs args)
        {
            ((InputBaseControl)target).OnPasteCommand(args);
        }

        /// <summary>
        /// The event handler that implements the functionality for "Paste" editing command in this control.
        /// </summary>
        /// <param name="args">ExecutedRoutedEventArgs that contains the event data.</param>
        protected virtual void OnPasteCommand(ExecutedRoutedEventArgs args)
        {
            OnClipboardPaste();
            args.Handled = true;
        }

        private static void OnCanExecutePasteCommand(object target, CanExecuteRoutedEventArgs args)
        {
            ((InputBaseControl)target).OnCanExecutePasteCommand(args);
        }

        /// <summary>
        /// This is the event handler for checking if "Paste" editing command is enabled in this control.
        /// </summary>
        /// <param name="args">CanExecuteRoutedEventArgs that contains the event data.</param>
        protected virtual void OnCanExecutePasteCommand(CanExecuteRoutedEventArgs args)
        {
            // Paste is also blocked when read-only. The base paste action does nothing.
            args.CanExecute = !IsReadOnly;
            args.Handled = true;
        }

        /// <summary>
        /// Called when editor is requested to paste the value from the clipboard.
        /// </summary>
        protected virtual void OnClipboardPaste()
        {

        }

        #endregion

        #region InputGroup

        protected virtual EditorGroup GetInputGroup()
        {
            return _InputGroup;
        }

        public override void OnApplyTemplate()
        {
            // If the template has no PART_InputGroup, this is null. Every group operation then
            // returns early until a template that has one is applied.
            _InputGroup = this.GetTemplateChild("PART_InputGroup") as EditorGroup;
            // Check box and buttons are re-added on every template apply, because a new template
            // brings a new, empty group.
            OnInputGroupAssigned();
            base.OnApplyTemplate();
        }

        /// <summary>
        /// Called when input group is assigned from the template.
        /// </summary>
        protected virtual void OnInputGroupAssigned()
        {
            // The check box goes in before the buttons are recreated, so the button insert
            // position is worked out with the box already in the group.
            UpdateLockUpdateCheckBox();

            RecreateButtons();
        }

        private void LockUpdateCheckedChange(object sender, RoutedEventArgs e)
        {
            // The property is written only when it differs, which stops a loop through
            // OnLockUpdateCheckedChanged. LockUpdateChanged is still raised on every Checked or
            // Unchecked event.
            if (_LockUpdate.IsChecked != this.LockUpdateChecked)
                this.LockUpdateChecked = _LockUpdate.IsChecked.Value;
            OnLockUpdateChanged(new RoutedEventArgs(LockUpdateChangedEvent));
        }
        protected void UpdateLockUpdateCheckBox()
        {
            EditorGroup grp = GetInputGroup();
            if (grp == null)
                return;
            // Hiding removes the box from the group and detaches both handlers before dropping the
            // reference. A later show then builds a fresh box, and the old one can no longer raise
            // LockUpdateChanged.
            if (!this.ShowCheckBox && _LockUpdate != null)
            {
                grp.Items.Remove(_LockUpdate);
                _LockUpdate.Checked -= LockUpdateCheckedChange;
                _LockUpdate.Unchecked -= LockUpdateCheckedChange;
                _LockUpdate = null;
            }
            if (this.ShowCheckBox)
                {
                if (_LockUpdate == null)
                {
                    _LockUpdate = new DevComponents.WpfEditors.Primitives.LockUpdateCheckBox();

                    // Index 0 keeps the check box ahead of every other item in the group, so
                    // buttons appended later at the end never land before it.
                    grp.Items.Insert(0, _LockUpdate);

                    // A new check box takes its initial state from LockUpdateChecked, so the
                    // configured value is kept and the two stay equal.
                    _LockUpdate.IsChecked = this.LockUpdateChecked;

                    // Handlers are attached only after the initial sync, so creating the box never
                    // raises LockUpdateChanged.
                    _LockUpdate.Checked += LockUpdateCheckedChange;
                    _LockUpdate.Unchecked += LockUpdateCheckedChange;
                }
                else
                {
                    // This covers a template reapply, where a new group no longer holds the
                    // existing box. The box keeps its handlers and checked state and is only
                    // re-inserted at the front.
                    if (!grp.Items.Contains(_LockUpdate))
                        grp.Items.Insert(0, _LockUpdate);
                }
            }

        }
        #endregion

        #region Mouse Events

        /// <summary>
        /// Focuses the first input when the control is clicked and does not yet have keyboard focus.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            // Only a click that nothing has handled yet and that lands while focus is outside the
            // control moves focus. Clicks inside an input that already has focus go through
            // unchanged.
            if (!e.Handled && !IsKeyboardFocusWithin)
            {
                // The hit test uses the control's own render bounds, so mouse-captured clicks
                // outside those bounds are ignored.
                if (new System.Windows.Rect(RenderSize).Contains(e.GetPosition(this)))
                {
                    FocusFirstInput();
                    e.Handled = true;
                }
            }
            base.OnMouseLeftButtonDown(e);
        }

        /// <summary>
        /// Returns false when no template group is present. Otherwise it returns the group's own
        /// result.
        /// </summary>
        protected virtual bool FocusFirstInput()
        {
            EditorGroup grp = GetInputGroup();
            if (grp == null)
                return false;
            return grp.FocusFirstInput();
        }

        public bool FocusInput()
        {
            return FocusFirstInput();
        }

        #endregion

        /// <summary>
        /// Returns insert position for the buttons in the EditorGroup of the control.
        /// </summary>
        /// <returns>Insert position.</returns>
        protected virtual int GetButtonsInsertPosition()
        {
            // With no group, 0 is returned, but RecreateButtons has already returned early in that
            // case.
            EditorGroup grp = GetInputGroup();
            if (grp == null)
                return 0;
            return grp.Items.Count;
        }

        #region Custom Buttons Support

        /// <summary>
        /// Called when input button position changes.
        /// </summary>
        /// <param name="inputButtonSettings">Input button settings for custom button</param>
        internal void InputButtonPositionChanged(InputButtonSettings inputButtonSettings)
        {
            OnInputButtonPositionChanged(inputButtonSettings);
        }
        /// <summary>
        /// Called when input button position changes.
        /// </summary>
        /// <param name="inputButtonSettings">Input button settings for custom button</param>
        protected virtual void OnInputButtonPositionChanged(InputButtonSettings inputButtonSettings)
        {
            RecreateButtons();
        }

        /// <summary>
        /// Called when input button visibility changes.
        /// </summary>
        /// <param name="inputButtonSettings">Input button settings for custom button</param>
        internal void InputButtonVisibleChanged(InputButtonSettings inputButtonSettings)
        {
            OnInputButtonVisibleChanged(inputButtonSettings);
        }
        /// <summary>
        /// Called when input button visibility changes.
        /// </summary>
        /// <param name="inputButtonSettings">Input button settings for custom button</param>
        protected virtual void OnInputButtonVisibleChanged(InputButtonSettings inputButtonSettings)
        {
            RecreateButtons();
        }

        /// <summary>
        /// Removes and re-inserts all custom buttons.
        /// </summary>
        protected virtual void RecreateButtons()
        {
            EditorGroup grp = GetInputGroup();
            if (grp == null)
                return;

            // All current buttons are removed before the sorted list is inserted again. This keeps
            // the step idempotent, so repeated calls from position, visibility or template changes
            // never add duplicates.
            foreach (UIElement button in GetExistingButtons())
            {
                if (grp.Items.Contains(button))
                    grp.Items.Remove(button);
            }
            List<UIElement> buttons = GetSortedButtonList();
            // The insert position is read after the removals, so by default the buttons go at the
            // end of what is left in the group. Derived classes can override
            // GetButtonsInsertPosition to place them elsewhere.
            int position = GetButtonsInsertPosition();
            foreach (UIElement button in buttons)
            {
                // Consecutive inserts from one start index keep the sorted order. With a position
                // of 3 and two buttons, they land at indexes 3 and 4.
                grp.Items.Insert(position, button);
                position++;
            }
        }

        /// <summary>
        /// Only settings with a button element are listed, so they can be removed before the
        /// rebuild.
        /// </summary>
        protected virtual List<UIElement> GetExistingButtons()
        {
            List<UIElement> elements = new List<UIElement>();
            InputButtonSettings ibs = ButtonCustom;
            if (ibs != null && ibs.ButtonReference != null)
                elements.Add(ibs.ButtonReference);
            ibs = ButtonCustom2;
            if (ibs != null && ibs.ButtonReference != null)
                elements.Add(ibs.ButtonReference);
            return elements;
        }

        /// <summary>
        /// Gets the list of button elements sorted by display position.
        /// </summary>
        /// <returns>Ordered list</returns>
        private List<UIElement> GetSortedButtonList()
        {
            List<InputButtonSettings> list = GetInputButtons();
            list.Sort(new InputButtonSettingsDisplayOrderComparer());
            List<UIElement> result = new List<UIElement>(list.Count);
            // Settings whose ButtonReference is null would put a null entry into the list that is
            // inserted into the group.
            foreach (InputButtonSettings ibs in list)
                result.Add(ibs.ButtonReference);
            return result;
        }

        /// <summary>
        /// Order here is only the starting order. Display order comes from sorting by
        /// DisplayPosition.
        /// </summary>
        protected virtual List<InputButtonSettings> GetInputButtons()
        {
            List<InputButtonSettings> list = new List<InputButtonSettings>();
            if (ButtonCustom != null)
                list.Add(ButtonCustom);
            if (ButtonCustom2 != null)
                list.Add(ButtonCustom2);
            return list;
        }

        private class InputButtonSettingsDisplayOrderComparer : IComparer<InputButtonSettings>
        {
            public int Compare(InputButtonSettings x, InputButtonSettings y)
            {
                // Subtraction gives ascending DisplayPosition, so lower values are placed first.
                // List.Sort is not stable, so two buttons with the same position may appear in
                // either order.
                return x.DisplayPosition - y.DisplayPosition;
            }
        }

        private EditorButton CreateCustomButton()
        {
            // Focusable is false so that clicking a side button does not take keyboard focus away
            // from the input fields. Right alignment places the button at the trailing edge.
            return new EditorButton()
            {
                HorizontalAlignment = System.Windows.HorizontalAlignment.Right,
                Focusable = false
            };
        }
        #endregion

        #region Custom Buttons

        /// <summary>
        /// Occurs when custom button is clicked.
        /// </summary>
        /// <param name="ibs">InputButton settings for custom button.</param>
        internal void InputButtonClicked(InputButtonSettings ibs)
        {
            OnCustomInputButtonClicked(ibs);
        }
        /// <summary>
        /// Occurs when custom button is clicked.
        /// </summary>
        /// <param name="ibs">InputButton settings for custom button.</param>
        protected virtual void OnCustomInputButtonClicked(InputButtonSettings ibs)
        {
            // Only the two known settings objects map to events. Any other settings passed in
            // raise nothing.
            if (ibs == ButtonCustom)
                OnButtonCustomClick(new RoutedEventArgs(InputBaseControl.ButtonCustomClickEvent));
            else if (ibs == ButtonCustom2)
                OnButtonCustom2Click(new RoutedEventArgs(InputBaseControl.ButtonCustom2ClickEvent));
        }

        #endregion

        internal FreeTextEntryBox _FreeTextEntryBox;

        /// <summary>
        /// Updates the control when free text mode is changed.
        /// </summary>
        protected virtual void UpdateFreeTextEntry()
        {
            EditorGroup grp = GetInputGroup();
            if (grp == null)
                return;
            TextBox freeText = GetFreeEntryTextBox();
            if (IsFreeTextBoxVisible)
            {
                // The insert runs only when the box is not already in the group, so setting the
                // mode again does not add it twice. The value is refreshed and focus is set either
                // way.
                if (freeText != null && !grp.Items.Contains(freeText))
                {
                    // The free-text box takes the slot of the first EditorInputBase, and every
                    // EditorInputBase is collapsed. If there are none, the box goes to index 0.
                    int insertAt = -1;
                    for (int i = 0; i < grp.Items.Count; i++)
                    {
                        UIElement item = grp.Items[i];
                        if (item is EditorInputBase)
                        {
                            if (insertAt < 0)
                                insertAt = i;
                            item.Visibility = System.Windows.Visibility.Collapsed;
                        }
                    }
                    if (insertAt < 0) insertAt = 0;
                    grp.Items.Insert(insertAt, freeText);
                }

                UpdateFreeTextBoxValue();

                // This dereferences the field directly, so it assumes GetFreeEntryTextBox created
                // or returned the FreeTextEntryBox.
                if (!_FreeTextEntryBox.IsFocused)
                    _FreeTextEntryBox.Focus();

            }
            else
            {
                if (freeText != null)
                {

                    if (grp.Items.Contains(freeText))
                    {
                        // Only inputs that are currently collapsed are made visible again. Inputs
                        // hidden for other reasons stay hidden only if they were not collapsed.
                        foreach (UIElement element in grp.Items)
                        {
                            if (element is EditorInputBase && element.Visibility == System.Windows.Visibility.Collapsed)
                                element.Visibility = System.Windows.Visibility.Visible;
                        }
                        grp.Items.Remove(freeText);
                    }

                    // After the box is destroyed, its handlers are detached and the field is
                    // cleared, so the next time the free-text mode is shown a new box is created.
                    DestroyFreeTextBox();
                }
            }
        }

        protected virtual void UpdateFreeTextBoxValue()
        {
        }

        protected virtual void DestroyFreeTextBox()
        {
            if (_FreeTextEntryBox != null)
            {
                _FreeTextEntryBox.ApplyValue -= FreeTextEntryBoxApplyValue;
                _FreeTextEntryBox.RevertValue -= FreeTextEntryBoxRevertValue;
                _FreeTextEntryBox = null;
            }
        }

        protected virtual TextBox GetFreeEntryTextBox()
        {
            // The box is created lazily, and ApplyValue and RevertValue are wired exactly once per
            // instance. DestroyFreeTextBox detaches both handlers.
            if (_FreeTextEntryBox == null)
            {
                _FreeTextEntryBox = new FreeTextEntryBox();
                _FreeTextEntryBox.ApplyValue += FreeTextEntryBoxApplyValue;
                _FreeTextEntryBox.RevertValue += FreeTextEntryBoxRevertValue;
            }
            return _FreeTextEntryBox;
        }

        private void FreeTextEntryBoxRevertValue(object sender, EventArgs e)
        {
            RevertFreeTextValue();
        }

        /// <summary>
        /// By default, revert just reloads the box from the current value through
        /// UpdateFreeTextBoxValue.
        /// </summary>
        protected virtual void RevertFreeTextValue()
        {
            UpdateFreeTextBoxValue();
        }

        private void FreeTextEntryBoxApplyValue(object sender, EventArgs e)
        {
            ApplyFreeTextValue();
        }

        /// <summary>
        /// Gets called when new value needs to be applied from the free text entry box.
        /// </summary>
        protected virtual void ApplyFreeTextValue()
        {
        }

        private bool _IsFreeTextBoxVisible;

        protected virtual bool IsFreeTextBoxVisible
        {
            get { return _IsFreeTextBoxVisible; }
            set 
            {
                // UpdateFreeTextEntry runs only when the value actually changes, so setting the
                // same value again does nothing.
                if (_IsFreeTextBoxVisible != value)
                {
                    _IsFreeTextBoxVisible = value;
                    UpdateFreeTextEntry();
                }
            }
        }

        /// <summary>
        /// This field is internal so that related types can tell when a value write comes from the
        /// free-text box.
        /// </summary>
        internal bool _IsApplyingTextBoxValue = false;

        protected virtual bool SupportsFreeTextEntry
        {
            // The base editor does not support free-text entry. Derived editors override this to
            // opt in.
            get { return false; }
        }
    }


}
