/*
 * Code-behind for the license registration control. On construction it adjusts the PCR feature
 * grid by operation mode and PAC identifier. In Release mode, each DataContext change binds the
 * register button to a command of the current RegisterLicenseViewModel, and for CPSLite also the
 * query button. Constructor order matters: SetHintVisibility inspects the grid's fields after
 * SetColumnVisibility may have removed RadioCountUpdates. The ViewModel setter writes straight
 * into DataContext, so the MEF import triggers the same binding.
 */
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.ResourceRepository;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.ApplicationLicense
{
    /// <summary>
    /// Interaction logic for RegisterLicenseView.xaml
    /// </summary>
    public partial class RegisterLicenseView : UserControl
    {
        public RegisterLicenseView()
        {
            InitializeComponent();
            SetColumnVisibility();
            SetHintVisibility();
            SetRowSelection();
            // Subscribed last, so a DataContext assigned earlier in the constructor would not
            // reach this handler.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(RegisterLicenseView_DataContextChanged);
        }

        private void RegisterLicenseView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // In any other mode the buttons keep whatever command the markup gave them.
            if (RuntimeInfo.OperationMode == OperationMode.Release)
            {
                SetRegisterButtonCommand();
                if (RuntimeInfo.CPSLite)
                {
                    SetQueryButtonCommand();
                }
            }
        }

        [Import]
        public RegisterLicenseViewModel ViewModel
        {
            set
            {
                DataContext = value;
            }
            get
            {
                // Yields null when DataContext holds anything other than a
                // RegisterLicenseViewModel.
                return DataContext as RegisterLicenseViewModel;
            }
        }


        private void SetRowSelection()
        {
            if (RuntimeInfo.OperationMode == OperationMode.Debug)
            {
                return;
            }
            // Outside Debug mode, a PCR identifier limits the grid to selecting one record at a
            // time.
            if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
            {
                dgrPCRFeatures.FieldLayoutSettings.SelectionTypeRecord = SelectionType.Single;
            }
        }

        private void SetColumnVisibility()
        {
            if (RuntimeInfo.OperationMode == OperationMode.Release)
            {
                if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
                {
                    dgrPCRFeatures.RemoveColumn("RadioCountUpdates");
                }
            }
        }

        private void SetHintVisibility()
        {
            // Only the first field layout is checked. The quantity hint is collapsed when
            // RadioCountUpdates is absent there.
            if (dgrPCRFeatures.FieldLayouts[0].Fields.IndexOf("RadioCountUpdates") == -1)
            {
                QUANTITY_VALUE_HINT.Visibility = Visibility.Collapsed;
            }
        }

        private void SetRegisterButtonCommand()
        {
            // If DataContext is not a RegisterLicenseViewModel, the null-conditional gives null
            // and the button loses its command.
            btnRegister.Command = (this.DataContext as RegisterLicenseViewModel)?.RegisterCpsApplicationLicenseCommand;
        }

        private void SetQueryButtonCommand()
        {
            btnPCRQuery.Command = (this.DataContext as RegisterLicenseViewModel)?.QueryCpsLiteEidCommand;
        }
    }
}
