/*
 * Declares the UI checks, grouped by what they guard. Column edits of templates, queries and
 * radios return a bool and put out typed field values and an error text. The whole-model checks of
 * devices and templates return nothing. The remaining checks answer yes or no for a job status or
 * a list of radios.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// The UI-side checks of radios, templates and queries that the commands and batch operations
    /// run before they change anything.
    /// </summary>
    public interface IValidationUiServiceBase
    {
        /// <summary>
        /// The old object, the new value and the edited field's name go in. fieldValues pairs each
        /// field type with its value.
        /// </summary>
        bool ValidateWhenEditTemplateColumn(TemplateBase oldTemplate, object newValue, string editedFieldName,
            out IList<KeyValuePair<TemplateFieldType, object>> fieldValues, out string error);

        bool ValidateWhenEditQueryColumn(Query oldQuery, object newValue, string editedFieldName,
            out IList<KeyValuePair<DatamingQuerySummaryFieldType, object>> fieldValues, out string error);

        void ValidateDeviceModel(RadioBase device);

        void ValidateTemplateModel(TemplateBase template);

        /// <summary>
        /// The job status is nullable, so the check must also answer for a radio with no status.
        /// </summary>
        bool CanCreateJob(JobStatus? jobStatus);

        bool IsRadioSwitchoverRequired(JobStatus? jobStatus, CruncherStatus? cruncherStatus);

        bool CanDeleteRadio(IList<RadioBase> radios);

        bool CanSelectMVO(IList<RadioBase> radios);

        /// <summary>
        /// The radio edit also puts out a Radio, validateRadio, alongside its field values.
        /// </summary>
        bool ValidateWhenEditRadioColumn(RadioBase oldDevice, object newValue, string editedFieldName,
            out IList<KeyValuePair<DeviceFieldType, object>> fieldValues, out Radio validateRadio, out string error);

        bool ValidateAllRadioFields(Radio radioBase, Dictionary<string, string> errorList);

        bool ValidateRadioWithMVOForImportCSV(ImportRadioFromCSVRequest CSVRequest, Radio radioBase, Dictionary<string, string> tempErrorList);

        bool ValidateNewRadio(RadioBase radio, out string error);
    }
}
