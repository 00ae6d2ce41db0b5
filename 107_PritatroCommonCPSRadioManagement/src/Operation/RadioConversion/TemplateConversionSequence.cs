/*
 * Converts a template into a configuration by building a radio from the template's archive file
 * and submitting an import job to the server. ConvertTemplate first fetches conversion data for
 * the template, then stops with an error if that data is missing, has no archive file, or already
 * points to a configuration. The radio's codeplug configuration takes the template's name and
 * comment before being sent with a timestamp check on the template. The lookup and radio creation
 * use the shared ServerAccessor and MigrationOpUtility instances, while the import goes through
 * the accessor given to the constructor.
 */
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.Operation.Migration;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using Pritatro.Common.LegacyCustomException;
using Configuration = Pritatro.CommonCPS.Server.EntityModel.Configuration;
namespace Pritatro.CommonCPS.RadioManagement.Operation.RadioConversion
{
    public class TemplateConversionSequence : AbstractConversionSequence, ITemplateConversionSequence
    {
        public TemplateConversionSequence()
        {

        }

        public TemplateConversionSequence(IServerAccessor serverAccessor
            ,IMigrationOpUtility migrationOpUtility)
            : base(serverAccessor, migrationOpUtility)
        {
        }

        public ConfigurationViewSummary ConvertTemplate(TemplateBase template, Guid? jobContainerGuid)
        {
            Radio radio = null;
            Configuration conversionConfig = null;
            string conversionConfigName = string.Empty;

            // The lookup is keyed by TemplateID and carries the template's timestamp.
            RadioConversionRelationshipParameter para = new RadioConversionRelationshipParameter()
            {
                UuidType = ProcessType.CODEPLUG,
                Uuid = template.TemplateID,
                Timestamp=template.TimeStamp
            };

            ConvertTRadioInfo info = ServerAccessor.GetInstance(true, false).GetConvertTRadioFileInfo(para);

            if (info == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ConvertTemplateDataNotFound);
            }

            if (info.ArchiveFileUuid == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ExportError);
            }

            // A non-null ConfigurationUuid means a configuration already exists for this template.
            // That case is raised as a conflict naming both the template and the existing
            // configuration, so only templates without one are converted.
            if (info.ConfigurationUuid == null)
            {
                conversionConfigName = template.Name;
                radio = MigrationOpUtility.Instance.CreateConversionRadioByArchiveFile(info);
            }
            else
            {
                //Conflict
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.ConvertTemplateConfigurationConflict,template.Name,info.ConfigurationName));
            }

            // When the archive gives no radio or no codeplug configuration, conversionConfig stays
            // null and the import job is still sent without a configuration.
            if (radio != null && radio.WorkingCodeplug != null && radio.WorkingCodeplug.Configuration != null)
            {
                conversionConfig = radio.WorkingCodeplug.Configuration;
                conversionConfig.ConfigurationBaseName = conversionConfigName;
                conversionConfig.Comment = template.Comments;
            }

            ValidateEntitySet validateEntitySet = new ValidateEntitySet();
            // Validation uses template.ID, not the TemplateID used for the lookup, along with the
            // template's timestamp.
            ValidatedField validatedField = new ValidatedField(template.ID.Value, ValidateFieldType.TEMPLATE,
                template.TimeStamp);
            validateEntitySet.ValidateEntityList.Add(validatedField);

            ImportCFGFromTemplateOpJobParameter importCFGFromTemplateOpJob = new ImportCFGFromTemplateOpJobParameter()
            {
                BatchJobContainerUuid = jobContainerGuid != null ? (Guid)jobContainerGuid : Guid.Empty,
                JobType = JobType.ImportCFGFromTemplate,
                JobDescription = template.Name,
                Configuration = conversionConfig,
                ValidateEntitySets = validateEntitySet,
                TemplateName = template.Name
            };

            return _serverAccessor.ImportCFGFromTemplate(importCFGFromTemplateOpJob);
        }


    }
}
