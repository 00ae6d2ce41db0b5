/*
 * Validates a radio before a job is created for it and stamps the fields that the job will update.
 * ValidateDevice first checks every radio field through the UI validation service, unless the
 * radio's status is NotKnown or the job is Identify. It then calls ValidateAnyJob, which runs
 * ValidateStatus, the subclass's ExtraValidation and ValidateChangeIndicator in that order and
 * finally maps the transport to a connection count. ValidateStatus holds the shared rules for
 * write and reboot jobs and hands product-specific checks to abstract hooks. A failed check throws
 * a LegacyCommonException with an error code, so the caller gets either a full pass or the first
 * failure.
 */
using System;
using System.Collections.Generic;

using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.ModelConvertor;
using Pritatro.CommonCPS.RadioManagement.ConvertorExtensions;
using Pritatro.CommonCPS.RadioManagement.SharedServices;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// Subclasses supply the product-specific hooks, and this base class fixes the order in which
    /// those hooks run.
    /// </summary>
    public abstract class RadioValidationService : IRadioValidationService
    {
        #region Protected Functions
        /// <summary>
        /// Both dependencies are passed to ValidationServiceFactory.Create on every validation
        /// call, so each call builds a new factory from the same pair.
        /// </summary>
        protected IServiceContainer _serviceContainer;
        protected IServerAccessorProvider _serverAccessorProvider;
        protected RadioValidationService(IServiceContainer serviceContainer, IServerAccessorProvider serverAccessorProvider)
        {
            _serviceContainer = serviceContainer;
            _serverAccessorProvider = serverAccessorProvider;
        }
   
        /// <summary>
        /// Called only for write jobs that are not restores and only after the radio is known to be
        /// identified; returning false stops the job with
        /// CannotCreateWriteJobWtihoutEnoughInformation.
        /// </summary>
        protected abstract bool HasRequiredConfig_For_WriteJob(Pritatro.CommonCPS.Server.EntityModel.Radio radio);
        /// <summary>
        /// Runs last for write jobs, after the codeplug version check, and may return the security
        /// fields to update; a null result is allowed because ValidateAnyJob replaces it with an
        /// empty request.
        /// </summary>
        protected abstract void ValidateWritingJob(Pritatro.CommonCPS.Server.EntityModel.Radio radio, TransportPreference transport, bool isRestoreJob, bool restoreJob_PbaCanNotBeDirectlyModified, bool isWriteProtected, out SecurityFieldRequest updatedCP);

        /// <summary>
        /// Always receives a non-null request, so implementations can set fields on it directly.
        /// </summary>
        protected abstract void ExtraValidation(Pritatro.CommonCPS.Server.EntityModel.Radio radio, JobType type, TransportPreference transport, SecurityFieldRequest fieldsShallBeUpdated);
        protected abstract void ValidateChangeIndicator(Pritatro.CommonCPS.Server.EntityModel.Radio radio, JobType type, TransportPreference transport, bool isRestoreJob);

        #endregion
        #region IRadioValidationService Members

        /// <summary>
        /// Overload for callers that expect a corrected job type; this base version never changes
        /// the type and hands back the one it was given.
        /// </summary>
        public virtual void ValidateDevice(Pritatro.CommonCPS.Server.EntityModel.Radio radio, JobType type, bool isRestoreJob, bool restoreJob_PbaCanNotBeDirectlyModified, 
            TransportPreference transport, bool isWriteProtected, bool isGeneratingConfig, out SecurityFieldRequest updatedCP, out int supportedConnections,
            out JobType correctedJobType)
        {
            ValidateDevice(radio, type, isRestoreJob, restoreJob_PbaCanNotBeDirectlyModified,
                transport, isWriteProtected, isGeneratingConfig, out updatedCP, out supportedConnections);
            correctedJobType = type;
        }

        public virtual void ValidateDevice(Pritatro.CommonCPS.Server.EntityModel.Radio radio, JobType type, bool isRestoreJob, bool restoreJob_PbaCanNotBeDirectlyModified, 
            TransportPreference transport, bool isWriteProtected, bool isGeneratingConfig, out SecurityFieldRequest updatedCP, out int supportedConnections)
        {
            supportedConnections = 0;
            IValidationUiServiceBase uiValidationSvrc = ValidationServiceFactory.Create(_serviceContainer, _serverAccessorProvider).UIValidateService;
            updatedCP = null;
            Dictionary<string, string> map = new Dictionary<string, string>();

            // Radios with status NotKnown and Identify jobs skip the full field check; every other
            // combination must pass it before any job rule runs.
            if (radio.RadioStatus != (int)RadioStatus.NotKnown && type != JobType.Identify)
            {              
                if (!uiValidationSvrc.ValidateAllRadioFields(radio, map))
                {
                    string errors = string.Empty;
                    // Joins the non-empty failing field names with commas: the keys "Name" and
                    // "Serial" build "Name,Serial,", and the next step trims the trailing comma to
                    // give "Name,Serial".
                    foreach (KeyValuePair<string, string> pair in map)
                    {
                        if (!string.IsNullOrEmpty(pair.Key))
                        {
                            errors += (pair.Key + ",");
                        }
                    }
                    errors = errors.Substring(0, errors.Length - 1);
                    throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.DataCouldNotbeNullOrEmpty, errors));
                }
            }
            ValidateAnyJob(radio, type, transport, isRestoreJob, restoreJob_PbaCanNotBeDirectlyModified, isWriteProtected, out updatedCP, out supportedConnections);
            // The last-programmed date is refreshed only after every check has passed, because any
            // failure throws before this line.
            RefreshLastProgrammedDate(updatedCP);
        }

        public void RefreshLastProgrammedDate(SecurityFieldRequest updatedCP)
        {
            if (updatedCP == null)
            {
                updatedCP = new SecurityFieldRequest();
            }
            // clear seconds and milliseconds
            var now = DateTime.Now;
            // Drops the seconds and milliseconds: a local time of 14:37:52.123 becomes
            // 14:37:00.000. ToUniversalTime then treats this unspecified-kind value as local time
            // and converts it to UTC.
            var deviceDate = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);
            updatedCP.LastProgrammedDate = deviceDate.ToUniversalTime();
        }

        protected virtual void ValidateAnyJob(Pritatro.CommonCPS.Server.EntityModel.Radio radio, JobType type, TransportPreference transport, bool isRestoreJob, bool restoreJob_PbaCanNotBeDirectlyModified, bool isWriteProtected, out SecurityFieldRequest fieldsShallBeUpdated, out int supportedConnections)
        {
            // Status checks run first, so a write job that fails its preconditions never reaches
            // the subclass hooks.
            ValidateStatus(radio, type, isRestoreJob, restoreJob_PbaCanNotBeDirectlyModified, transport, isWriteProtected, out fieldsShallBeUpdated);
            if (fieldsShallBeUpdated == null)
            {
                fieldsShallBeUpdated = new SecurityFieldRequest();
            }
            
            ExtraValidation(radio, type, transport, fieldsShallBeUpdated);

            ValidateChangeIndicator(radio, type, transport, isRestoreJob);
            // The connection count is worked out only after all validation steps have passed.
            supportedConnections = Enum2Enum.ConvertTransportToConnectionMethod(transport, radio);
        }

        protected void ValidateStatus(Pritatro.CommonCPS.Server.EntityModel.Radio radio, JobType type, bool isRestoreJob, bool restoreJob_PbaCanNotBeDirectlyModified, TransportPreference transport, bool isWriteProtected, out SecurityFieldRequest updatedCP)
        {
            IValidationUiServiceBase uiValidationSvrc = ValidationServiceFactory.Create(_serviceContainer, _serverAccessorProvider).UIValidateService;
            updatedCP = null;
            //Validation on the IP address of other RDAC machine.
            ValidateForeignIP(radio, transport);
            // Restore jobs skip the identified-radio and required-config checks but still go
            // through the codeplug version check and the write checks.
            if (type == JobType.WriteCodeplug || type == JobType.WriteConfig)
            {
                if (!isRestoreJob)
                {
                    if (radio.RadioStatus == (int)RadioStatus.NotKnown)
                    {
                        throw new LegacyCommonException(CommonErrorCode.CannotCreateOrModifyWriteJobWhenTargetRadioNotIdentified);
                    }
                    if (!HasRequiredConfig_For_WriteJob(radio))
                    {
                        throw new LegacyCommonException(CommonErrorCode.CannotCreateWriteJobWtihoutEnoughInformation);
                    }
                }
                ValidateCodeplugVersion(radio);
                ValidateWritingJob(radio, transport, isRestoreJob, restoreJob_PbaCanNotBeDirectlyModified, isWriteProtected, out updatedCP);
            }
            else if (type == JobType.Reboot)
            {
                // A reboot job needs a previous job whose job and cruncher status, as judged by
                // IsRadioSwitchoverRequired, call for a switchover; without a previous job it is
                // rejected.
                if (radio.LastJob == null || (radio.LastJob != null && !uiValidationSvrc.IsRadioSwitchoverRequired(radio.LastJob.JobStatus, radio.LastJob.CruncherStatus)))
                {
                    throw new LegacyCommonException(CommonErrorCode.CannotCreateRebootJobWithoutRestarted);
                }
            }
        }

        /// <summary>
        /// Empty by default; it runs for every job type, before any type-specific rule.
        /// </summary>
        protected virtual void ValidateForeignIP(Pritatro.CommonCPS.Server.EntityModel.Radio radio, TransportPreference transport)
        {
        }

        protected virtual void ValidateCodeplugVersion(Pritatro.CommonCPS.Server.EntityModel.Radio radio)
        {
            _serviceContainer.DeviceOperation.ValidateCodeplugVersion(radio);
        }
        #endregion

        #region Private functions

        /// <summary>
        /// Checks whether the given change bit is set on the codeplug.
        /// </summary>
        /// <param name="codeplug"></param>
        /// <param name="changeBit"></param>
        /// <returns></returns>
        protected bool IsChangeIndicatorOn(Codeplug codeplug, ChangeIndicator changeBit)
        {
            if (codeplug.ChangeIndicator.HasValue)
            {
                // Every bit of changeBit must be set: with ChangeIndicator 6 (binary 110), bit 2
                // gives 6 & 2 = 2 and returns true, while bit 1 gives 0 and returns false.
                return (codeplug.ChangeIndicator.Value & ((int)changeBit)) == (int)changeBit;
            }
            return false;
        }

        #endregion
    }
}
