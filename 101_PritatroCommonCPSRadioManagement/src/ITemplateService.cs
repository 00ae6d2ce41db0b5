/*
 * Declares the template service a PAC offers: parsing a template file, importing or saving it,
 * finding it by name, editing its fields, deleting it, and prechecking and applying it to a radio.
 * The two preparation methods below produce the RadioInfoForApplyTemplate and ValidateEntitySet
 * that ApplyTemplateToRadio takes.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Enums;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// The template service of a PAC: finding, saving, editing and deleting templates, and
    /// checking and applying a template to a radio.
    /// </summary>
    public interface ITemplateService : IService
    {
        /// <summary>
        /// The result pairs the summary of the radio with the summary of the template that was
        /// applied.
        /// </summary>
        KeyValuePair<RadioSummaryDTO, TemplateSummary> ApplyTemplateToRadio(Guid batchJobContainerUuid, Guid templateUuid, RadioInfoForApplyTemplate radioInfo, string batchOpName, ValidateEntitySet entitySet);
        bool CloneCheck(Template template, Radio rd, CommandType? cmdType = null);
        bool DeleteTemplate(Guid batchJobContainer, TemplateBase template);
        TemplateSummary ImportToServer(Guid jobContainerGuid, string filePath, Template template);
        Template ParseTemplateFile(string filePath, string password, bool ignorPwdValidation = false);
        /// <summary>
        /// Like PrecheckForApplyTemplate, this method reports failure two ways: a false result and
        /// a message in error.
        /// </summary>
        bool PrecheckForSelectTemplate(Radio rawDevice, RadioBase device, out string error);
        void EditTemplate(TemplateBase temp, out string error);
        /// <summary>
        /// The template is named by its uuid and timestamp rather than by an entity. Field changes
        /// arrive as pairs keyed by TemplateFieldType.
        /// </summary>
        TemplateSummary EditTemplateFields(Guid uuid, byte[] timeStamp, IList<KeyValuePair<TemplateFieldType, object>> fieldValues);
        string GetArchieveFileTypeOfPAC();
        RadioInfoForApplyTemplate GetRadioInfoForApplyTemplate(Radio rd, Template rawTemplate);
        /// <summary>
        /// Returns the licence features, and also hands back cfsModelType through an out parameter.
        /// </summary>
        IList<RadioFeatureRequest> GetRadioLicenseFeatures(Radio radio, Template target, out int cfsModelType);
        Template GetTemplateByName(string templateName);
        ValidateEntitySet GetValidateEntitySetForApplyTemplate(Radio rd, Template rawTemplate);
        bool PrecheckForApplyTemplate(Template rawTemplate, Radio rawRadio, CommandType cmdType, Guid orignalTemplateUuid, RadioBase localDevices, out string error);
        TemplateSummary SaveTemplate(Template temp, byte[] fileContent);
        /// <summary>
        /// Takes only a uuid and returns nothing, unlike DeleteTemplate, which reports a bool.
        /// </summary>
        void TryDeleteTemplate(Guid templateUuid);
    }
}
