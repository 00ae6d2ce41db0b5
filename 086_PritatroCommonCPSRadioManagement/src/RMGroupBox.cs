/*
 * A GroupBox that hides itself when none of the fields listed in its content are visible. It uses
 * the same placeholder-label technique as RMAnchor but does not check for an existing Visibility
 * binding. Initialization appends a near-zero-height Label to the content ItemsControl. That
 * label's Loaded handler walks every item, collects a "Fields[name].IsVisible" binding per field
 * editor and binds Visibility through MultiFieldsIsVisibleConverter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class RMGroupBox : GroupBox
    {
        static RMGroupBox()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RMGroupBox), new FrameworkPropertyMetadata(typeof(RMGroupBox)));
        }
        public RMGroupBox()
        {
            Initialized += new System.EventHandler(RMGroupBox_Initialized);
        }

        private void RMGroupBox_Initialized(object sender, System.EventArgs e)
        {
            // Nothing is appended when Content is not an ItemsControl or has no items, and
            // Visibility then stays unbound.
            if (!(Content is ItemsControl content) || content.Items.Count == 0)
            {
                return;
            }
            FrameworkElement lastControl = new Label() { Height = 0.01 };
            lastControl.Loaded += new RoutedEventHandler(lastControl_Loaded);
            content.Items.Add(lastControl);
        }

        //To fix the issue CPS3 rev2 ticket 35440 & 35437 & 35438 & 35439 & 35441
        private void lastControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Rebuilt on each Loaded, and SetBinding replaces the earlier binding. The child
            // bindings have no Source, so their paths resolve against this GroupBox's DataContext.
            MultiBinding multiBinding = new MultiBinding() { Converter = new MultiFieldsIsVisibleConverter() };
            var contollCollection = ((ItemsControl)this.Content).Items;
            foreach (FrameworkElement control in contollCollection)
            {
                SetFieldsBindings(control, ref multiBinding);
            }
            this.SetBinding(RMGroupBox.VisibilityProperty, multiBinding);
        }

        /// <summary>
        /// A plain RMFieldEditor adds one path from its Name and stops there. Otherwise nested
        /// editors are searched: special-editor subclasses recurse into their own children, and the
        /// rest add a path directly, e.g. Name Frequency gives "Fields[Frequency].IsVisible".
        /// </summary>
        private void SetFieldsBindings(FrameworkElement control, ref MultiBinding multiBinding)
        {
            if(control is RMFieldEditor && !control.GetType().IsSubclassOf(typeof(RMSpecialEditor)) && !control.GetType().IsSubclassOf(typeof(RMSpecialEditorHeader)) && !control.GetType().IsSubclassOf(typeof(RMSpecialEditorFor2Fields)))
            {
                multiBinding.Bindings.Add(new Binding()
                {
                    Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture, "Fields[{0}].IsVisible", control.Name))
                });
                return;
            }           
            var fields = Utility.FindLogicChildren<RMFieldEditor>(control);
            foreach(var field in fields)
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
                        Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture, "Fields[{0}].IsVisible", field.Name))
                    });
                }
            }            
        }
    }
}
