/*
 * Code-behind for an editor that lists feature options in a data grid. Once loaded, it binds the
 * grid's search command to a presenter found from the grid. It also refreshes the grid layout when
 * a new data context arrives and collapses rows whose option is flagged as not visible.
 */
namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    using System.Windows.Controls;
    using Infragistics.Windows.DataPresenter;
    using Infragistics.Windows.DataPresenter.Events;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using System.Windows;

    /// <summary>
    /// Interaction logic for RMFeatureSetsEditor.xaml
    /// </summary>
    public partial class RMFeatureSetsEditor : RMFieldEditor
    {
        public RMFeatureSetsEditor()
        {
            this.InitializeComponent();
            // Default bindings are set right after InitializeComponent, so the named grid already
            // exists.
            this.SetDefaultBindings();
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(this.RMFeatureSetsEditor_DataContextChanged);
            this.Loaded += RMFeatureSetsEditor_Loaded;
        }

        private void RMFeatureSetsEditor_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again if the control is re-added to a tree, and the search binding
            // is then set anew.
            this.SetCommandsBindings();
        }

        private void SetCommandsBindings()
        {
            var presenter = Utility.FindRMSetPresenter(this.dgrMismatchOptions, false);
            // Without a presenter, the grid's SearchCommand is left as it was.
            if (presenter != null)
            {
                var bind = new System.Windows.Data.Binding
                {
                    Path = new PropertyPath("GridSearchCommand"),
                    Source = presenter
                };
                this.dgrMismatchOptions.SetBinding(RMDataGrid.SearchCommandProperty, bind);
            }
        }

        public void RMFeatureSetsEditor_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A cleared data context skips the layout pass.
            if (e.NewValue == null)
            {
                return;
            }

            this.dgrMismatchOptions.UpdateLayout();
        }

        private void dgrMismatchOptions_InitializeRecord(object sender, InitializeRecordEventArgs e)
        {
            if (e.Record == null)
            {
                return;
            }

            FeatureOptionStatus option = ((DataRecord)e.Record).DataItem as FeatureOptionStatus;

            // Only records whose item is a FeatureOptionStatus with Visible false are collapsed;
            // all other records keep their current visibility.
            if ((null != option) && (!option.Visible))
            {
                e.Record.Visibility = Visibility.Collapsed;
            }
        }
    }
}
