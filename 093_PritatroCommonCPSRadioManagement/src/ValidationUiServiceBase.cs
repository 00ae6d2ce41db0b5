/*
 * Provides shared validation for editable grid columns and device edit rules, and leaves the
 * radio-specific checks abstract for subclasses. Template and query column edits trim string
 * values and return true early when the trimmed value equals the stored one; otherwise they
 * collect the field values to change. Job-state questions are forwarded to the container's
 * RadioService. The editability flags set on a device are derived from those answers plus MVO and
 * out-of-sync state. ValidateDeviceModel sets those flags before checking the serial number,
 * because that check depends on them.
 */
using System.Collections.Generic;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using LegacyServerCommonError = Pritatro.Common.LegacyCustomException.CommonErrorCode;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public abstract class ValidationUiServiceBase: IValidationUiServiceBase
    {
        protected readonly IServiceContainer _serviceContainer;
        protected ValidationUiServiceBase(IServiceContainer serviceContainer)
        {
            _serviceContainer = serviceContainer;
        }
        /// <summary>
        /// Returns true with an empty fieldValues when a trimmed value matches the old one. Name
        /// errors are thrown as LegacyCommonException rather than written to error, so error stays
        /// null and the method returns true whenever it returns at all.
        /// </summary>
        public bool ValidateWhenEditTemplateColumn(TemplateBase oldTemplate, object newValue, string editedFieldName,
            out IList<KeyValuePair<TemplateFieldType, object>> fieldValues, out string error)
        {
            bool valid = true;
            error = null;
            fieldValues = new List<KeyValuePair<TemplateFieldType, object>>();
            switch (editedFieldName)
            {
                case "Comments":
                    if (newValue != null)
                    {
                        //remove leading and trailing white space from the Template comments parameter
                        newValue = (newValue as string).Trim();
                        // The ordinal comparison makes a case-only change count as a real edit;
                        // for example, "abc" to "ABC" is saved.
                        if (string.Equals(oldTemplate.Comments, newValue as string, System.StringComparison.Ordinal))
                        {
                            return true;
                        }
                    }
                    // A null newValue skips trimming and is stored as the new comment, so clearing
                    // the comment is allowed.
                    fieldValues.Add(new KeyValuePair<TemplateFieldType, object>(TemplateFieldType.Comment, newValue));
                    break;
                case "Name":
                    if (newValue != null)
                    {
                        //remove leading and trailing white space from the Template name parameter
                        newValue = (newValue as string).Trim();
                        if (string.Equals(oldTemplate.Name, newValue as string, System.StringComparison.Ordinal))
                        {
                            return true;
                        }
                    }
                    string templateName = newValue as string;
                    // string.IsNullOrEmpty matches a cleared (null) name as well as "", which
                    // is what a whitespace-only name becomes after the trim above.
                    if (string.IsNullOrEmpty(templateName))
                    {
                        throw new LegacyCommonException(LegacyServerCommonError.TemplateNameEmpty);
                    }
                    // error was set to null at the start and nothing assigns it, so this branch
                    // always runs.
                    if (string.IsNullOrEmpty(error))
                    {
                        // A lookup match on the trimmed name means some template already uses it,
                        // so the edit is rejected by exception.
                        var nameTemplate = _serviceContainer.TemplateService.GetTemplateByName(templateName);
                        if (nameTemplate == null)
                        {
                            fieldValues.Add(new KeyValuePair<TemplateFieldType, object>(TemplateFieldType.Name, newValue));
                        }
                        else
                        {
                            //it has duplicated name, return false
                            throw new LegacyCommonException(LegacyServerCommonError.TemplateNameAlreadyExist);
                        }
                    }
                    break;
            }
            if (!string.IsNullOrEmpty(error))
            {
                valid = false;
            }

            return valid;
        }


        /// <summary>
        /// When QueryService.ValidateQueryName returns false and fills error, this method returns
        /// false and fieldValues holds no name entry. Comment edits never set error.
        /// </summary>
        public bool ValidateWhenEditQueryColumn(Query oldQuery, object newValue, string editedFieldName,
            out IList<KeyValuePair<DatamingQuerySummaryFieldType, object>> fieldValues, out string error)
        {
            bool valid = true;
            error = null;
            fieldValues = new List<KeyValuePair<DatamingQuerySummaryFieldType, object>>();

            switch (editedFieldName)
            {
                case "Comments":
                    if (newValue != null)
                    {
                        //remove leading and trailing white space from the Query comments parameter
                        newValue = (newValue as string).Trim();
                        if (string.Equals(oldQuery.Comments, newValue as string, System.StringComparison.Ordinal))
                        {
                            return true;
                        }
                    }
                    fieldValues.Add(new KeyValuePair<DatamingQuerySummaryFieldType, object>(DatamingQuerySummaryFieldType.Comment, newValue));
                    break;
                case "Name":
                    if (newValue != null)
                    {
                        //remove leading and trailing white space from the Query name parameter
                        newValue = (newValue as string).Trim();
                        if (string.Equals(oldQuery.Name, newValue as string, System.StringComparison.Ordinal))
                        {
                            return true;
                        }
                    }
                    // A null or whitespace-only name reaches ValidateQueryName as null or empty,
                    // which leaves that rule to QueryService.
                    string newQueryName = newValue as string;
                    if (_serviceContainer.QueryService.ValidateQueryName(newQueryName, out error))
                    {
                        fieldValues.Add(new KeyValuePair<DatamingQuerySummaryFieldType, object>(DatamingQuerySummaryFieldType.Name, newValue));
                    }
                    break;
            }
            if (!string.IsNullOrEmpty(error))
            {
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Flags are refreshed first because the serial check runs only when IsSerialNumberEditable
        /// is true. A failing check writes its message to SerialNumberError; a passing one leaves
        /// that property as it was.
        /// </summary>
        public virtual void ValidateDeviceModel(RadioBase device)
        {
            CheckDeviceModelEditable(device);
            string serialNumberError;
            if (device.IsSerialNumberEditable && !ValidateSerialNumber(device.SerialNumber, out serialNumberError))
            {
                device.SerialNumberError = serialNumberError;
            }
        }

        /// <summary>
        /// Serial number needs no MVO, a creatable job and not out of sync. Alias needs the last
        /// two of those. Group name needs only a creatable job, and comment needs no running job.
        /// </summary>
        public virtual void CheckDeviceModelEditable(RadioBase device)
        {
            device.IsSerialNumberEditable = ValidateSerialNumberEditable(device);
            device.IsRadioAliasEditable = ValidateRadioAliasEditable(device);
            device.IsGroupNameEditable = ValidateGroupNameEditable(device);
            device.IsCommentEditable = ValidateCommentEditable(device);
        }

        public virtual void ValidateTemplateModel(TemplateBase template)
        {
        }

        public bool IsJobNotRunning(JobStatus? jobStatus)
        {
            return _serviceContainer.RadioService.IsJobNotRunning(jobStatus);
        }

        public bool CanCreateJob(JobStatus? jobStatus)
        {
            return _serviceContainer.RadioService.CanCreateJob(jobStatus);
        }

        public bool IsRadioSwitchoverRequired(JobStatus? jobStatus, CruncherStatus? cruncherStatus)
        {
            return _serviceContainer.RadioService.IsRadioSwitchoverRequired(jobStatus, cruncherStatus);
        }

        public bool IsJobProcessingState(RadioBase radio)
        {
            return _serviceContainer.RadioService.IsJobProcessingState(radio.ToEntity());
        }

        /// <summary>
        /// Returns false as soon as one radio's job status blocks job creation; an empty list
        /// returns true.
        /// </summary>
        public bool CanDeleteRadio(IList<RadioBase> radios)
        {
            foreach (var radioBase in radios)
            {
                if (!CanCreateJob(radioBase.JobStatus))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Accepts every selection, including an empty one.
        /// </summary>
        public bool CanSelectMVO(IList<RadioBase> radios)
        {
            return true;
        }

        /// <summary>
        /// Compares only the first character of each model number, ignoring case under the current
        /// culture; for example, "A123" and "a999" count as the same. Any null or empty model
        /// number gives false. The list must hold at least one device, because element zero is read
        /// first.
        /// </summary>
        protected bool CheckDevicesIsTheSameModel(IList<RadioBase> selectedDevices)
        {
            if (string.IsNullOrEmpty(selectedDevices[0].ModelNumber))
            {
                return false;
            }
            var modelFamilyChar = selectedDevices[0].ModelNumber.Substring(0, 1);
            for (var i = 1; i < selectedDevices.Count; i++)
            {
                if (string.IsNullOrEmpty(selectedDevices[i].ModelNumber) ||
                    !string.Equals(modelFamilyChar, selectedDevices[i].ModelNumber.Substring(0, 1), System.StringComparison.CurrentCultureIgnoreCase))
                {
                    return false;
                }
            }
            return true;
        }

        public abstract bool ValidateWhenEditRadioColumn(RadioBase oldDevice, object newValue, string editedFieldName, out IList<KeyValuePair<DeviceFieldType, object>> fieldValues, out Radio validateRadio, out string error);

        public abstract bool ValidateRadioAlias(string alias, out string error);

        public abstract bool ValidateAllRadioFields(Radio radioBase, System.Collections.Generic.Dictionary<string, string> errorList);

        public abstract bool ValidateRadioWithMVOForImportCSV(ImportRadioFromCSVRequest CSVRequest, Radio radioBase, System.Collections.Generic.Dictionary<string, string> tempErrorList);

        public abstract bool ValidateSerialNumber(string serialNumber, out string error);

        public abstract bool ValidateNewRadio(RadioBase radio, out string error);
        #region Private Functions

        protected bool ValidateSerialNumberEditable(RadioBase d)
        {
            return EditableBeforeReading(d);
        }

        protected bool ValidateRadioAliasEditable(RadioBase d)
        {
            // true.Equals treats a null IsOutOfSync as not out of sync, so only an explicit true
            // blocks editing.
            return CanCreateJob(d.JobStatus) && !true.Equals(d.IsOutOfSync);
        }

        protected bool ValidateCommentEditable(RadioBase d)
        {
            return IsJobNotRunning(d.JobStatus);
        }

        protected bool ValidateGroupNameEditable(RadioBase d)
        {
            return CanCreateJob(d.JobStatus);
        }

        protected bool EditableBeforeReading(RadioBase d)
        {
            // Same as the alias rule, but it also requires LocalServiceUtility.HasMVO to be false
            // for the device.
            return !LocalServiceUtility.HasMVO(d) && CanCreateJob(d.JobStatus) && !true.Equals(d.IsOutOfSync);
        }

        #endregion
    }
}
