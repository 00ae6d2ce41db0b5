/*
 * A content control with two header strings that hides itself according to the field editors
 * beneath it. On Loaded it finds RMFieldEditor descendants through Utility.FindLogicChildren and
 * copies the path of each one's DataContext binding with ".IsVisible" appended. It then binds
 * Visibility to a MultiBinding of those paths through MultiFieldsIsVisibleConverter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class RMFieldEditorHeader : ContentControl
    {
        public static readonly DependencyProperty Header1Property = DependencyProperty.Register("Header1",
            typeof(string), typeof(RMFieldEditorHeader),
            new FrameworkPropertyMetadata(string.Empty, null));

        public static readonly DependencyProperty Header2Property = DependencyProperty.Register("Header2",
            typeof(string), typeof(RMFieldEditorHeader),
            new FrameworkPropertyMetadata(string.Empty, null));

        static RMFieldEditorHeader()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RMFieldEditorHeader), new FrameworkPropertyMetadata(typeof(RMFieldEditorHeader)));
        }

        public RMFieldEditorHeader()
        {
            Loaded += RMFieldEditorHeader_Loaded;
        }

        //To fix 102772
        private void RMFieldEditorHeader_Loaded(object sender, RoutedEventArgs e)
        {
            IEnumerable<RMFieldEditor> fieldEditors =
                Utility.FindLogicChildren<RMFieldEditor>(this);

            MultiBinding fieldVisibilityBinding = new MultiBinding() { Converter = new MultiFieldsIsVisibleConverter() };
            foreach (RMFieldEditor fe in fieldEditors)
            {
                // GetBinding yields null when an editor's DataContext is unbound or set by
                // something other than a plain Binding, so such editors add nothing. Example: a
                // DataContext bound to "Fields[Power]" gives "Fields[Power].IsVisible".
                Binding binding = BindingOperations.GetBinding(fe, DataContextProperty);
                if (binding != null)
                {
                    // The copied path resolves against this header's DataContext, so it names the
                    // same object only when the editor's binding was relative to that same
                    // context.
                    fieldVisibilityBinding.Bindings.Add(new Binding()
                    {
                        Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture,
                            "{0}.IsVisible", binding.Path.Path))
                    });
                }
            }
            this.SetBinding(VisibilityProperty, fieldVisibilityBinding);
        }

        public string Header1
        {
            get { return (string)GetValue(Header1Property); }
            set { SetValue(Header1Property, value); }
        }
        public string Header2
        {
            get { return (string)GetValue(Header2Property); }
            set { SetValue(Header2Property, value); }
        }
    }
}
