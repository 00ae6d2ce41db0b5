/*
 * Builds the ValidateEntitySet objects passed along with radio, configuration, teleport set and IP
 * program system operations. Each public method picks one private BuildBasicEntitySet overload by
 * argument type. That overload makes a set whose RelatedObject and single ValidatedField carry the
 * same uuid and field type, with the field also holding the entity's timestamp. Only the
 * delete-device path appends more fields: the radio's last job and its working codeplug.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Being internal and static, this helper is visible only inside its own assembly and keeps no
    /// state; every call builds a new set and list.
    /// </summary>
    internal static class ValidateEntityBuilder
    {
        /// <summary>
        /// The list is filled in a fixed order: the radio first, then its last job, then its
        /// working codeplug. Each of the last two is added only when its uuid is set, so a radio
        /// with neither yields a single field.
        /// </summary>
        public static ValidateEntitySet CreateValidateEntityForDeleteDevice(Radio device)
        {
            var entitySet = BuildBasicEntitySet(device);
            AddJobEntity(device, entitySet);
            AddWorkingCpEntity(device, entitySet);
            return entitySet;
        }

        public static ValidateEntitySet CreateValidateEntityForDeleteConfiguration(ConfigurationViewSummary configuration)
        {
            return BuildBasicEntitySet(configuration);
        }

        public static ValidateEntitySet CreateValidateEntityForSaveAndApplyTempConfiguration(Radio radio)
        {
            return BuildBasicEntitySet(radio);
        }

        public static ValidateEntitySet CreateValidateEntityForApplyConfiguration(Radio device, ConfigurationViewSummary configuration)
        {
            return BuildBasicEntitySet(configuration);
        }

        public static ValidateEntitySet CreateValidateEntityForDeleteTelePortSet(RecordSummary emItem)
        {
            return BuildBasicEntitySet(emItem);
        }

        public static ValidateEntitySet CreateValidateEntityForApplyIPProgramSystem(Radio radio, IPProgramSystem sys)
        {
            return BuildBasicEntitySet(sys);
        }

        #region Help methods

        /// <summary>
        /// The uuid comes from WorkingCodeplugUuid but the timestamp comes from the WorkingCodeplug
        /// object. That object must therefore be loaded whenever the uuid has a value, or reading
        /// its Timestamp throws a NullReferenceException.
        /// </summary>
        private static void AddWorkingCpEntity(Radio device, ValidateEntitySet entitySet)
        {
            if (device.WorkingCodeplugUuid != null)
            {
                ValidatedField field = new ValidatedField()
                {
                    Uuid = device.WorkingCodeplugUuid.Value,
                    Type = ValidateFieldType.VirtualCodeplug,
                    Timestamp = device.WorkingCodeplug.Timestamp
                };
                entitySet.ValidateEntityList.Add(field);
            }
        }

        /// <summary>
        /// Same pattern as the working codeplug: the uuid comes from LastJobUuid and the timestamp
        /// from the LastJob object, which must be loaded whenever the uuid is set.
        /// </summary>
        private static void AddJobEntity(Radio device, ValidateEntitySet entitySet)
        {
            if (device.LastJobUuid != null)
            {
                ValidatedField field = new ValidatedField()
                {
                    Uuid = device.LastJobUuid.Value,
                    Type = ValidateFieldType.Job,
                    Timestamp = device.LastJob.Timestamp
                };
                entitySet.ValidateEntityList.Add(field);
            }
        }

        /// <summary>
        /// The radio's own uuid fills both RelatedObject and the field's Uuid, both typed Radio, so
        /// the set describes one radio at one timestamp.
        /// </summary>
        private static ValidateEntitySet BuildBasicEntitySet(Radio device)
        {
            var entitySet = new ValidateEntitySet
            {
                RelatedObject = device.Uuid,
                Type = ValidateFieldType.Radio,
                ValidateEntityList = new List<ValidatedField>()
            };

            // add relative entity to validate
            ValidatedField field = new ValidatedField()
            {
                Uuid = device.Uuid,
                Type = ValidateFieldType.Radio,
                Timestamp = device.Timestamp
            };
            entitySet.ValidateEntityList.Add(field);
            return entitySet;
        }

        /// <summary>
        /// Configurations use the WorkingConfiguration field type for both the set and its field.
        /// </summary>
        private static ValidateEntitySet BuildBasicEntitySet(ConfigurationViewSummary configuration)
        {
            var entitySet = new ValidateEntitySet
            {
                RelatedObject = configuration.Uuid,
                Type = ValidateFieldType.WorkingConfiguration,
                ValidateEntityList = new List<ValidatedField>()
            };

            // add relative entity to validate
            ValidatedField field = new ValidatedField()
            {
                Uuid = configuration.Uuid,
                Type = ValidateFieldType.WorkingConfiguration,
                Timestamp = configuration.Timestamp
            };
            entitySet.ValidateEntityList.Add(field);
            return entitySet;
        }

        /// <summary>
        /// The record's UUID is a string parsed with new Guid twice. A null string throws
        /// ArgumentNullException and a badly formed one throws FormatException before any set is
        /// returned.
        /// </summary>
        private static ValidateEntitySet BuildBasicEntitySet(RecordSummary emItem)
        {
            var entitySet = new ValidateEntitySet
            {
                RelatedObject = new Guid(emItem.UUID),
                Type = ValidateFieldType.TelePortSet,
                ValidateEntityList = new List<ValidatedField>()
            };

            // add relative entity to validate
            ValidatedField field = new ValidatedField()
            {
                Uuid = new Guid(emItem.UUID),
                Type = ValidateFieldType.TelePortSet,
                Timestamp = emItem.Timestamp
            };
            entitySet.ValidateEntityList.Add(field);
            return entitySet;
        }

        private static ValidateEntitySet BuildBasicEntitySet(IPProgramSystem sys)
        {
            var entitySet = new ValidateEntitySet
            {
                RelatedObject = sys.Uuid,
                Type = ValidateFieldType.IPProgramSystem,
                ValidateEntityList = new List<ValidatedField>()
            };

            // add relative entity to validate
            ValidatedField field = new ValidatedField()
            {
                Uuid = sys.Uuid,
                Type = ValidateFieldType.IPProgramSystem,
                Timestamp = sys.Timestamp
            };
            entitySet.ValidateEntityList.Add(field);
            return entitySet;
        }
        #endregion
    }
}
