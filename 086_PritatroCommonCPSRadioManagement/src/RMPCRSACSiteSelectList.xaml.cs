/*
 * Keeps a grid of site selections and a SelectedSiteSelection dependency property in step in both
 * directions, and supports renaming a site by editing the first cell of its row. When the grid's
 * selection changes, the property is written. When the property is set from outside, its change
 * callback selects or clears grid records. A rename starts with PrepareRename and is checked in
 * EditModeEnding, which hands the trimmed text to RenameCommand. Mouse, focus and context-menu
 * handlers end any open edit once the user moves away from the rows. Record activation is gated by
 * SelectedSiteSelectionChangedCommad.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;

using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMPCRSACSiteSelectList.xaml
    /// </summary>
    public partial class RMPCRSACSiteSelectList : UserControl
    {
        public RMPCRSACSiteSelectList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the sites.
        /// </summary>
        /// <value>
        /// The sites.
        /// </value>
        public ObservableCollection<PCRSACSiteSelection> SiteSelections
        {
            get { return (ObservableCollection<PCRSACSiteSelection>)GetValue(SiteSelectionsProperty); }
            set { SetValue(SiteSelectionsProperty, value); }
        }

        public static readonly DependencyProperty SiteSelectionsProperty =
            DependencyProperty.Register("SiteSelections", typeof(ObservableCollection<PCRSACSiteSelection>), typeof(RMPCRSACSiteSelectList), new FrameworkPropertyMetadata(null));


        /// <summary>
        /// Gets or sets the selected site selection.
        /// </summary>
        /// <value>
        /// The selected site selection.
        /// </value>
        public PCRSACSiteSelection SelectedSiteSelection
        {
            get { return (PCRSACSiteSelection)GetValue(SelectedSiteSelectionProperty); }
            set { SetValue(SelectedSiteSelectionProperty, value); }
        }

        /// <summary>
        /// Default is null. The callback runs on every new value, whether it comes from code, a
        /// binding or the grid's own SelectedItemsChanged handler, and pushes that value into the
        /// grid's selection.
        /// </summary>
        public static readonly DependencyProperty SelectedSiteSelectionProperty =
            DependencyProperty.Register("SelectedSiteSelection", typeof(PCRSACSiteSelection), typeof(RMPCRSACSiteSelectList), new FrameworkPropertyMetadata(null, SelectedSiteSelectionPropertyChangedCallback));

        private static void SelectedSiteSelectionPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            PCRSACSiteSelection siteSelection = (PCRSACSiteSelection)e.NewValue;
            var p = (RMPCRSACSiteSelectList)sender;
            // A null value, or a selection whose ID has no value, counts as no selection, so every
            // selected record is deselected.
            if (siteSelection == null || !siteSelection.ID.HasValue)
            {
                // The selected records are copied first because each deselection changes
                // SelectedItems.Records while the loop runs.
                foreach (Record r in p.dgrSelectedSiteSelection.SelectedItems.Records.ToList())
                    r.IsSelected = false;
            }
            else
            {
                // Matching is by reference, not by ID, so the new value must be the same object as
                // one of the grid's data items. First throws when nothing matches.
                var record = p.dgrSelectedSiteSelection.Records.First(item => (item as DataRecord).DataItem == (object)siteSelection);
                record.IsSelected = true;
            }
        }

        /// <summary>
        /// Gets or sets the rename command.
        /// </summary>
        /// <value>
        /// The rename command.
        /// </value>
        public ICommand RenameCommand
        {
            get { return GetValue(RenameCommandProperty) as ICommand; }
            set { SetValue(RenameCommandProperty, value); }
        }

        /// <summary>
        /// Has no metadata, so it defaults to null. EditModeEnding runs it with the trimmed new
        /// name.
        /// </summary>
        public static readonly DependencyProperty RenameCommandProperty =
            DependencyProperty.Register("RenameCommand", typeof(ICommand), typeof(RMPCRSACSiteSelectList));

        public ICommand SelectedSiteSelectionChangedCommad
        {
            get { return (ICommand)GetValue(SelectedSiteSelectionChangedCommadProperty); }
            set { SetValue(SelectedSiteSelectionChangedCommadProperty, value); }
        }

        /// <summary>
        /// When set, CanExecute decides whether a record may become active, and Execute then runs
        /// with that record's data item. When null, every activation goes through.
        /// </summary>
        public static readonly DependencyProperty SelectedSiteSelectionChangedCommadProperty =
            DependencyProperty.Register("SelectedSiteSelectionChangedCommad", typeof(ICommand), typeof(RMPCRSACSiteSelectList), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Prepares the rename.
        /// </summary>
        public void PrepareRename()
        {
            // Uses the active record if there is one, else the first selected record. One of them
            // must exist. Editing always happens in cell 0.
            dgrSelectedSiteSelection.ActiveCell = dgrSelectedSiteSelection.ActiveRecord != null
                    ? ((DataRecord)dgrSelectedSiteSelection.ActiveRecord).Cells[0]
                    : ((DataRecord)dgrSelectedSiteSelection.SelectedItems.Records[0]).Cells[0];
            dgrSelectedSiteSelection.ExecuteCommand(DataPresenterCommands.StartEditMode);
        }

        public void EndEditMode()
        {
            // Commits any cell edit in progress and accepts its value. This ends what
            // PrepareRename started.
            dgrSelectedSiteSelection.ExecuteCommand(DataPresenterCommands.EndEditModeAndAcceptChanges);
        }

        #region Event handler

        private void dgrSelectedSiteSelection_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // A pending edit is committed, with its changes accepted, before the context menu
            // appears.
            dgrSelectedSiteSelection.ExecuteCommand(DataPresenterCommands.EndEditModeAndAcceptChanges);
        }

        private void dgrSelectedSiteSelection_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Finds the element under the mouse, in grid coordinates, when the button is released.
            // Nothing hit means nothing to do.
            var source = dgrSelectedSiteSelection.InputHitTest(Mouse.GetPosition(dgrSelectedSiteSelection)) as UIElement;
            if (source == null)
                return;

            DataRecordPresenter drp = Utility.FindVisualParent<DataRecordPresenter>(source);
            // The click landed outside any record row while a cell was being edited, so that edit
            // is ended.
            if (drp == null && dgrSelectedSiteSelection.ActiveCell != null && dgrSelectedSiteSelection.ActiveCell.IsInEditMode)
            {
                dgrSelectedSiteSelection.ActiveCell.EndEditMode();
            }
        }

        private void dgrSelectedSiteSelection_EditModeEnding(object sender, EditModeEndingEventArgs e)
        {
            // Verify we have a new value.
            string newValue = ((EditModeEventArgs)e).Editor.Value as string;

            // A null editor value, or one that is not a string, leaves the cell value unchanged.
            if (newValue == null)
            {
                e.AcceptChanges = false;
                return;
            }

            newValue = newValue.Trim();
            // For example, "  North " becomes "North". If the cell already holds "North", or the
            // text was only spaces, the edit is rejected and RenameCommand is not called.
            if (string.IsNullOrEmpty(newValue) || newValue == (string)((EditModeEventArgs)e).Cell.Value)
            {
                e.AcceptChanges = false;
                return;
            }

            try
            {
                // Runs before the grid accepts the edit. If it throws, the exception is swallowed
                // and the edit is rejected, so the cell keeps its old value.
                RenameCommand.Execute(newValue);
            }
            catch
            {
                e.AcceptChanges = false;
            }
        }

        private void dgrSelectedSiteSelection_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            // A selected record is used first.
            if (dgrSelectedSiteSelection.SelectedItems.Records.Count > 0)
            {
                var dataRecord = dgrSelectedSiteSelection.SelectedItems.Records[0] as DataRecord;
                if (dataRecord != null)
                {
                    SelectedSiteSelection = (PCRSACSiteSelection)dataRecord.DataItem;
                    return;
                }
            }

            // Otherwise the record of the first selected cell is used. With no record or cell
            // selected, the property is left as it is, never cleared here.
            if (dgrSelectedSiteSelection.SelectedItems.Cells.Count == 0)
                return;

            SelectedSiteSelection = (PCRSACSiteSelection)dgrSelectedSiteSelection.SelectedItems.Cells[0].Record.DataItem;
        }

        private void dgrSelectedSiteSelection_RecordActivating(object sender, RecordActivatingEventArgs e)
        {
            if (SelectedSiteSelectionChangedCommad != null)
            {
                // A false CanExecute cancels the activation. Otherwise the command runs before the
                // record becomes active.
                e.Cancel = !SelectedSiteSelectionChangedCommad.CanExecute((e.Record as DataRecord).DataItem);
                if (!e.Cancel)
                    SelectedSiteSelectionChangedCommad.Execute((e.Record as DataRecord).DataItem);
            }
        }
        #endregion

        #region Public Method
        public void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

        }
        #endregion

        private void dgrSelectedSiteSelection_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // With no element receiving focus, the edit stays open.
            if (e.NewFocus == null)
                return;

            // For context menu of TextBox inside DataGrid.
            if (e.NewFocus is ContextMenu)
            {

                var cm = e.NewFocus as ContextMenu;
                var queryTextBox = cm.PlacementTarget as TextBox;
                RMDataGrid grid = Utility.FindVisualParent<RMDataGrid>(queryTextBox);
                // Focus moved to the context menu of a TextBox inside this grid, typically the
                // cell's own editor, so editing continues.
                if (grid == dgrSelectedSiteSelection)
                    return;
            }

            // Any other focus target ends the edit in progress.
            if (dgrSelectedSiteSelection.ActiveCell != null && dgrSelectedSiteSelection.ActiveCell.IsInEditMode)
                dgrSelectedSiteSelection.ActiveCell.EndEditMode();
        }
    }
}
