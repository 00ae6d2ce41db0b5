using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMMemberFlagList.xaml
    /// </summary>
    public partial class RMMemberFlagList : RMSealedFieldEditor
    {
        #region Private Fields

        /// <summary> The drag source list box </summary>
        private ListBox dragSource = null;

        /// <summary> The list of members </summary>
        private IMemberFlagList memberFlagList = null;

        /// <summary> The vertical scroll viewer of the Available list </summary>
        private readonly ScrollViewer scvItems;

        /// <summary> The vertical scroll viewer of the Selected list </summary>
        private readonly ScrollViewer scvSelectedItems;

        #endregion Private Fields
      
        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RMMemberFlagList"/> class.
        /// </summary>
        public RMMemberFlagList()
        {
            // The named list boxes and buttons exist only after InitializeComponent, so the drop
            // handlers and scroll viewer lookups must follow it.
            InitializeComponent();
            
            // Both lists share one drop handler; it tells the target apart by comparing the sender
            // with lbItems.
            lbItems.Drop += OnListBoxDrop;
            lbSelectedItems.Drop += OnListBoxDrop;

            // The scroll viewers are looked up once here and kept, so the drag check can tell a
            // scrollbar drag from an item drag.
            scvItems = RMItemsMover.GetDescendantByType(lbItems,typeof(ScrollViewer)) as ScrollViewer;
            scvSelectedItems = RMItemsMover.GetDescendantByType(lbSelectedItems, typeof(ScrollViewer)) as ScrollViewer;

        }

        #endregion Public Constructors

        #region Public Properties and Methods

        public static readonly DependencyProperty IsBatchOperationAllowedProperty =
            DependencyProperty.Register("IsBatchOperationAllowed", typeof(bool), typeof(RMMemberFlagList));

        public bool IsBatchOperationAllowed
        {
            get { return (bool)GetValue(IsBatchOperationAllowedProperty); }
            set { SetValue(IsBatchOperationAllowedProperty, value); }
        }

        public static readonly DependencyProperty AvailableListBoxLabelProperty =
            DependencyProperty.Register("AvailableListBoxLabel", typeof(string), typeof(RMMemberFlagList), new FrameworkPropertyMetadata(string.Empty));

        public string AvailableListBoxLabel
        {
            get { return (string)GetValue(AvailableListBoxLabelProperty); }
            set { SetValue(AvailableListBoxLabelProperty, value); }
        }


        public static readonly DependencyProperty SelectedListBoxLabelProperty =
            DependencyProperty.Register("SelectedListBoxLabel", typeof(string), typeof(RMMemberFlagList), new FrameworkPropertyMetadata(string.Empty));

        public string SelectedListBoxLabel
        {
            get { return (string)GetValue(SelectedListBoxLabelProperty); }
            set { SetValue(SelectedListBoxLabelProperty, value); }
        }
        
       
        #endregion Public Properties and Methods

        #region Event Handlers
    
        /// <summary>
        /// Handles the SelectionChanged event of the Item ListBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void LbItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection can change before a DataContext implementing IMemberFlagList is set; until
            // then there is nowhere to store it.
            if (null == memberFlagList)
            {
                return;
            }

            // Items are copied into a local list first, so the model's list is only cleared once
            // the new selection is ready.
            List<ListFieldItem> items = new List<ListFieldItem>();

            foreach (var item in lbItems.SelectedItems)
            {
                items.Add(item as ListFieldItem);
            }

            // The model's list always mirrors the current selection: clearing before AddRange
            // keeps stale entries from building up.
            memberFlagList.AvailableListBoxSelectedItems.Clear();
            memberFlagList.AvailableListBoxSelectedItems.AddRange(items);
        }

        /// <summary>
        /// Handles the SelectionChanged event of the selected ListBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void LbSelectedItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (null == memberFlagList)
            {
                return;
            }

            List<ListFieldItem> items = new List<ListFieldItem>();

            foreach (var item in lbSelectedItems.SelectedItems)
            {
                items.Add(item as ListFieldItem);
            }

            // Same mirroring for the Selected list, kept in the model's
            // SelectedListBoxSelctedItems as that member is spelled.
            memberFlagList.SelectedListBoxSelctedItems.Clear();
            memberFlagList.SelectedListBoxSelctedItems.AddRange(items);
        }


        /// <summary>
        /// Handles the PreviewMouseMove event of the ListBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        void ListBox_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // A drag only starts while the left button is held; plain hovering must not start
            // DoDragDrop.
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            var listBox = sender as ListBox;
            // The source is recorded before the drag starts so the drop handler can ignore a drop
            // back onto the same list.
            dragSource = listBox;
            bool isEnabled = false;

            if (listBox == lbItems)
            {
                // Dragging from Available is allowed only when Add is enabled, and not while the
                // scroll viewer holds mouse capture, which happens when its scrollbar is being
                // dragged.
                isEnabled = btnAdd.IsEnabled && !scvItems.IsMouseCaptureWithin;
            }
            else
            {
                // Any sender other than lbItems is taken to be the Selected list, so dragging from
                // it follows the Remove button instead.
                isEnabled = btnRemove.IsEnabled && !scvSelectedItems.IsMouseCaptureWithin;
            }

            if (isEnabled)
            {
                // The selected items are the drag data, but the drop does not read them; it runs
                // the model's command on the model's own selection.
                DragDrop.DoDragDrop(listBox, listBox.SelectedItems, DragDropEffects.All);
            }
        }

        /// <summary>
        /// Handles the item delete of drag and drop of two list box.
        /// </summary>
        private void OnListBoxDrop(object sender, DragEventArgs e)
        {
            if (e.Effects == DragDropEffects.None)
            {
                return;
            }

            // A drop onto the list it came from does nothing, so an item is never added or removed
            // twice.
            if (dragSource == sender)
            {
                return;
            }

            // Dropping on Available means removing from Selected, and dropping on Selected means
            // adding, each through the same command the buttons use.
            if (sender == this.lbItems)
            {
                this.memberFlagList.RemoveCommand.Execute(null);
            }
            else
            {
                this.memberFlagList.AddCommand.Execute(null);
            }
        }

        /// <summary>
        /// Users the control_ data context changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        public void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The cast leaves memberFlagList null when the DataContext is not an IMemberFlagList,
            // and every other handler checks for that first.
            memberFlagList = this.DataContext as IMemberFlagList;

            if (null != memberFlagList)
            {
                // Selections kept from an earlier DataContext are cleared so the commands don't
                // act on items from another group.
                memberFlagList.AvailableListBoxSelectedItems.Clear();
                memberFlagList.SelectedListBoxSelctedItems.Clear();
            }
        }

        #endregion
    } // RMMemberFlagList
}
