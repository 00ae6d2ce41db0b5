/*
 * A three-state toggle button that shows or hides the grid column returned by the encryption key
 * value helper. On load it finds the set presenter in the logical tree, sets its visibility and
 * enabled state from the helper's permission result, subscribes to the grid's record collection
 * and hides the column. Checked shows the column, passing a password check first when required,
 * while Unchecked and Indeterminate hide it. Unloaded resets the button and unsubscribes, and
 * record changes re-enable it and re-apply the current state.
 */
using Infragistics.Windows.DataPresenter;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Provides a toggle button with a fixed eye icon.
    /// This can be used to hide / unhide a grid column.
    /// </summary>
    public class RMEyeToggleButton : ToggleButton
    {
        /// <summary>
        /// There is no public setter, so this is only set through SetValue in the Loaded handler.
        /// </summary>
        public static readonly DependencyProperty EmbeddedSetPresenterProperty =
             DependencyProperty.Register("EmbeddedSetPresenter", typeof(RMSetPresenter), typeof(RMEyeToggleButton), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty AssociatedGridProperty =
            DependencyProperty.Register("AssociatedGrid", typeof(RMDataGrid), typeof(RMEyeToggleButton), new FrameworkPropertyMetadata(null));

        public RMEyeToggleButton()
        {
            // The record subscription made on load is removed on unload, so loading again does not
            // add a second handler.
            this.Loaded += new RoutedEventHandler(RMEyeToggleButton_Loaded);
            this.Unloaded += RMEyeToggleButton_Unloaded;

            //A RadioButton initially is neither checked or unchecked
            IsChecked = null;
            // This starting state is the one Unloaded restores, and SetButtonState replaces it
            // once permissions are known.
            this.IsEnabled = false; //initially RadioButton cannot be clicked
            this.Visibility = Visibility.Collapsed;//initially colleped

            // The handlers are attached after IsChecked is set to null, so that assignment runs no
            // handler.
            Checked += OnChecked;
            Unchecked += OnUnchecked;
            Indeterminate += OnIndeterminate;
        }

        /// <summary>
        /// The dependency property that holds the embedded set presenter 
        /// </summary>
        public RMSetPresenter EmbeddedSetPresenter
        {
            get
            {
                return (RMSetPresenter)this.GetValue(EmbeddedSetPresenterProperty);
            }
        }

        void RMEyeToggleButton_Loaded(object sender, RoutedEventArgs e)
        {


            // In RadioCentral runtime the button keeps the collapsed, disabled state from the
            // constructor and subscribes to nothing.
            if (RuntimeInfo.RadioCentral)
            {
                return;
            }

            if (AssociatedGrid != null)
            {
                AssociatedGrid.Records.CollectionChanged += Records_CollectionChanged;
            }
            // This must be set before a check is handled, because ProcessCheckedState runs its
            // password command.
            this.SetValue(RMEyeToggleButton.EmbeddedSetPresenterProperty, Utility.FindRMSetPresenterInLogicTree(this));

            CheckPermissions();
            // This is called directly because IsChecked may already be false or null, and then no
            // event would fire to hide the column.
            OnUnchecked(this, null);
        }

        void RMEyeToggleButton_Unloaded(object sender, RoutedEventArgs e)
        {
            // Handlers are attached here, so setting null raises Indeterminate, which hides the
            // column.
            IsChecked = null;
            this.IsEnabled = false; //initially RadioButton cannot be clicked
            this.Visibility = Visibility.Collapsed;//initially colleped

            if (AssociatedGrid != null)
            {
                AssociatedGrid.Records.CollectionChanged -= Records_CollectionChanged;
            }
        }

        public RMDataGrid AssociatedGrid
        {
            set { this.SetValue(AssociatedGridProperty, value); }
            get { return (RMDataGrid)GetValue(AssociatedGridProperty); }
        }

        internal void CheckPermissions()
        {
            if (AssociatedGrid == null)
            {
                return;
            }

            // The helper returns a Visibility, which serves as the permission level.
            var permissionLevel = UiHelpers.EncryptionKeyValueColumnViewerHelper.HasEncryptionKeyValueViewPermissions(AssociatedGrid);
            SetButtonState(permissionLevel);
        }

        /// <summary>
        /// With Visible, the button becomes unchecked and is enabled only when the grid has at
        /// least one record. Any other value gives null and disabled. For example, Visible with 0
        /// records shows an unchecked but disabled button. A null grid or Records makes the
        /// comparison false.
        /// </summary>
        private void SetButtonState(Visibility visibility)
        {
            // If no Encryption Key View Permissions available, simply keep the Button hidden
            IsChecked = visibility == Visibility.Visible ? false : (bool?)null;

            // To avoid switching State during un-Load of UC, we are Disabling in this case - but preserving Visibility !
            IsEnabled = visibility == Visibility.Visible && AssociatedGrid?.Records?.Count > 0;

            this.Visibility = visibility;
        }

        /// <summary>
        /// This hides the column in the same way OnUnchecked does.
        /// </summary>
        void OnIndeterminate(object sender, RoutedEventArgs e)
        {
            var associatedGrid = AssociatedGrid;
            var column = associatedGrid != null
                ? UiHelpers.EncryptionKeyValueColumnViewerHelper.GetToggableColumn(associatedGrid)
                : null;

            if (column == null)
            {
                return;
            }

            AssociatedGrid.HideColumn(column.FieldName);
        }
        void OnUnchecked(object sender, RoutedEventArgs e)
        {
            var associatedGrid = AssociatedGrid;
            var column = associatedGrid != null
                ? UiHelpers.EncryptionKeyValueColumnViewerHelper.GetToggableColumn(associatedGrid)
                : null;

            if (column == null)
            {
                return;
            }

            AssociatedGrid.HideColumn(column.FieldName);
        }
        void OnChecked(object sender, RoutedEventArgs e)
        {
            var associatedGrid = AssociatedGrid;
            var column = associatedGrid != null
                ? UiHelpers.EncryptionKeyValueColumnViewerHelper.GetToggableColumn(associatedGrid)
                : null;

            if (column == null)
            {
                return;
            }

            ProcessCheckedState(column);
        }

        private void ProcessCheckedState(RMDataGridColumnInfo column)
        {
            if (column == null || AssociatedGrid == null)
            {
                return;
            }

            // In CPS operation mode, or when the helper allows key display, the column is shown
            // without a password.
            bool isClassicMode = RuntimeInfo.OperationMode == OperationMode.CPS;
            if (isClassicMode ||
                UiHelpers.EncryptionKeyValueColumnViewerHelper.IsKeyColumnDisplayAllowed(AssociatedGrid))
            {
                AssociatedGrid.ShowColumn(column.FieldName);
                return;
            }

            // Otherwise the presenter's command fills in the context, and the column is shown only
            // when IsKeyViewPasswordValid equals true.
            CheckKeyViewPasswordContext context = new CheckKeyViewPasswordContext();
            EmbeddedSetPresenter.PrepareCheckKeyViewPasswordCommand.Execute(context);

            if (context.IsKeyViewPasswordValid == true)
            {
                AssociatedGrid.ShowColumn(column.FieldName);
                return;
            }

            // Going from checked to false raises Unchecked, which hides the column again.
            IsChecked = false;
        }

        void Records_CollectionChanged(Object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (AssociatedGrid == null)
            {
                return;
            }

            // An empty grid only disables the button and leaves its visibility and check state
            // unchanged.
            if (AssociatedGrid.Records.Count <= 0)
            {
                IsEnabled = false;
                return;
            }
            //BUG: CPSPI-472 -> checkPermission returns true, but the grid doesn't have any record and not collpased at all. so we need to check the grid record count.
            Visibility permissionLevel = UiHelpers.EncryptionKeyValueColumnViewerHelper.HasEncryptionKeyValueViewPermissions(AssociatedGrid);
            // This only enables the button and never disables it, even when the permission is not
            // Visible.
            if (permissionLevel == Visibility.Visible)
            {
                IsEnabled = true;
            }

            // The state is re-applied later on the dispatcher, after the collection change has
            // been handled. A checked button shows the column again, which can run the password
            // check again, and otherwise the column is hidden.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (IsChecked.GetValueOrDefault())
                {
                    OnChecked(this, null);
                }
                else
                {
                    OnUnchecked(this, null);
                }
            }));
        }
    }
}
