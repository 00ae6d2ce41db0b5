using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using System.Collections.ObjectModel;
using System.Linq; 
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMDMR3SystemList.xaml
    /// </summary>
    public partial class RMDMR3SystemList : UserControl
    {
        public static readonly DependencyProperty DMR3SystemsProperty =
          DependencyProperty.Register("DMR3Systems",
                                    typeof(ObservableCollection<PCRManageSystem>),
                                    typeof(RMDMR3SystemList), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty SelectedDMR3SystemProperty =
           DependencyProperty.Register("SelectedDMR3System",
                                     typeof(PCRManageSystem),
                                     typeof(RMDMR3SystemList), new FrameworkPropertyMetadata(null, SelectedDMR3SystemPropertyChangedCallback));

        public static readonly DependencyProperty SelectedDMR3SystemChangedCommadProperty =
         DependencyProperty.Register("SelectedDMR3SystemChangedCommad",
                                   typeof(ICommand),
                                   typeof(RMDMR3SystemList), new FrameworkPropertyMetadata(null));

        public RMDMR3SystemList()
        {
            InitializeComponent();
        }

        public ObservableCollection<PCRManageSystem> DMR3Systems
        {
            set { this.SetValue(DMR3SystemsProperty, value); }
            get { return (ObservableCollection<PCRManageSystem>)GetValue(DMR3SystemsProperty); }
        }

        public PCRManageSystem SelectedDMR3System
        {
            set { this.SetValue(SelectedDMR3SystemProperty, value); }
            get { return (PCRManageSystem)GetValue(SelectedDMR3SystemProperty); }
        }

        /// <summary>
        /// Keeps the grid selection in step when the bound selected system changes from outside.
        /// </summary>
        static void SelectedDMR3SystemPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var dmr3System = (PCRManageSystem)e.NewValue;
            var _this = (RMDMR3SystemList)sender;
            // A null system, or one with no ID, clears every selected record instead of selecting
            // anything.
            if (null == dmr3System || null == dmr3System.ID)
            {
                foreach (var item in _this.dgrDMR3Systems.SelectedItems.Records)
                {
                    item.IsSelected = false;
                }
                return;
            }
            // Matches by reference, so an equal but different object finds no record and leaves
            // the selection unchanged.
            var record = _this.dgrDMR3Systems.Records.FirstOrDefault(item => object.ReferenceEquals((item as DataRecord).DataItem, dmr3System));
            if (null != record)
            {
                record.IsSelected = true;
            }
        }

        public ICommand SelectedDMR3SystemChangedCommad
        {
            set { this.SetValue(SelectedDMR3SystemChangedCommadProperty, value); }
            get { return (ICommand)GetValue(SelectedDMR3SystemChangedCommadProperty); }
        }

        public void PrepareRename(PCRManageSystem dmr3System)
        {
            // Renames the active record, or the first selected one when none is active; with
            // neither, Records[0] throws. The parameter is not used.
            dgrDMR3Systems.ActiveCell = (dgrDMR3Systems.ActiveRecord != null) ? (dgrDMR3Systems.ActiveRecord as DataRecord).Cells[0] : (dgrDMR3Systems.SelectedItems.Records[0] as DataRecord).Cells[0];
            dgrDMR3Systems.ExecuteCommand(DataPresenterCommands.StartEditMode);
        }

        public void EndEditMode()
        {
            dgrDMR3Systems.ExecuteCommand(DataPresenterCommands.EndEditModeAndAcceptChanges);
        }

        private void dgrDMR3Systems_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            dgrDMR3Systems.ExecuteCommand(DataPresenterCommands.EndEditModeAndAcceptChanges);
        }

        private void dgrDMR3Systems_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            UIElement element = this.dgrDMR3Systems.InputHitTest(Mouse.GetPosition(this.dgrDMR3Systems)) as UIElement;

            if (element == null)
            {
                return;
            }
            // A click outside any record row, such as on empty grid space, commits a pending
            // rename.
            DataRecordPresenter recordPresenter = Utility.FindVisualParent<DataRecordPresenter>(element);

            if (
                (recordPresenter == null)
                &&
                (dgrDMR3Systems.ActiveCell != null)
                &&
                (dgrDMR3Systems.ActiveCell.IsInEditMode)
               )
            {
                dgrDMR3Systems.ActiveCell.EndEditMode();
            }
        }

        private void dgrDMR3Systems_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            // Ignores selection changes that leave no selected cell, so the bound property keeps
            // its last value.
            if (this.dgrDMR3Systems.SelectedItems.Cells.Count == 0)
            {
                return;
            }
            this.SelectedDMR3System = (PCRManageSystem)this.dgrDMR3Systems.SelectedItems.Cells[0].Record.DataItem;
        }

        private void dgrDMR3Systems_RecordActivating(object sender, RecordActivatingEventArgs e)
        {
            if (null != this.SelectedDMR3SystemChangedCommad)
            {
                // Activation is cancelled when the command refuses the new item, which keeps the
                // grid on the current row; the command runs only when activation is allowed.
                e.Cancel = !this.SelectedDMR3SystemChangedCommad.CanExecute((e.Record as DataRecord).DataItem);
                if (!e.Cancel)
                {
                    this.SelectedDMR3SystemChangedCommad.Execute((e.Record as DataRecord).DataItem);
                }
            }
        }
        public void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private void dgrDMR3Systems_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Bug#2068164 Perform rename of dmr3 system, and click on  delete from context menu while in rename mode > error thrown.
            // That happens because when clicking on delete, the rename editor box gets visible and becomes the keyboard focus and the edit mode gets terminated and after that, the control tries to get active cell from rename box again. and cant find the active cell. caught exception, and finally un-locked, this way the keyboardfocused is set to the rename box and no more active cell.
            if (e.NewFocus == null)
            {
                return;
            }
            // Bug#2068164 Perform rename of dmr3 system, and click on  delete from context menu while in rename mode > error thrown.
            // This issue also occurs, when the cell gets de-focused by pressing the context menu key. So we have the bug -> OR condition for the context menu item popup.
            // Fixes Global Bug#3818981: Pressing got ContextMenu key on keyboard when system rename, unhandle exception occurrred.
            if (e.NewFocus is System.Windows.Controls.ContextMenu)
            {
                ContextMenu contextMenu = e.NewFocus as ContextMenu;
                TextBox editor = contextMenu.PlacementTarget as TextBox;
                var treeView = Utility.FindVisualParent<RMDataGrid>(editor);
                if (this.dgrDMR3Systems == treeView)
                {
                    return;
                }
            }
            // Any other focus loss commits the rename, so the edit never stays open once the
            // editor is left.
            if ((dgrDMR3Systems.ActiveCell != null) && (dgrDMR3Systems.ActiveCell.IsInEditMode))
            {
                dgrDMR3Systems.ActiveCell.EndEditMode();
            }
        }
    }
}
