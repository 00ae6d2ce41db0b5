/*
 * Drives the popup where a user queries a radio's license features (EID details), ticks the ones
 * to register, and moves on to choosing devices. The shared CpsRegisterRadioLicenseContext holds
 * the queried and selected EIDs. The query goes through a license context manager, while clearing
 * the history and opening the device step take the context itself. Property changes on the context
 * re-evaluate all three command states. Errors land in the context's ExceptionMessage rather than
 * in a notification. Several handlers also reset that message, so it only shows the latest
 * problem.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.LocalService.UIContextValidator;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using System;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    public class QueryFeaturesViewModel : PopoupViewModelBase
    {
        private readonly ICpsLicenseContextManager _registeredLicenseContextManager;

        public QueryFeaturesViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, CpsDeviceLicenseContextBase context)
            : base(eventAggregator, commandHandler)
        {
            // The context must be a CpsRegisterRadioLicenseContext, because the next line
            // dereferences the result of this as-cast.
            RadioLicContext = context as CpsRegisterRadioLicenseContext;

            RadioLicContext.EidSelectChanaged += RegistRadioLicenseContext_EidSelectChanaged;
            ClearAllEidHistroyCommand = new DelegateCommand(ClearAllEidHistroy, CanClearAllEidHistroy);
            FieldCheckChangedCommand = new DelegateCommand<object[]>(FieldCheckChanged);
            ShowCpsSelectDevicesCommand = new DelegateCommand(ShowCpsSelctDevices, CanShowCpsSelectDevices);
            QueryEidCommand = new DelegateCommand(QueryEid, CanQueryEid);
            // The query commands receive this manager, not the raw context.
            _registeredLicenseContextManager = new CpsRegisterLicenseContextManager(RadioLicContext);
            RadioLicContext.PropertyChanged += RegisterRadioLicenseContext_PropertyChanged;
        }
        public DelegateCommand QueryEidCommand { get; private set; }
        public DelegateCommand ClearAllEidHistroyCommand { get; private set; }

        public DelegateCommand ShowCpsSelectDevicesCommand { get; private set; }

        public DelegateCommand<object[]> FieldCheckChangedCommand { get; private set; }

        public CpsRegisterRadioLicenseContext RadioLicContext { get; private set; }

        private void FieldCheckChanged(object[] paras)
        {
            // The flag works in reverse: true removes the item from SelectedEidDetails and false
            // adds it. Both command states are then refreshed, because the selection drives them.
            EIDDetail item = (EIDDetail)paras[0];
            bool isSelected = (bool)paras[1];
            if (isSelected)
            {
                RadioLicContext.SelectedEidDetails.Remove(item);
            }
            else
            {
                RadioLicContext.SelectedEidDetails.Add(item);
            }
            ShowCpsSelectDevicesCommand.RaiseCanExecuteChanged();
            ClearAllEidHistroyCommand.RaiseCanExecuteChanged();
        }
        /// <summary>
        /// Query Features
        /// </summary>
        private void QueryEid()
        {
            try
            {
                // Clear-history availability is refreshed after the query, since a query can
                // change whether there is history to clear.
                CommandHandler.QueryCpsFeaturesCommand.Execute(new object[] { _registeredLicenseContextManager });
                ClearAllEidHistroyCommand.RaiseCanExecuteChanged();
            }
            catch (Exception ex)
            {
                RadioLicContext.ExceptionMessage = ExceptionHandler.Receive(ex, allowShowNotification: false);
            }
        }
        /// <summary>
        /// Clear All Eid histroy 
        /// </summary>
        private void ClearAllEidHistroy()
        {
            try
            {
                CommandHandler.ClearCpsLicenseFeaturesCommand.Execute(new object[] { RadioLicContext });
                ClearAllEidHistroyCommand.RaiseCanExecuteChanged();
            }
            catch (Exception ex)
            {
                RadioLicContext.ExceptionMessage = ExceptionHandler.Receive(ex, allowShowNotification: false);
            }
        }
        /// <summary>
        /// Execute CommandHandler.ShowCpsAddLicensingDevicesCommand
        /// </summary>
        private void ShowCpsSelctDevices()
        {
            try
            {
                // Does nothing unless at least one EID is selected. The popup is closed before the
                // device-selection command runs, so the two dialogs are not open together.
                if (RadioLicContext?.SelectedEidDetails != null && RadioLicContext.SelectedEidDetails.Any())
                {
                    CloseCommand.Execute();
                    CommandHandler.ShowCpsAddLicensingDevicesCommand.Execute(new object[] { RadioLicContext });
                }
            }
            catch (Exception ex)
            {
                RadioLicContext.ExceptionMessage = ExceptionHandler.Receive(ex, allowShowNotification: false);
            }
        }
        /// <summary>
        /// When the EID selection changed, raise events so the clear history button can update.
        /// </summary>
        private void RegistRadioLicenseContext_EidSelectChanaged(EIDDetail value)
        {
            // A new EID selection also wipes any old error text.
            ClearAllEidHistroyCommand.RaiseCanExecuteChanged();
            ClearExceptionMsg();
        }

        private bool CanClearAllEidHistroy()
        {
            try
            {
                return CommandHandler.ClearCpsLicenseFeaturesCommand.CanExecute(new object[] { RadioLicContext });
            }
            catch (Exception ex)
            {
                RadioLicContext.ExceptionMessage = ExceptionHandler.Receive(ex, allowShowNotification: false);
                return false;
            }
        }

        private bool CanQueryEid()
        {
            try
            {
                return CommandHandler.QueryCpsFeaturesCommand.CanExecute(new object[] { _registeredLicenseContextManager });
            }
            catch (Exception ex)
            {
                RadioLicContext.ExceptionMessage = ExceptionHandler.Receive(ex, allowShowNotification: false);
                return false;
            }
        }

        private bool CanShowCpsSelectDevices()
        {
            // With no queried EIDs there is nothing to register.
            if (RadioLicContext?.EIDDetails == null || !RadioLicContext.EIDDetails.Any())
            {
                return false;
            }
            // Every selected item must be a PCREIDDetail, or Cast throws. For example, two
            // selected EIDs that both show the feature name "X" form one group of count 2, so the
            // command is disabled and an error message is set.
            if (RadioLicContext.SelectedEidDetails.Cast<PCREIDDetail>().GroupBy(eid => eid.FeatureDisplayName).Any(g => g.Count() > 1))
            {
                RadioLicContext.ExceptionMessage= Resources.CPS2_DuplicateFeatureName;
                return false;
            }
            // This can-execute check also resets the error text, so a duplicate-name message
            // disappears as soon as the duplicate is deselected.
            ClearExceptionMsg();
            return RadioLicContext?.EIDDetails != null && RadioLicContext.SelectedEidDetails.Any();
        }

        private void RegisterRadioLicenseContext_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Changes to ExceptionMessage are ignored. Without this check, clearing the message
            // below and setting it in the can-execute checks would trigger this handler again.
            if (e.PropertyName == nameof(ContextBase.ExceptionMessage))
                return;
            ClearExceptionMsg();
            ShowCpsSelectDevicesCommand.RaiseCanExecuteChanged();
            QueryEidCommand.RaiseCanExecuteChanged();
            ClearAllEidHistroyCommand.RaiseCanExecuteChanged();
        }
        private void ClearExceptionMsg()
        {
            RadioLicContext.ExceptionMessage = string.Empty;
        }
    }
}
