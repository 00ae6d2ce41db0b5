/*
 * Brings a server radio into line with the configuration that is currently open. When the radio's
 * working codeplug points to another configuration, the select-configuration command runs for that
 * radio. The radio is then read again from the server and checked against the open configuration,
 * and a sync is forced when it reports being out of sync. The result is returned as a UI model,
 * and cancellation or a remaining mismatch throws LegacyCommonException.
 */
using System.Collections.ObjectModel;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.Common;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.SingleRadioOperation
{
    public class RadioIdentityHandler
    {
        public RadioBase Combine(Server.EntityModel.Radio radioOnServer, Configuration openedConfiguration)
        {
            RadioBase lateRadio;
            // The user is asked to choose only when the codeplug's configuration differs from the
            // one that is open.
            if (radioOnServer.WorkingCodeplug.ConfigurationUuid != openedConfiguration.ID)
            {
                var selectContext = new SelectConfigurationContext
                {
                    IsSingleRadioOperation = true,
                    SelectedConfigurations = new ObservableCollection<Configuration> { openedConfiguration },
                    Radios = new ObservableCollection<RadioBase> { ModelConverter.ToUiModel(radioOnServer) }
                };
                // The handler comes from CommandHandlerFactory, which throws for any PAC other
                // than PCR. The command reports a cancel back through the context's IsCancel flag.
                CommandHandlerFactory.GetCommandHandlerInstance().SelectConfigurationCommand.Execute(new object[] { selectContext });
                if (selectContext.IsCancel)
                {
                    throw new LegacyCommonException(CommonErrorCode.OperationCancelled);
                }
            }
            // The radio is read again because the selection step may have changed its
            // configuration on the server.
            var updateRadio = ServerAccessor.GetInstance().GetRadio(radioOnServer.Uuid, false);

            // This check also runs when no selection was needed, so the returned radio always
            // belongs to the open configuration.
            if (updateRadio.WorkingCodeplug.ConfigurationUuid != openedConfiguration.ID)
            {
                throw new LegacyCommonException(CommonErrorCode.CanNotApplyChangesRadioNotExistInConfiguration);
            }
            lateRadio = ModelConverter.ToUiModel(updateRadio);
            // A sync is forced only when IsOutOfSync has a value and that value is true; null or
            // false skips it.
            if (lateRadio.IsOutOfSync.HasValue && (!lateRadio.IsOutOfSync.HasValue || (lateRadio.IsOutOfSync.HasValue && lateRadio.IsOutOfSync.Value)))
            {
                ServerAccessor.GetInstance().ForceToSyncRadioData(lateRadio.DeviceUuid);
            }

            return lateRadio;
        }
    }
}
