/*
 * Adds one PCR radio entered in the add-radio dialog. CanExecute validates a clone of the
 * context's radio, and any exception yields false. ExecuteCmd validates the UI radio again and
 * copies it into a MatrixRadio and a MatrixCodeplug. ExecuteCmdValid then fills the IP and port
 * fields, attaches the codeplug when it carries data, and stores the radio through the radio
 * service. Finally it announces the result through the event aggregator and the view cache. If
 * validation fails, the error is shown and returned instead of a radio.
 */
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using Utility = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class PcrAddDeviceCommand : CommandBase
    {
        #region Constructor and Field

        /// <summary>
        /// May be null, in which case ExecuteCmdValid skips publishing the imported-locally event
        /// through its null-conditional call.
        /// </summary>
        private readonly Microsoft.Practices.Prism.Events.IEventAggregator _eventAggregator;
        public PcrAddDeviceCommand(Microsoft.Practices.Prism.Events.IEventAggregator iEventAggregator) : base(null, null)
        {
            _eventAggregator = iEventAggregator;
        }

        #endregion Constructor and Field

        #region Overridden methods

        public override bool CanExecute(params object[] paras)
        {
            bool canExecute = false;
            if (paras != null && paras.Length != 0)
            {
                try
                {
                    // A missing context, or any exception thrown while cloning or validating, is
                    // swallowed by the empty catch and leaves canExecute false.
                    PCRRadio newRadio = (paras[0] as AddRadioContext).Radio.Clone() as PCRRadio;
                    string error;
                    canExecute = ValidateFields(newRadio, out error);
                }
                catch
                {
                }
            }

            return canExecute;
        }

        protected override Object ExecuteCmd(params Object[] paras)
        {
            if (paras != null && paras.Length != 0)
            {
                PCRRadio uiRadio = (paras[0] as AddRadioContext).Radio as PCRRadio;

                string error;
                if (ValidateFields(uiRadio, out error))
                {
                    // The serial number is used as both SerialNumber and DeviceID. A group ID of
                    // Guid.Empty is stored as a null GroupUuid, meaning no group.
                    var radio = new MatrixRadio()
                    {
                        SerialNumber = uiRadio.SerialNumber,
                        DeviceID = uiRadio.SerialNumber,
                        GroupUuid = uiRadio.CurentGroup.ID == Guid.Empty ? (Guid?)null : uiRadio.CurentGroup.ID,
                    };
                    // An empty SubscriberIP is normalized to null here, so both the accessory IP
                    // logic and CheckIfCodeplugFieldsExists treat blank input as absent.
                    var codeplug = new MatrixCodeplug
                    {
                        RadioAlias = Utility.Utility.GetActualValue(uiRadio.RadioAlias),
                        CallerAlias = uiRadio.CallerAlias,
                        SecondaryPackageVersion = uiRadio.SecondaryPackageVersion,

                        RadioId = uiRadio.RadioId,
                        CAI = uiRadio.CAI,
                        FiveToneId = uiRadio.FiveToneId,

                        WAVEUSERID = uiRadio.WAVEUSERID,
                        WAVEUSERPASSWORD = uiRadio.WAVEUSERPASSWORD,
                        WAVEACTIVATIONCODE = uiRadio.WAVEACTIVATIONCODE,

                        CodeplugPassword = uiRadio.CodeplugPassword,
                        SubscriberIP = string.IsNullOrEmpty(uiRadio.SubscriberIP) ? null : uiRadio.SubscriberIP,
                    };

                    return ExecuteCmdValid(radio, codeplug);
                }
                else
                {
                    Interaction.ShowNotificationDialog(error, Resources.Validator_MessageBox_Caption);
                    // The error text is returned in place of a radio model. With no arguments at
                    // all the method returns null.
                    return error;
                }
            }

            return null;
        }

        private object ExecuteCmdValid(Server.EntityModel.Radio newRadio, MatrixCodeplug mcp)
        {
            // set the subscriberport always to default 50000
            if (!string.IsNullOrEmpty(mcp.SubscriberIP))
            {
                // The accessory IP is derived from the subscriber IP by Utility.GenerateRelatedIP.
                // Without a subscriber IP it is set to null.
                mcp.AccessoryIP = Utility.Utility.GenerateRelatedIP(mcp.SubscriberIP);
            }
            else
            {
                mcp.AccessoryIP = null;
            }

            mcp.SubscriberPort = 50000;

            // The codeplug is attached only if at least one checked field carries a value.
            // Otherwise the radio is added without a working codeplug.
            if (CheckIfCodeplugFieldsExists(mcp))
            {
                newRadio.WorkingCodeplug = mcp;
            }

            // The radio returned by the service, not the input object, is converted to the UI
            // model that is published, cached and returned.
            var returnRadio = ModelConverter.ToUiModel(ServiceContainer.Instance.RadioService.AddRadio(newRadio), true, false);

            // Subscribers receive the new DeviceUuid. The view cache is told about the added radio
            // afterwards.
            _eventAggregator?.GetEvent<RadioImportedLocallyEvent>().Publish(returnRadio.DeviceUuid);

            ViewCacheNotifier.NotifyViewCacheAddItems(new List<RadioBase> { returnRadio });

            return returnRadio;
        }

        #endregion Overridden methods

        #region Private methods

        private bool ValidateFields(PCRRadio device, out string error)
        {
            // CanExecute and ExecuteCmd both go through this, so the enabled state and the actual
            // add apply the same validation rule.
            return UIValidateService.ValidateNewRadio(device, out error);
        }

        private bool CheckIfCodeplugFieldsExists(MatrixCodeplug codeplug)
        {
            var checkIfExist = true;

            // Example: an empty alias, null IP, unset port, radio ID and CAI, and a null password
            // give false; any one of them set gives true. An empty password string counts as set,
            // because only null is tested.
            if ((string.IsNullOrEmpty(codeplug.RadioAlias)
                 && string.IsNullOrEmpty(codeplug.SubscriberIP)
                 && !codeplug.SubscriberPort.HasValue
                 && !codeplug.RadioId.HasValue
                 && !codeplug.CAI.HasValue
                 && codeplug.CodeplugPassword == null))
            {
                checkIfExist = false;
            }

            return checkIfExist;
        }

        #endregion Private methods
    }
}
