/*
 * Converts a single radio from T mode to C mode by submitting a conversion job to the server.
 * ConvertRadio takes an already built radio or, when none is passed, builds one from the device's
 * working template through ConvertTemplateInCPSAndCreateRadio. It then sends the job with a
 * validation entry for the device's timestamp and copies the radio onto the returned result. Both
 * server calls go through the accessor and migration utility handed to the base constructor.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System;

namespace Pritatro.CommonCPS.RadioManagement.Operation.RadioConversion
{
    public class RadioConversionSequence : AbstractConversionSequence, IRadioConversionSequence
    {
        public RadioConversionSequence()
        {

        }

        public RadioConversionSequence(IServerAccessor serverAccessor 
            ,IMigrationOpUtility migrationOpUtility)
            : base(serverAccessor, migrationOpUtility)
        {
        }


        /// <summary>
        /// convertedRadio is still null when none is passed and the device has no working template
        /// (null or Guid.Empty); the job is then sent with Radio set to null.
        /// </summary>
        public RadioConvertionResult ConvertRadio(RadioBase device, Guid? jobContainerGuid, Guid? rwJobContainerUuid, Radio convertedRadio = null)
        {
            if (convertedRadio == null)
            {
                if (device.WorkingTemplateUuid != null && device.WorkingTemplateUuid != Guid.Empty)
                {
                    convertedRadio = ConvertTemplateInCPSAndCreateRadio(device);
                }
            }
            
            // Sends the device UUID and its RadioTimestamp so the server can check the device
            // against the version the caller read.
            ValidateEntitySet validateEntitySet = new ValidateEntitySet();
            ValidatedField validatedField = new ValidatedField(device.DeviceUuid, ValidateFieldType.DEVICE,
                device.RadioTimestamp);
            validateEntitySet.ValidateEntityList.Add(validatedField);

            var radioConvertionOpJobParameter = new RadioConvertionOpJobParameter()
            {
                BatchJobContainerUuid = jobContainerGuid != null ? (Guid)jobContainerGuid : Guid.Empty,
                RadioUuid = device.DeviceUuid,
                Radio = convertedRadio,
                JobType = JobType.RadioConvertion,
                JobDescription = device.SerialNumber,
                ReadWriteJobContainerUuid = rwJobContainerUuid,
                ValidateEntitySets = validateEntitySet
            };

            var convertResult = _serverAccessor.ConvertRadioFromTModeToCMode(radioConvertionOpJobParameter);
            // The radio built or passed here is attached to the result so the caller gets the same
            // object; a null result is returned as it is.
            if (convertResult != null)
            {
                convertResult.ConvertedRadio = convertedRadio;
            }

            return convertResult;
        }

        /// <summary>
        /// Looks up the conversion data by device UUID and builds a radio from its archive file,
        /// relabelled as a T-mode radio carrying the template's name and comment.
        /// </summary>
        private Radio ConvertTemplateInCPSAndCreateRadio(RadioBase device)
        {
            RadioConversionRelationshipParameter para = new RadioConversionRelationshipParameter()
            {
                UuidType = ProcessType.DEVICE,
                Uuid = device.DeviceUuid,
            };

            ConvertTRadioInfo info = _serverAccessor.GetConvertTRadioFileInfo(para);
            Radio conversionRadio;

            // No conversion data and no archive file are reported with different error codes.
            if (info == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ConvertTemplateNotFoundData);
            }

            if (info.ArchiveFileUuid == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ExportError);

            }

            string templateName = info.TemplateName;
            string templateComment =info.TemplateComment;

            conversionRadio = _migrationOpUtility.CreateConversionRadioByArchiveFile(info);
            // If the archive yields no radio, or one with no codeplug configuration, it is
            // returned unchanged, or null, without these settings.
            if (conversionRadio != null && conversionRadio.WorkingCodeplug != null && conversionRadio.WorkingCodeplug.Configuration != null)
            {
                conversionRadio.WorkMode = WorkMode.TMO;
                // DeviceID is taken from the serial number read out of the archive.
                conversionRadio.DeviceID = conversionRadio.SerialNumber;

                conversionRadio.WorkingCodeplug.Configuration.ConfigurationBaseName = templateName;
                conversionRadio.WorkingCodeplug.Configuration.Comment = templateComment;
            }

            return conversionRadio;

        }

    }
}
