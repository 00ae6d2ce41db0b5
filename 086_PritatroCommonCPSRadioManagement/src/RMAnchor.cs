/*
 * An Expander that hides itself when none of the fields in its item list are visible, unless its
 * Visibility already has a plain Binding. On initialization it appends a near-zero-height Label to
 * the content ItemsControl. When that label loads, every item is walked for
 * "Fields[name].IsVisible" paths, which feed one MultiBinding through
 * MultiFieldsIsVisibleConverter into Visibility. Caption is mirrored into the automation id.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class RMAnchor : Expander
    {
        /// <summary>
        /// XAML and bindings call SetValue directly and bypass the CLR setter, so this callback is
        /// what copies Caption to the automation id in those cases.
        /// </summary>
        public static readonly DependencyProperty CaptionProperty =
        DependencyProperty.Register("Caption",
        typeof(string), typeof(RMAnchor), new FrameworkPropertyMetadata(null,
            new PropertyChangedCallback(CaptionChangedCallback)));

        static RMAnchor()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RMAnchor), new FrameworkPropertyMetadata(typeof(RMAnchor)));
        }
        public RMAnchor()
        {
            Initialized += RMAnchor_Initialized;
        }
        /// <summary>
        /// GetBinding finds only a plain Binding, so a MultiBinding on Visibility does not stop the
        /// placeholder from being added. Nothing is added unless Content is an ItemsControl with at
        /// least one item.
        /// </summary>
        private void RMAnchor_Initialized(object sender, EventArgs e)
        {
            var visibilityBinding = BindingOperations.GetBinding(this, UIElement.VisibilityProperty);
            if (visibilityBinding != null)
            {
                return;
            }
            if (!(Content is ItemsControl content) || content.Items.Count == 0)
            {
                return;
            }
            // The 0.01 height keeps the placeholder practically invisible; its Loaded event is the
            // only trigger for building the visibility binding.
            FrameworkElement lastControl = new Label() { Height = 0.01 };
            lastControl.Loaded += lastControl_Loaded; ;
            content.Items.Add(lastControl);
        }

        //To fix the issue CPS3 rev2 ticket 35440 & 35437 & 35438 & 35439 & 35441
        private void lastControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Rebuilt on each Loaded, and SetBinding replaces the earlier one. The child bindings
            // have no Source, so their paths resolve against this control's DataContext.
            MultiBinding multiBinding = new MultiBinding() { Converter = new MultiFieldsIsVisibleConverter() };
            var contollCollection = ((ItemsControl)this.Content).Items;
            foreach (FrameworkElement control in contollCollection)
            {
                SetFieldsBindings(control, ref multiBinding);
            }
            this.SetBinding(RMAnchor.VisibilityProperty, multiBinding);
        }

        /// <summary>
        /// A plain RMFieldEditor adds one path from its Name, e.g. an editor named Power gives
        /// "Fields[Power].IsVisible". Any other control, the special editor subclasses included, is
        /// searched for nested editors; nested special editors recurse, and the rest add their own
        /// path.
        /// </summary>
        private void SetFieldsBindings(FrameworkElement control, ref MultiBinding multiBinding)
        {
            if (control is RMFieldEditor && !control.GetType().IsSubclassOf(typeof(RMSpecialEditor)) && !control.GetType().IsSubclassOf(typeof(RMSpecialEditorHeader)) && !control.GetType().IsSubclassOf(typeof(RMSpecialEditorFor2Fields)))
            {
                multiBinding.Bindings.Add(new Binding()
                {
                    Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture, "Fields[{0}].IsVisible", control.Name))
                });
                return;
            }
            var fields = Utility.FindLogicChildren<RMFieldEditor>(control);
            foreach (var field in fields)
            {
                //some special editor control is inherited from RMFieldEditor, so need to sort it out and give it a fix
                if (field.GetType().IsSubclassOf(typeof(RMSpecialEditor)) || field.GetType().IsSubclassOf(typeof(RMSpecialEditorFor2Fields)))
                {
                    SetFieldsBindings(field, ref multiBinding);
                }
                else
                {
                    multiBinding.Bindings.Add(new Binding()
                    {
                        Path = new PropertyPath(string.Format(CultureInfo.CurrentCulture, "Fields[{0}].IsVisible", field.Name))
                    });
                }
            }
        }

        private static void CaptionChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            if (dependencyObject is RMAnchor origin)
            {
                origin.SetValue(AutomationProperties.AutomationIdProperty,
                    dependencyPropertyChangedEventArgs.NewValue);
            }
        }

        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set
            {
                SetValue(CaptionProperty, value);
                SetValue(AutomationProperties.AutomationIdProperty, value);
            }
        }
    }
}
