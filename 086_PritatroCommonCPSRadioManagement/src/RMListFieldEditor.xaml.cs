/*
 * Code-behind for a list field editor built on a combo box. Picking the show-sets entry raises a
 * bubbling SelectSetRequested event for an outer handler, then adjusts the selection against the
 * bound IListEdit. Switches to or from the virtual partner entry are logged. Getting focus reloads
 * the choices from the model, sorted according to IsSortRequired or the model's default.
 * Editor-only mode and cell-presenter mode restyle the layout.
 */
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Pritatro.Common.LogUtility;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMListFieldEditor.xaml
    /// </summary>
    public partial class RMListFieldEditor : RMCellPresentableFieldEditor
    {
        public static readonly DependencyProperty IsEditorOnlyProperty = DependencyProperty.Register("IsEditorOnly", typeof(bool), typeof(RMListFieldEditor), new FrameworkPropertyMetadata(new PropertyChangedCallback(IsEditorOnlyPropertyChangedCallback)));

        /// <summary>
        /// Nullable so that null means the model's SortedDefaultValue decides the sorting when
        /// choices refresh on focus.
        /// </summary>
        public static readonly DependencyProperty IsSortRequiredProperty = DependencyProperty.Register("IsSortRequired", typeof(bool?), typeof(RMListFieldEditor));

        public RMListFieldEditor()
        {
            InitializeComponent();
            this.AlignMainGridMaxWithEditor(this, grdMain);
        }

        public bool IsEditorOnly
        {
            get { return (bool)GetValue(IsEditorOnlyProperty); }
            set { SetValue(IsEditorOnlyProperty, value); }
        }

        /// <summary>
        /// Runs only when the value becomes true. The MaxWidth binding on the grid is cleared so
        /// its width is no longer capped, columns 0 and 1 collapse, and column 3 fits its content.
        /// </summary>
        private static void IsEditorOnlyPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue)
                return;
            RMListFieldEditor rmListCustom = (RMListFieldEditor)(object)sender;
            BindingOperations.ClearBinding(rmListCustom.grdMain, MaxWidthProperty);
            rmListCustom.grdMain.ColumnDefinitions[0].Width = new GridLength(0);
            rmListCustom.grdMain.ColumnDefinitions[1].Width = new GridLength(0);
            rmListCustom.grdMain.ColumnDefinitions[3].Width = GridLength.Auto;
        }
        public bool? IsSortRequired
        {
            get { return (bool?)GetValue(IsSortRequiredProperty); }
            set { SetValue(IsSortRequiredProperty, value); }
        }

        public event RoutedEventHandler SelectSetRequested
        {
            add { AddHandler(SelectSetRequestedEvent, value); }
            remove { RemoveHandler(SelectSetRequestedEvent, value); }
        }
        public static readonly RoutedEvent SelectSetRequestedEvent = EventManager.RegisterRoutedEvent("SelectSetRequested", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RMListFieldEditor));

        private void cbbList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A pure deselection carries no new item, so there is nothing to inspect.
            if (e.AddedItems == null || e.AddedItems.Count == 0)
                return;

            if (((ListFieldItem)e.AddedItems[0]).Name == Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Action_Show_Sets)
            {
                // Detached while the event is raised and the index is adjusted, so selection
                // changes made in the meantime do not re-enter this handler; it is reattached
                // below.
                cbbList.SelectionChanged -= cbbList_SelectionChanged;
                var fListEdit = this.DataContext as IListEdit;
                if (fListEdit != null)
                {
                    // Kept so the code can tell whether the handlers added a set to the list.
                    var oldCount = fListEdit.Items.Count;
                    RaiseEvent(new RoutedEventArgs(RMListFieldEditor.SelectSetRequestedEvent, fListEdit));
                    if (cbbList.SelectedIndex == -1) //Cancelled the dialog window
                    {
                        cbbList.SelectedItem = null;
                    }
                    else if (oldCount != fListEdit.Items.Count)
                    {
                        // When the list grew, the last index is set first and then the one before
                        // it. For example, 4 items becoming 5 gives index 4 and then 3. The first
                        // step ensures the second assignment is a real change from the value just
                        // before it.
                        fListEdit.SelectedIndex = fListEdit.Items.Count - 1;
                        fListEdit.SelectedIndex = fListEdit.Items.Count - 2;
                    }
                }

                cbbList.SelectionChanged += cbbList_SelectionChanged;
            }

            // Runs for every non-empty selection, including the show-sets case.
            LogViQiForLoupe(e);
        }

        private void LogViQiForLoupe(SelectionChangedEventArgs e)
        {
            // With no removed item, as on the first selection, nothing is logged. AddedItems is
            // non-empty here because the caller returns early otherwise.
            if (e.RemovedItems == null || e.RemovedItems.Count == 0)
            {
                return;
            }
            if (((ListFieldItem) e.AddedItems[0]).Name == RFResourceRepository.RFResources.ID_VIRTUAL_PARTNER)
            {
                LogManager.GetLogger(CommonBase.LoggerName.RMCLoggerName).WriteEventEntry(
                    "ViQi: Virtual Partner enabled", LoggingLevel.Info);
            }
            else if (((ListFieldItem) e.RemovedItems[0]).Name == RFResourceRepository.RFResources.ID_VIRTUAL_PARTNER)
            {
                LogManager.GetLogger(CommonBase.LoggerName.RMCLoggerName).WriteEventEntry(
                    "ViQi: Virtual Partner disabled", LoggingLevel.Info);
            }
        }

        private void btnLock_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as RMButton;
            button.Tag = !(bool) button.Tag;
        }

        public void fedList_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// Choices are not refreshed while the drop-down is open, when the DataContext is not an
        /// IListEdit, or when it is a refer field. IsSortRequired, if set, takes precedence over
        /// the model's SortedDefaultValue.
        /// </summary>
        private void cbbList_GotFocus(object sender, RoutedEventArgs e)
        {
            if (sender is RMComboBox)
            {
                if (((RMComboBox) sender).IsDropDownOpen)
                    return;
            }

            if (!(this.DataContext is IListEdit))
                return;

            var sortedList = false;
            if (IsSortRequired != null)
                sortedList = IsSortRequired.Value;
            else
                sortedList = (this.DataContext as IListEdit).SortedDefaultValue;

            if (!(this.DataContext as IListEdit).IsReferField)
                (this.DataContext as IListEdit).RefreshChoices(sortedList);
        }

        public override void SetFocus()
        {
            cbbList.Focus();
        }

        /// <summary>
        /// In a grid cell the combo box loses its border and background and the borderfreeze
        /// overlay is shown. HideBorder below does the same without the overlay.
        /// </summary>
        public override void SetCellValuePresenterMode()
        {
            cbbList.BorderBrush = System.Windows.Media.Brushes.Transparent;
            cbbList.Background = System.Windows.Media.Brushes.Transparent;
            borderfreeze.Visibility = Visibility.Visible;
        }

        public override void HideBorder()
        {
            cbbList.BorderBrush = System.Windows.Media.Brushes.Transparent;
            cbbList.Background = System.Windows.Media.Brushes.Transparent;
        }

    }
}
