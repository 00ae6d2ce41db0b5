using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    #region User Control
    /// <summary>
    /// User control for Field editor which contains 2 RMFieldEditors
    /// </summary>
    public class RMSpecialEditorFor2Fields : RMFieldEditor
    {
        #region Static fields

        /// <summary>
        /// Identifies for Field1Property which is a type of IFieldEdit.
        /// </summary>
        public static readonly DependencyProperty Field1Property =
            DependencyProperty.Register("Field1", typeof(IFieldEdit), typeof(RMSpecialEditorFor2Fields)
                                        , new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="Field1Visibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty Field1VisibilityProperty =
            DependencyProperty.Register("Field1Visibility", typeof(Visibility), typeof(RMSpecialEditorFor2Fields)
                                        , new FrameworkPropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Identifies for Field2Property which is a type of IFieldEdit.
        /// </summary>
        public static readonly DependencyProperty Field2Property =
            DependencyProperty.Register("Field2", typeof(IFieldEdit), typeof(RMSpecialEditorFor2Fields)
                                                    , new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="Field2Visibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty Field2VisibilityProperty =
            DependencyProperty.Register("Field2Visibility", typeof(Visibility), typeof(RMSpecialEditorFor2Fields)
                                        , new FrameworkPropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Identifies for Spinner1 which is a type of IFieldEdit.
        /// </summary>
        public static readonly DependencyProperty Field3Property =
            DependencyProperty.Register("Spinner1", typeof(IFieldEdit), typeof(RMSpecialEditorFor2Fields)
                                        , new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="Spinner1Visibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty Spinner1VisibilityProperty =
            DependencyProperty.Register("Spinner1Visibility", typeof(Visibility), typeof(RMSpecialEditorFor2Fields)
                                        , new FrameworkPropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Identifies for Spinner2 which is a type of IFieldEdit.
        /// </summary>
        public static readonly DependencyProperty Field4Property =
            DependencyProperty.Register("Spinner2", typeof(IFieldEdit), typeof(RMSpecialEditorFor2Fields)
                                        , new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="Spinner2Visibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty Spinner2VisibilityProperty =
            DependencyProperty.Register("Spinner2Visibility", typeof(Visibility), typeof(RMSpecialEditorFor2Fields)
                                        , new FrameworkPropertyMetadata(Visibility.Visible));
        /// <summary>
        /// TB1 identifies Hyperlink name eg. PF Key %LOCK% Action.
        /// </summary>
        public static readonly DependencyProperty TB1Porperty =
           DependencyProperty.Register("TB1", typeof(string), typeof(RMSpecialEditorFor2Fields)
                                           , new FrameworkPropertyMetadata(string.Empty));

        #endregion Static fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RMSpecialEditorFor2Fields"/> class.
        /// </summary>
        public RMSpecialEditorFor2Fields()
        {
            // subscribe the event is raised when the user control is Loaded
            this.Loaded += new RoutedEventHandler(RMSpecialEditorFor2Fields_Loaded);
        }

        #endregion

        #region Properties


        /// <summary>
        /// Gets or sets the IFieldEdit type

        /// </summary>
        public IFieldEdit Field1
        {
            get
            {
                return (IFieldEdit)GetValue(Field1Property);
            }

            set
            {
                SetValue(Field1Property, value);
            }
        }

        /// <summary>
        /// Gets or sets the Visibility

        /// </summary>
        public Visibility Field1Visibility
        {
            get
            {
                return (Visibility)GetValue(Field1VisibilityProperty);
            }

            set
            {
                SetValue(Field1VisibilityProperty, value);
            }
        }


        /// <summary>
        /// Gets or sets the IFieldEdit type, set for 2th RMFieldEditor
        /// </summary>
        public IFieldEdit Field2
        {
            get
            {
                return (IFieldEdit)GetValue(Field2Property);
            }

            set
            {
                SetValue(Field2Property, value);
            }
        }

        /// <summary>
        /// Gets or sets the Visibility

        /// </summary>
        public Visibility Field2Visibility
        {
            get
            {
                return (Visibility)GetValue(Field2VisibilityProperty);
            }

            set
            {
                SetValue(Field2VisibilityProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the IFieldEdit type for Spinner1

        /// </summary>
        public IFieldEdit Spinner1
        {
            get
            {
                return (IFieldEdit)GetValue(Field3Property);
            }

            set
            {
                SetValue(Field3Property, value);
            }
        }

        /// <summary>
        /// Gets or sets the Visibility

        /// </summary>
        public Visibility Spinner1Visibility
        {
            get
            {
                return (Visibility)GetValue(Spinner1VisibilityProperty);
            }

            set
            {
                SetValue(Spinner1VisibilityProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the IFieldEdit type for Spinner2

        /// </summary>
        public IFieldEdit Spinner2
        {
            get
            {
                return (IFieldEdit)GetValue(Field4Property);
            }

            set
            {
                SetValue(Field4Property, value);
            }
        }

        /// <summary>
        /// Gets or sets the Visibility

        /// </summary>
        public Visibility Spinner2Visibility
        {
            get
            {
                return (Visibility)GetValue(Spinner2VisibilityProperty);
            }

            set
            {
                SetValue(Spinner2VisibilityProperty, value);
            }
        }

        /// <summary>
        /// TB1 identifies Hyperlink name eg. PF Key %LOCK% Action.
        /// </summary>
        public string TB1
        {
            get
            {
                return (string)GetValue(TB1Porperty);
            }

            set
            {
                SetValue(TB1Porperty, value);
            }
        }

        #endregion Properties

        /// <summary>
        /// Called when user control is loaded.
        /// </summary>
        /// <param name="sender">Object Sender.</param>
        /// <param name="e">Event Args.</param>
        void RMSpecialEditorFor2Fields_Loaded(object sender, RoutedEventArgs e)
        {
            // Set the IsValid prop of this class to combination of the children field edit validity.
            Binding binding1 = System.Windows.Data.BindingOperations.GetBinding(this, Field1Property);
            Binding binding2 = System.Windows.Data.BindingOperations.GetBinding(this, Field2Property);
            Binding binding3 = System.Windows.Data.BindingOperations.GetBinding(this, Field3Property);
            Binding binding4 = System.Windows.Data.BindingOperations.GetBinding(this, Field4Property);

            // Values are added to the converter in pairs, IsVisible and then IsValid, in the order
            // Field1, Field2, Spinner1, Spinner2. Reordering or dropping one value of a pair
            // shifts every later pair.
            MultiBinding mb = new MultiBinding { Converter = new FieldsToIsValidConverter() };

            // Each path appends to the child's source path. For example, a Field1 bound to
            // "Settings.Power" yields "Settings.Power.IsVisible" and "Settings.Power.IsValid".
            mb.Bindings.Add(new Binding
            {
                Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture, "{0}.{1}", binding1.Path.Path, "IsVisible"))
            });

            mb.Bindings.Add(new Binding
            {
                Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture, "{0}.{1}", binding1.Path.Path, "IsValid"))
            });

            // A field left unbound adds no pair, so the converter receives 2, 4, 6 or 8 values.
            if (binding2 != null)
            {
                mb.Bindings.Add(new Binding
                {
                    Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture, "{0}.{1}", binding2.Path.Path, "IsVisible"))
                });

                mb.Bindings.Add(new Binding
                {
                    Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture, "{0}.{1}", binding2.Path.Path, "IsValid"))
                });
            }
            if (binding3 != null)
            {
                mb.Bindings.Add(new Binding
                {
                    Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture, "{0}.{1}", binding3.Path.Path, "IsVisible"))
                });

                mb.Bindings.Add(new Binding
                {
                    Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture, "{0}.{1}", binding3.Path.Path, "IsValid"))
                });
            }
            if (binding4 != null)
            {
                mb.Bindings.Add(new Binding
                {
                    Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture, "{0}.{1}", binding4.Path.Path, "IsVisible"))
                });

                mb.Bindings.Add(new Binding
                {
                    Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture, "{0}.{1}", binding4.Path.Path, "IsValid"))
                });
            }

            // This replaces any earlier IsValid binding on this control. Because it runs on every
            // Loaded, it is rebuilt each time the control is reloaded.
            this.SetBinding(RMSpecialEditorFor2Fields.IsValidProperty, mb);

            RMSpecialEditorFor2Fields obj = sender as RMSpecialEditorFor2Fields;

            // These names must match the child elements in the control's template or XAML.
            // FindName returns null for a missing name, and that null is passed on to
            // SetControlID.
            FrameworkElement field1Element = (FrameworkElement)obj.FindName("FD1");
            FrameworkElement field2Element = (FrameworkElement)obj.FindName("FD2");
            FrameworkElement spinner1Element = (FrameworkElement)obj.FindName("spin1");
            FrameworkElement spinner2Element = (FrameworkElement)obj.FindName("spin2");
            
            SetControlID(RMSpecialEditorFor2Fields.Field1Property, field1Element);
            SetControlID(RMSpecialEditorFor2Fields.Field2Property, field2Element);
            // Field3Property is registered under the name "Spinner1", and Field4Property under
            // "Spinner2", so both map to the spinner elements.
            SetControlID(RMSpecialEditorFor2Fields.Field3Property, spinner1Element);
            SetControlID(RMSpecialEditorFor2Fields.Field4Property, spinner2Element);
        }
    }

    #endregion User Control
}
