/*
 * Code-behind for a user control. Once its DataContext is a QueryFeaturesViewModel, it listens to
 * that model's RadioLicContext and scrolls errorBar into view whenever a non-empty
 * ExceptionMessage is reported. It also restricts the details grid to single-record selection and
 * moves focus to the next button when a check editor changes.
 */
using Infragistics.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    public partial class QueryFeaturesView : UserControl
    {
        public QueryFeaturesView()
        {
            this.InitializeComponent();
            this.DataContextChanged += this.QueryFeaturesView_DataContextChanged;
            this.SetRowSelection();
        }

        /// <summary>
        /// Expects the new DataContext to be a QueryFeaturesViewModel, and adds a handler to its
        /// context on each DataContext change.
        /// </summary>
        private void QueryFeaturesView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            (e.NewValue as QueryFeaturesViewModel).RadioLicContext.PropertyChanged += this.CpsRegisterRadioLicenseContext_PropertyChanged;
        }

        private void CpsRegisterRadioLicenseContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only ExceptionMessage changes from a CpsRegisterRadioLicenseContext sender matter,
            // and clearing the message leaves the view where it is.
            if (e.PropertyName.Equals("ExceptionMessage"))
            {
                CpsRegisterRadioLicenseContext radioContext = sender as CpsRegisterRadioLicenseContext;
                if (radioContext != null)
                {
                    if (string.IsNullOrEmpty(radioContext.ExceptionMessage) == false)
                    {
                        this.errorBar.BringIntoView();
                    }
                }
            }
        }

        /// <summary>
        /// Runs in the constructor after InitializeComponent, which must already have created
        /// dgrPCREIDDetails.
        /// </summary>
        private void SetRowSelection()
        {
            this.dgrPCREIDDetails.FieldLayoutSettings.SelectionTypeRecord = SelectionType.Single;

        }
        private void XamCheckEditor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            this.btnNext1.Focus();
        }
    }
}
