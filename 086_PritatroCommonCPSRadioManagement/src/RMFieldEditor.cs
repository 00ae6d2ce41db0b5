namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using System;

    /// <summary>
    /// This user control serves as the base class for all the field editors. This includes fields like Tone, Scan, Admit etc
    /// </summary>
    public class RMFieldEditor : UserControl
    {
        #region Field Declarations

        /// <summary>
        /// Defaults to an empty string. This class does not read it.
        /// </summary>
        public static readonly DependencyProperty EditableInProperty =
            DependencyProperty.Register(
            "EditableIn",
            typeof(string),
            typeof(RMFieldEditor),
            new FrameworkPropertyMetadata(string.Empty)
            );

        /// <summary>
        /// With no metadata, this defaults to false until it is set or bound.
        /// </summary>
        public static readonly DependencyProperty IsEditableProperty =
            DependencyProperty.Register(
            "IsEditable",
            typeof(bool),
            typeof(RMFieldEditor)
            );

        /// <summary>
        /// Defaults to false until it is set or bound, so an unbound field reads as not valid.
        /// </summary>
        public static readonly DependencyProperty IsValidProperty =
            DependencyProperty.Register(
            "IsValid",
            typeof(bool),
            typeof(RMFieldEditor)
            );

        /// <summary>
        /// Defaults to true, so the field is visible until a binding says otherwise. The callback
        /// fires only when the value changes, so the default alone never calls it and never runs
        /// the NullField check.
        /// </summary>
        public static readonly DependencyProperty IsVisibleProperty =
            DependencyProperty.Register(
            "IsVisible",
            typeof(bool),
            typeof(RMFieldEditor),
            new FrameworkPropertyMetadata(true, new PropertyChangedCallback(IsVisiblePropertyChangedCallback))
            );

        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register(
            "Label",
            typeof(string),
            typeof(RMFieldEditor),
            new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(LabelPropertyChangedCallback))
            );

        /// <summary>
        /// Defaults to an empty string. This class does not read it.
        /// </summary>
        public static readonly DependencyProperty VisibleInProperty =
            DependencyProperty.Register(
            "VisibleIn",
            typeof(string),
            typeof(RMFieldEditor),
            new FrameworkPropertyMetadata(string.Empty)
            );
        #endregion

        #region Properties

        public RMFieldEditor()
        {
            // Subscribed in the constructor so that every DataContext change, including the first,
            // gets the NullField check.
            this.DealWithDataContextIsNullField();
        }

        public string EditableIn
        {
            get
            {
                return (string)GetValue(EditableInProperty);
            }
            set
            {
                SetValue(EditableInProperty, value);
            }
        }

        public bool IsEditable
        {
            get
            {
                return (bool)GetValue(IsEditableProperty);
            }
            set
            {
                SetValue(IsEditableProperty, value);
            }
        }

        public bool IsValid
        {
            get
            {
                return (bool)GetValue(IsValidProperty);
            }
            set
            {
                SetValue(IsValidProperty, value);
            }
        }

        /// <summary>
        /// Determines whether this control is visible or not
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return (bool)GetValue(IsVisibleProperty);
            }
            set
            {
                SetValue(IsVisibleProperty, value);
            }
        }

        private static void IsVisiblePropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            RMFieldEditor fieldEditor = (RMFieldEditor)sender;
            // Visibility is set first and the NullField check runs after it. Swapping these two
            // lines would let IsVisible override the collapse.
            fieldEditor.Visibility = (bool)e.NewValue == true ? Visibility.Visible : Visibility.Collapsed;
            fieldEditor.AlignVisibilityWidthDataContext();
        }

        /// <summary>
        /// The label to display for this editor, e.g. "Tone"
        /// </summary>
        public string Label
        {
            get
            {
                
                return (string)GetValue(LabelProperty);
            }
            set
            {
                SetValue(LabelProperty, value);
            }
        }
        
        private static void LabelPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            RMFieldEditor fieldEditor = (RMFieldEditor)sender;
            // The editor passes itself, so an override receives the same instance as this.
            fieldEditor.LabelChanged(fieldEditor);
        }

        public string VisibleIn
        {
            get
            {
                return (string)GetValue(VisibleInProperty);
            }
            set
            {
                SetValue(VisibleInProperty, value);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Virtual so that derived editors can move focus to their inner control instead of this
        /// container.
        /// </summary>
        public virtual void SetFocus()
        {
            this.Focus();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Sets the control ID for accessibility purposes
        /// </summary>
        /// <param name="dependencyProperty">Dependency property that is passed by the children</param>
        /// <param name="control">The text box whose name gets set. This text box is contained inside this control</param>
        protected void SetControlID(DependencyProperty dependencyProperty, FrameworkElement control)
        {
            // Only a plain Binding is returned here. A property set by a multi-binding or left
            // unbound leaves the name untouched.
            Binding binding = BindingOperations.GetBinding(this, dependencyProperty);
            if (binding != null)
            {
                // Strips the indexer syntax from the binding path, so "Fields[Tone]" gives the
                // name "Tone". Without a binding on the given property, the control keeps its
                // current name.
                control.Name = binding.Path.Path.Replace("Fields[", string.Empty).Replace("]", string.Empty);
            }
        }

        /// <summary>
        /// Sets the default bindings for the dependency properties
        /// Virtual since children might want to change this for their own reasons
        /// </summary>
        protected virtual void SetDefaultBindings()
        {
            // These paths resolve against the DataContext, so it must expose IsValid, IsVisible
            // and IsApplicable for the bindings to take effect.
            this.SetBinding(RMFieldEditor.IsValidProperty, "IsValid");
            // Binding IsVisible routes visibility through the change callback and its NullField
            // check, instead of setting Visibility directly.
            this.SetBinding(RMFieldEditor.IsVisibleProperty, "IsVisible");
            // Enabled state follows the setting's IsApplicable, which is separate from the
            // IsEditable flag.
            this.SetBinding(RMFieldEditor.IsEnabledProperty, "IsApplicable");
        }

        #endregion

        #region Protected Methods

        public virtual void LabelChanged(RMFieldEditor fieldEditor)
        {
        }

        /// <summary>
        /// Align the grdMain's MaxWidth with editor's ActualWidth
        /// </summary>
        /// <param name="editor"></param>
        /// <param name="grdMain"></param>
        protected void AlignMainGridMaxWithEditor(RMFieldEditor editor, Grid grdMain)
        {
            Binding MaxWidthBinding;
            MaxWidthBinding = new Binding("ActualWidth");
            MaxWidthBinding.Source = editor;
            // OneWay, so the grid's MaxWidth follows the editor's actual width and a change to the
            // grid never feeds back into the editor.
            MaxWidthBinding.Mode = BindingMode.OneWay;
            grdMain.SetBinding(Grid.MaxWidthProperty, MaxWidthBinding);
        }
        #endregion

        /// <summary>
        /// Add DataContextChanged event handler to deal with newly added property IsNullField on UIFieldEditorSettings
        /// IsNullField: if the editor is controlled by another RadioParameter radio's FieldEditorSetings
        /// </summary>
        private void DealWithDataContextIsNullField()
        {
            DataContextChanged += (sender, e) =>
            {
                AlignVisibilityWidthDataContext();
            };
        }

        /// <summary>
        /// Only collapses, never restores. After a NullField context is replaced, visibility comes
        /// back only through a later IsVisible change.
        /// </summary>
        private void AlignVisibilityWidthDataContext()
        {
            NullField nullField = DataContext as NullField;
            if (nullField != null)
            {
                // A field bound to a NullField is always collapsed. This runs after IsVisible has
                // set Visibility, so a true IsVisible cannot show such a field.
                Visibility = Visibility.Collapsed;
            }
        }
    }
}
