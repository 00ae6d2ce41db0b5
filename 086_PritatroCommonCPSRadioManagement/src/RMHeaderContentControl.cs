/*
 * A header row for a column of RMSpecialEditorFor2Fields editors. It holds five header strings,
 * four of them with a Visibility property, and its visibility follows the fields the editors
 * display. On Loaded it reads each editor's Field1 to Field4 bindings and builds one MultiBinding
 * per slot from their "path.IsVisible" forms, plus one combining all slots. It then binds the
 * header visibilities, its own Visibility and each editor's field and spinner visibilities to
 * these. Because every editor is bound to the same per-slot result, all rows share one visibility
 * value per slot.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class RMHeaderContentControl : ContentControl
    {
        /// <summary>
        /// Header strings default to an empty string rather than null.
        /// </summary>
        public static readonly DependencyProperty Header1Property =
            DependencyProperty.Register(nameof(Header1),
            typeof(string), typeof(RMHeaderContentControl),
            new FrameworkPropertyMetadata(string.Empty, null));

        /// <summary>
        /// Defaults to Visible, so the header shows until Loaded replaces the value with a binding;
        /// the same holds for the other visibility properties.
        /// </summary>
        public static readonly DependencyProperty Header1VisibilityPorperty = DependencyProperty.Register(nameof(Header1Visibility),
            typeof(Visibility), typeof(RMHeaderContentControl),
            new FrameworkPropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty Header2Property =
            DependencyProperty.Register(nameof(Header2),
            typeof(string), typeof(RMHeaderContentControl),
            new FrameworkPropertyMetadata(string.Empty, null));

        public static readonly DependencyProperty Header2VisibilityPorperty = DependencyProperty.Register(nameof(Header2Visibility),
            typeof(Visibility), typeof(RMHeaderContentControl),
            new FrameworkPropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Header3 has no matching visibility property, so nothing in this class hides it.
        /// </summary>
        public static readonly DependencyProperty Header3Property =
            DependencyProperty.Register(nameof(Header3),
            typeof(string), typeof(RMHeaderContentControl),
            new FrameworkPropertyMetadata(string.Empty, null));

        public static readonly DependencyProperty Header4Property =
            DependencyProperty.Register(nameof(Header4),
            typeof(string), typeof(RMHeaderContentControl),
            new FrameworkPropertyMetadata(string.Empty, null));

        public static readonly DependencyProperty Header4VisibilityPorperty = DependencyProperty.Register(nameof(Header4Visibility),
            typeof(Visibility), typeof(RMHeaderContentControl),
            new FrameworkPropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty Header5Property =
            DependencyProperty.Register(nameof(Header5),
            typeof(string), typeof(RMHeaderContentControl),
            new FrameworkPropertyMetadata(string.Empty, null));

        public static readonly DependencyProperty Header5VisibilityPorperty = DependencyProperty.Register(nameof(Header5Visibility),
            typeof(Visibility), typeof(RMHeaderContentControl),
            new FrameworkPropertyMetadata(Visibility.Visible));

        static RMHeaderContentControl()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RMHeaderContentControl), new FrameworkPropertyMetadata(typeof(RMHeaderContentControl)));
        }

        /// <summary>
        /// The work waits for Loaded because the editors and their bindings have to be in the
        /// logical tree before they can be found and read.
        /// </summary>
        public RMHeaderContentControl()
        {
            Loaded += RMHeaderContentControl_Loaded;
        }

        /// <summary>
        /// Runs again on each Loaded, rebuilding and replacing every binding. The editors are
        /// materialized with ToList because the list is walked twice: once to gather bindings and
        /// once to bind the editors back.
        /// </summary>
        private void RMHeaderContentControl_Loaded(object sender, RoutedEventArgs e)
        {
            List<RMSpecialEditorFor2Fields> fieldEditors =
                Utility.FindLogicChildren<RMSpecialEditorFor2Fields>(this).ToList();

            // Slots 1 to 4 take the IsVisible paths of Field1 to Field4 respectively. The last
            // MultiBinding takes all four slots from every editor and drives this control's own
            // Visibility.
            MultiBinding spinner1VisibilityBinding = new MultiBinding() { Converter = new MultiFieldsIsVisibleConverter() };
            MultiBinding spinner2VisibilityBinding = new MultiBinding() { Converter = new MultiFieldsIsVisibleConverter() };
            MultiBinding spinner3VisibilityBinding = new MultiBinding() { Converter = new MultiFieldsIsVisibleConverter() };
            MultiBinding spinner4VisibilityBinding = new MultiBinding() { Converter = new MultiFieldsIsVisibleConverter() };
            MultiBinding spinnerVisibilityBinding = new MultiBinding() { Converter = new MultiFieldsIsVisibleConverter() };

            // Example: editors A and B with Field1 bound to "Fields[A1]" and "Fields[B1]" put
            // "Fields[A1].IsVisible" and "Fields[B1].IsVisible" into slot 1 and into the combined
            // binding.
            foreach (RMSpecialEditorFor2Fields fe in fieldEditors)
            {
                // GetBinding returns null when a field property is unbound or set without a plain
                // Binding, and that slot then gets nothing from this editor.
                Binding visibilityBinding1 = BindingOperations.GetBinding(fe, RMSpecialEditorFor2Fields.Field1Property);
                if (visibilityBinding1 != null)
                {
                    spinner1VisibilityBinding.Bindings.Add(new Binding()
                    {
                        Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture,
                            "{0}.IsVisible", visibilityBinding1.Path.Path))
                    });
                    spinnerVisibilityBinding.Bindings.Add(new Binding()
                    {
                        Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture,
                            "{0}.IsVisible", visibilityBinding1.Path.Path))
                    });
                }

                // Same pattern for the second field: each path is added twice, once to its own
                // slot and once to the combined binding.
                Binding visibilityBinding2 = BindingOperations.GetBinding(fe, RMSpecialEditorFor2Fields.Field2Property);
                if (visibilityBinding2 != null)
                {
                    spinner2VisibilityBinding.Bindings.Add(new Binding()
                    {
                        Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture,
                            "{0}.IsVisible", visibilityBinding2.Path.Path))
                    });
                    spinnerVisibilityBinding.Bindings.Add(new Binding()
                    {
                        Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture,
                            "{0}.IsVisible", visibilityBinding2.Path.Path))
                    });
                }

                // The third field feeds slot 3, which later drives Header4Visibility and the
                // editors' Spinner1Visibility.
                Binding visibilityBinding3 = BindingOperations.GetBinding(fe, RMSpecialEditorFor2Fields.Field3Property);
                if (visibilityBinding3 != null)
                {
                    spinner3VisibilityBinding.Bindings.Add(new Binding()
                    {
                        Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture,
                            "{0}.IsVisible", visibilityBinding3.Path.Path))
                    });
                    spinnerVisibilityBinding.Bindings.Add(new Binding()
                    {
                        Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture,
                            "{0}.IsVisible", visibilityBinding3.Path.Path))
                    });
                }

                // The fourth field feeds slot 4, which later drives Header5Visibility and
                // Spinner2Visibility.
                Binding visibilityBinding4 = BindingOperations.GetBinding(fe, RMSpecialEditorFor2Fields.Field4Property);
                if (visibilityBinding4 != null)
                {
                    spinner4VisibilityBinding.Bindings.Add(new Binding()
                    {
                        Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture,
                            "{0}.IsVisible", visibilityBinding4.Path.Path))
                    });
                    spinnerVisibilityBinding.Bindings.Add(new Binding()
                    {
                        Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture,
                            "{0}.IsVisible", visibilityBinding4.Path.Path))
                    });
                }
            }
            // Header mapping is slot 1 to Header1, slot 2 to Header2, slot 3 to Header4 and slot 4
            // to Header5. One MultiBinding can be set on several targets, because each SetBinding
            // call creates its own expression; the editors below reuse the same objects.
            this.SetBinding(RMHeaderContentControl.Header1VisibilityPorperty, spinner1VisibilityBinding);
            this.SetBinding(RMHeaderContentControl.Header2VisibilityPorperty, spinner2VisibilityBinding);
            this.SetBinding(RMHeaderContentControl.Header4VisibilityPorperty, spinner3VisibilityBinding);
            this.SetBinding(RMHeaderContentControl.Header5VisibilityPorperty, spinner4VisibilityBinding);
            this.SetBinding(RMHeaderContentControl.VisibilityProperty, spinnerVisibilityBinding);
            // Each editor's Field1, Field2, Spinner1 and Spinner2 visibilities are bound to the
            // column-wide slots. All editors therefore share one result per slot instead of each
            // using only its own fields.
            foreach (RMSpecialEditorFor2Fields fe in fieldEditors)
            {
                fe.SetBinding(RMSpecialEditorFor2Fields.Field1VisibilityProperty, spinner1VisibilityBinding);
                fe.SetBinding(RMSpecialEditorFor2Fields.Field2VisibilityProperty, spinner2VisibilityBinding);
                fe.SetBinding(RMSpecialEditorFor2Fields.Spinner1VisibilityProperty, spinner3VisibilityBinding);
                fe.SetBinding(RMSpecialEditorFor2Fields.Spinner2VisibilityProperty, spinner4VisibilityBinding);
            }
        }

        public string Header1
        {
            get { return (string)GetValue(Header1Property); }
            set { SetValue(Header1Property, value); }
        }
        /// <summary>
        /// Bound on Loaded to slot 1; a value set before then is replaced.
        /// </summary>
        public Visibility Header1Visibility
        {
            get { return (Visibility)GetValue(Header1VisibilityPorperty); }
            set { SetValue(Header1VisibilityPorperty, value); }
        }

        public string Header2
        {
            get { return (string)GetValue(Header2Property); }
            set { SetValue(Header2Property, value); }
        }

        /// <summary>
        /// Bound on Loaded to slot 2, built from the editors' Field2 bindings.
        /// </summary>
        public Visibility Header2Visibility
        {
            get { return (Visibility)GetValue(Header2VisibilityPorperty); }
            set { SetValue(Header2VisibilityPorperty, value); }
        }

        public string Header3
        {
            get { return (string)GetValue(Header3Property); }
            set { SetValue(Header3Property, value); }
        }

        public string Header4
        {
            get { return (string)GetValue(Header4Property); }
            set { SetValue(Header4Property, value); }
        }
        /// <summary>
        /// Bound on Loaded to slot 3, built from the editors' Field3 bindings.
        /// </summary>
        public Visibility Header4Visibility
        {
            get { return (Visibility)GetValue(Header4VisibilityPorperty); }
            set { SetValue(Header4VisibilityPorperty, value); }
        }

        public string Header5
        {
            get { return (string)GetValue(Header5Property); }
            set { SetValue(Header5Property, value); }
        }
        /// <summary>
        /// Bound on Loaded to slot 4, built from the editors' Field4 bindings.
        /// </summary>
        public Visibility Header5Visibility
        {
            get { return (Visibility)GetValue(Header5VisibilityPorperty); }
            set { SetValue(Header5VisibilityPorperty, value); }
        }
    }
}
