/*
 * An editor with two list boxes, one for available items and one for selected items, that moves
 * items between them through the Add and Remove commands of an IMultiSelectionListEdit data
 * context. The selection handlers copy each list's current selection into that context, so the
 * commands, which run with a null parameter, act on whatever the user last selected. Dragging from
 * one list and dropping on the other runs the same commands. The dragSource field links a drag
 * start to its drop. The two scroll viewer fields let a drag on a scrollbar be told apart from a
 * drag on the items.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public partial class RMItemsMover : Pritatro.CommonCPS.RadioManagement.Controls.RMCellPresentableFieldEditor
    {
        /// <summary>
        /// Set by every left-button mouse move over either list, and read on drop to ignore drops
        /// onto the list the drag started from.
        /// </summary>
        ListBox dragSource = null;
        /// <summary>
        /// Null whenever the data context is not an IMultiSelectionListEdit; the selection handlers
        /// then do nothing.
        /// </summary>
        Pritatro.CommonCPS.RadioManagement.UIModels.IMultiSelectionListEdit iEdit = null;
        private readonly ScrollViewer scvItems = null;
        private readonly ScrollViewer scvSelectedItems = null;

        /// <summary>
        /// Defaults to true.
        /// </summary>
        public static readonly DependencyProperty IsMultipleSelectionAllowedProperty =
            DependencyProperty.Register("IsMultipleSelectionAllowed", typeof(bool), typeof(RMItemsMover), new PropertyMetadata(true));
        public bool IsMultipleSelectionAllowed
        {
            get { return (bool)GetValue(IsMultipleSelectionAllowedProperty); }
            set { SetValue(IsMultipleSelectionAllowedProperty, value); }
        }

        /// <summary>
        /// Registered with no metadata, so it defaults to false, the default for bool.
        /// </summary>
        public static readonly DependencyProperty IsBatchOperationAllowedProperty =
            DependencyProperty.Register("IsBatchOperationAllowed", typeof(bool), typeof(RMItemsMover), null);
        public bool IsBatchOperationAllowed
        {
            get { return (bool)GetValue(IsBatchOperationAllowedProperty); }
            set { SetValue(IsBatchOperationAllowedProperty, value); }
        }

        public static readonly DependencyProperty AvailableListBoxLabelProperty = DependencyProperty.Register("AvailableListBoxLabel",
            typeof(string), typeof(RMItemsMover), new FrameworkPropertyMetadata(string.Empty, null));
        public string AvailableListBoxLabel
        {
            get
            {
                return (string)GetValue(AvailableListBoxLabelProperty);
            }
            set
            {
                SetValue(AvailableListBoxLabelProperty, value);
            }
        }

        public static readonly DependencyProperty SelectedListBoxLabelProperty = DependencyProperty.Register("SelectedListBoxLabel",
            typeof(string), typeof(RMItemsMover), new FrameworkPropertyMetadata(string.Empty, null));
        public string SelectedListBoxLabel
        {
            get
            {
                return (string)GetValue(SelectedListBoxLabelProperty);
            }
            set
            {
                SetValue(SelectedListBoxLabelProperty, value);
            }
        }

        /// <summary>
        /// Also defaults to false.
        /// </summary>
        public static readonly DependencyProperty PositionMoverVisibilityProperty =
            DependencyProperty.Register("PositionMoverVisibility", typeof(bool), typeof(RMItemsMover), null);
        public bool PositionMoverVisibility
        {
            get
            {
                return (bool)GetValue(PositionMoverVisibilityProperty);
            }
            set
            {
                SetValue(PositionMoverVisibilityProperty, value);
            }
        }


        public RMItemsMover()
        {
            InitializeComponent();
            this.lbItems.Drop += new DragEventHandler(OnListBoxDrop);
            this.lbSelectedItems.Drop += new DragEventHandler(OnListBoxDrop);
            // GetDescendantByType applies each list's template first, so the inner ScrollViewer
            // can be found here during construction, before the control is loaded.
            scvItems = GetDescendantByType(this.lbItems, typeof(ScrollViewer)) as ScrollViewer;
            scvSelectedItems = GetDescendantByType(this.lbSelectedItems, typeof(ScrollViewer)) as ScrollViewer;
        }

        /// <summary>
        /// Replaces the context's list of available-side selected items with the list box's current
        /// selection. The list is cleared and refilled rather than reassigned, so the context keeps
        /// the same list instance.
        /// </summary>
        private void lbItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (iEdit == null)
                return;

            List<Pritatro.CommonCPS.RadioManagement.UIModels.ListFieldItem> lstItems = new List<Pritatro.CommonCPS.RadioManagement.UIModels.ListFieldItem>();
            foreach (var v in lbItems.SelectedItems)
            {
                // An item that is not a ListFieldItem is added as null.
                lstItems.Add(v as Pritatro.CommonCPS.RadioManagement.UIModels.ListFieldItem);
            }

            iEdit.AvailableListBoxSelectedItems.Clear();
            iEdit.AvailableListBoxSelectedItems.AddRange(lstItems);
        }

        private void lbSelectedItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (iEdit == null)
                return;

            List<Pritatro.CommonCPS.RadioManagement.UIModels.ListFieldItem> lstItems = new List<Pritatro.CommonCPS.RadioManagement.UIModels.ListFieldItem>();
            foreach (var v in lbSelectedItems.SelectedItems)
            {
                lstItems.Add(v as Pritatro.CommonCPS.RadioManagement.UIModels.ListFieldItem);
            }
            iEdit.SelectedListBoxSelctedItems.Clear();
            iEdit.SelectedListBoxSelctedItems.AddRange(lstItems);
            // Becomes -1 when nothing is selected in the list.
            iEdit.SelectedIndex = lbSelectedItems.SelectedIndex;
        }

        // The ListBox uses the PreviewMouseMove event, not MouseMove.
        private void ListBox_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Drags start only while the left button is held; a plain hover over the list does
            // nothing.
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            ListBox lb = sender as ListBox;

            dragSource = lb;

            // True only when the button for this list's direction is enabled (Add for the
            // available list, Remove for the selected list) and the list's scroll viewer does not
            // hold mouse capture. That capture check keeps a drag of the scrollbar thumb from
            // starting an item drag.
            bool isShowScrollBar = false;
            if (lb == this.lbItems)
            {
                isShowScrollBar = (btnAdd.IsEnabled && !scvItems.IsMouseCaptureWithin);
            }
            else
            {
                isShowScrollBar = (btnRemove.IsEnabled && !this.scvSelectedItems.IsMouseCaptureWithin);
            }

            if (isShowScrollBar)
            {
                // The payload is the live SelectedItems collection; the drop handler does not read
                // it and depends on the selection already copied into the context.
                DragDrop.DoDragDrop(lb, lb.SelectedItems, DragDropEffects.All);
            }
        }

        private void OnListBoxDrop(object sender, DragEventArgs e)
        {
            // Skips drops where no effect was agreed.
            if (e.Effects == DragDropEffects.None)
            {
                return;
            }

            // Dropping back onto the source list does nothing; otherwise the drop direction picks
            // the command.
            if (dragSource == sender)
            {
                return;
            }

            if (sender == this.lbItems)
            {
                // A drop on the available list moves items out of the selected list, so it runs
                // Remove; a drop on the selected list runs Add.
                iEdit.RemoveCommand.Execute(null);
            }
            else
            {
                iEdit.AddCommand.Execute(null);
            }
        }

        public void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Clears both selection lists in the new context, so a selection left over from
            // earlier use cannot feed the next Add or Remove.
            iEdit = this.DataContext as Pritatro.CommonCPS.RadioManagement.UIModels.IMultiSelectionListEdit;
            if (iEdit != null)
            {
                iEdit.AvailableListBoxSelectedItems.Clear();
                iEdit.SelectedListBoxSelctedItems.Clear();
            }
        }

        /// <summary>
        /// Depth-first search for the first element whose runtime type equals type exactly; a
        /// subclass does not match. Each FrameworkElement has its template applied before its
        /// children are counted, so templated parts are in the tree. Returns null when element is
        /// null or nothing matches.
        /// </summary>
        public static Visual GetDescendantByType(Visual element, Type type)
        {
            if (element == null) return null;
            if (element.GetType() == type) return element;
            Visual foundElement = null;
            if (element is FrameworkElement)
                (element as FrameworkElement).ApplyTemplate();
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                Visual visual = VisualTreeHelper.GetChild(element, i) as Visual;
                foundElement = GetDescendantByType(visual, type);
                if (foundElement != null)
                    break;
            }
            return foundElement;
        }

        public override void SetPreviewMode()
        {
            // Preview cells use a fixed height of 24 before the base preview setup runs.
            this.Height = 24;
            base.SetPreviewMode();
        }

        public override void SetPreviewModeProperties(FrameworkElementFactory cellFieldEditorFactory)
        {
            // Copies this instance's batch setting and both labels onto the factory, so cells
            // built from it show the same values.
            base.SetPreviewModeProperties(cellFieldEditorFactory);
            cellFieldEditorFactory.SetValue(IsBatchOperationAllowedProperty, this.IsBatchOperationAllowed);
            cellFieldEditorFactory.SetValue(AvailableListBoxLabelProperty, this.AvailableListBoxLabel);
            cellFieldEditorFactory.SetValue(SelectedListBoxLabelProperty, this.SelectedListBoxLabel);
        }
    }

}
