/*
 * Shows the details of one radio with a grid of historical jobs, mirroring the grid's record
 * selection into the SelectedJobs collection. Fields, columns and the context menu are shown or
 * hidden according to RuntimeInfo.PACIdentifier and AllowDoOperation when their elements load. The
 * embedded set editors are rebuilt both on Loaded and on every data context change, so a new radio
 * gets a fresh editor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls.UiHelpers;
using Microsoft.Practices.Prism;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public partial class RMRadioDetail : UserControl
    {
        #region AllowDoOperation
        public static readonly DependencyProperty AllowDoOperationProperty = DependencyProperty.Register("AllowDoOperation",
            typeof(bool), typeof(RMRadioDetail), new FrameworkPropertyMetadata(true));
        public bool AllowDoOperation
        {
            get { return (bool)GetValue(AllowDoOperationProperty); }
            set { SetValue(AllowDoOperationProperty, value); }
        }
        #endregion

        #region SelectedJobs
        /// <summary>
        /// A reference-type default in property metadata is one instance shared by every control,
        /// which is why the constructor gives each control its own collection.
        /// </summary>
        public static readonly DependencyProperty SelectedJobsProperty = DependencyProperty.Register("SelectedJobs",
            typeof(ObservableCollection<HistoricalJob>), typeof(RMRadioDetail), new PropertyMetadata(new ObservableCollection<HistoricalJob>()));
        public ObservableCollection<HistoricalJob> SelectedJobs
        {
            get { return (ObservableCollection<HistoricalJob>)GetValue(SelectedJobsProperty); }
            set { SetValue(SelectedJobsProperty, value); }
        }
        #endregion

        public RMRadioDetail()
        {
            InitializeComponent();
            SetCurrentValue(SelectedJobsProperty, new ObservableCollection<HistoricalJob>());
            Loaded += RMRadioDetail_Loaded;
            DataContextChanged += RMRadioDetail_DataContextChanged;
            // Only record selection is observed; changes to selected cells alone do not refresh
            // SelectedJobs.
            dgrDetails.SelectedItems.Records.CollectionChanged += Records_CollectionChanged;
        }

        private void SetColumnVisibility()
        {
            if(RuntimeInfo.PACIdentifier == PACIdentifier.Unspecified)
            {
                dgrDetails.HideColumn("CodeplugVersion");
            }
        }

        public void RMRadioDetail_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ReloadSetEditor();
        }
        private void RMRadioDetail_Loaded(object sender, RoutedEventArgs e)
        {
            ReloadSetEditor();
        }

        private void Records_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // The collection is refilled in place rather than replaced, so anything bound to the
            // same instance sees the new selection.
            SelectedJobs.Clear();
            SelectedJobs.AddRange(dgrDetails.SelectedItems.GetDataItemsFromSelectedCellsOrRecords<HistoricalJob>());
        }

        /// <summary>
        /// When the grid has no context menu this returns early, so SetColumnVisibility is not
        /// reached and the CodeplugVersion column is not hidden.
        /// </summary>
        private void DgrDetails_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (dgrDetails.ContextMenu == null)
                return;

            if (AllowDoOperation)
            {
                dgrDetails.ContextMenu.Visibility = Visibility.Visible;
            }
            else
            {
                dgrDetails.ContextMenu.Visibility = Visibility.Collapsed;
            }

            SetColumnVisibility();
        }

        private void JobHistory_Loaded(object sender, RoutedEventArgs e)
        {
            // Alias and configuration fields are shown only for ASTRO and PCR; every other
            // identifier, including Unspecified, collapses them.
            if (RuntimeInfo.PACIdentifier == PACIdentifier.ASTRO || RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
            {
                lblRadioAlias.Visibility = Visibility.Visible;
                txtRadioAlias.Visibility = Visibility.Visible;
                lblConfiguration.Visibility = Visibility.Visible;
                txtConfiguration.Visibility = Visibility.Visible;
            }
            else
            {
                lblRadioAlias.Visibility = Visibility.Collapsed;
                txtRadioAlias.Visibility = Visibility.Collapsed;
                lblConfiguration.Visibility = Visibility.Collapsed;
                txtConfiguration.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Moves the selection to the job history item when the radio info item becomes hidden, so
        /// a hidden item does not stay selected; it selects radio info again when that item becomes
        /// visible.
        /// </summary>
        private void lbRadioInfo_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                lbRadioInfo.IsSelected = true;
            }
            else
            {
                lbJobHistory.IsSelected = true;
            }
        }

        /// <summary>
        /// Stops the list from ending up with no selection. If the user deselects the current item,
        /// the removed item is reselected, provided it is still in the list; an item that was
        /// removed from Items leaves the selection empty.
        /// </summary>
        private void lsbGroup_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox listBox = (ListBox)sender;
            if (listBox.SelectedItem == null && e.RemovedItems.Count > 0)
            {
                object clickedItem = e.RemovedItems[0];
                if (listBox.Items.Contains(clickedItem))
                    listBox.SelectedItem = clickedItem;
            }
        }

        /// <summary>
        /// Each panel is checked on its own, so either, both or neither editor is rebuilt, and a
        /// hidden panel keeps whatever content it had.
        /// </summary>
        private void ReloadSetEditor()
        {
            if (scwSetEditorPcr.Visibility == Visibility.Visible)
            {
                scwSetEditorPcr.Content = null;
                scwSetEditorPcr.Content = SetEditorLibrary.GetSetEditor("PCRRadioInformation", true, false);
            }

            if (scwSetEditorAstro.Visibility == Visibility.Visible)
            {
                scwSetEditorAstro.Content = null;
                scwSetEditorAstro.Content = SetEditorLibrary.GetSetEditor("ASTRORadioInformation", true, false);
            }
        }
    }
}
