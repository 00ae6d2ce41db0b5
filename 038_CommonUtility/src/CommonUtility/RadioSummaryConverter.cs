/*
 * Copies values from a radio and its related entities (group, IP program system, last job, working
 * codeplug, template and configuration) into one summary row, either a RadioSummary entity or a
 * RadioSummaryDTO. The two overload pairs run the same steps: PopulateFromRadio fills the
 * radio-level columns and then hands the working codeplug to PopulateFromCodeplug. Each step calls
 * PopulateColumns, which uses reflection to find summary properties marked with a mapping
 * attribute. It copies a property's value only when the entity's type is the attribute's source
 * type or a subclass of it. The presence of each related entity is checked through
 * RadioSummaryDataContext, and when one is missing a few named columns are cleared explicitly.
 * Explicit assignments run after PopulateColumns, so they win over any mapped value for the same
 * property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace CommonUtility
{
    public static class RadioSummaryConverter
    {
        /// <summary>
        /// Returns without touching the summary when the context holds no radio. Otherwise it fills
        /// the columns in this order: radio, group, IP program system, last job, then the working
        /// codeplug and its template and configuration.
        /// </summary>
        public static void PopulateFromRadio(RadioSummary changedRadioSummary, RadioSummaryDataContext rsDataContext)
        {
            var radio = rsDataContext.Radio;
            if (radio == null)
            {
                return;
            }

            // This fills only the properties whose attribute names Radio's type or a base of it;
            // properties mapped from other entity types are left alone here.
            PopulateColumns(changedRadioSummary, radio);

            // Populate timestamp
            changedRadioSummary.Timestamp = radio.Timestamp;

            // Group to RadioSummary
            if (rsDataContext.GetGroup() != null)
            {
                // Presence is decided by the context's virtual getter, but the values are copied
                // from radio.Group itself.
                PopulateColumns(changedRadioSummary, radio.Group);
            }
            else
            {
                // PopulateColumns copies nothing when there is no group, so GroupName is cleared
                // by hand; any other group-mapped column keeps its earlier value.
                changedRadioSummary.GroupName = null;
            }

            // IPProgramSystem to RadioSummary
            //
            IPProgramSystem programSystem = rsDataContext.GetIPProgramSystem();
            // Once the columns are copied, the runtime type of the system picks
            // IPProgramSystemType. A system of none of the three listed types leaves
            // IPProgramSystemType as it was.
            if (programSystem != null)
            {
                PopulateColumns(changedRadioSummary, radio.IPProgramSystem);

                // determine System Type
                if (programSystem is IPProgramSystemOther)
                {
                    changedRadioSummary.IPProgramSystemType = IPProgramSystemType.Other;
                }
                else if (programSystem is IPProgramSystemDMR3)
                {
                    changedRadioSummary.IPProgramSystemType = IPProgramSystemType.DMR3;
                }
                else if (programSystem is IPProgramSystemLE)
                {
                    changedRadioSummary.IPProgramSystemType = IPProgramSystemType.LE;
                }
            }
            else
            {
                // IP system doesn't exist, null all related columns
                //
                changedRadioSummary.IPProgramSystemAlias = null;
                // Only the alias and the type are cleared; other columns mapped from
                // IPProgramSystem keep their earlier values.
                changedRadioSummary.IPProgramSystemType = null;
            }

            // LastJob to RadioSummary
            //
            var job = rsDataContext.GetReadWriteJob();

            // last job exists but is undefined
            PopulateColumns(changedRadioSummary, radio.LastJob);

            // The PopulateColumns call above runs whether or not a job exists and does nothing
            // when radio.LastJob is null. The timestamp, name and type are set only when the
            // context returns a job.
            if (job != null)
            {
                // last job exists and job information are defined
                changedRadioSummary.LastJobTimestamp = job.Timestamp;

                // With a job but no JobContainer, LastJobName and JobType keep their earlier
                // values.
                if (job.JobContainer != null)
                {
                    changedRadioSummary.LastJobName = job.JobContainer.JobName;
                    changedRadioSummary.JobType = job.JobContainer.JobType;
                }
            }

            // WorkingCodeplug to RadioSummary
            //
            var workingCodeplug = rsDataContext.GetWorkingCodeplug();
            // A null working codeplug makes PopulateFromCodeplug return at once, so every
            // codeplug, template and configuration column is left untouched.
            PopulateFromCodeplug(changedRadioSummary, workingCodeplug, rsDataContext);
        }

        /// <summary>
        /// Runs the same steps as the RadioSummary overload but goes through the IEntityDTO
        /// PopulateColumns, which resolves source types by name through typesMap. Keep the two
        /// overloads in step when changing either.
        /// </summary>
        public static void PopulateFromRadio(RadioSummaryDTO changedRadioSummary, RadioSummaryDataContext rsDataContext)
        {
            var radio = rsDataContext.Radio;
            if (radio == null)
            {
                return;
            }

            PopulateColumns(changedRadioSummary, radio);

            // Populate timestamp
            changedRadioSummary.Timestamp = radio.Timestamp;

            // Group to RadioSummary
            if (rsDataContext.GetGroup() != null)
            {
                PopulateColumns(changedRadioSummary, radio.Group);
            }
            else
            {
                changedRadioSummary.GroupName = null;
            }

            // IPProgramSystem to RadioSummary
            //
            IPProgramSystem programSystem = rsDataContext.GetIPProgramSystem();
            if (programSystem != null)
            {
                PopulateColumns(changedRadioSummary, radio.IPProgramSystem);

                // determine System Type
                if (programSystem is IPProgramSystemOther)
                {
                    changedRadioSummary.IPProgramSystemType = IPProgramSystemType.Other;
                }
                else if (programSystem is IPProgramSystemDMR3)
                {
                    changedRadioSummary.IPProgramSystemType = IPProgramSystemType.DMR3;
                }
                else if (programSystem is IPProgramSystemLE)
                {
                    changedRadioSummary.IPProgramSystemType = IPProgramSystemType.LE;
                }
            }
            else
            {
                // IP system doesn't exist, null all related columns
                //
                changedRadioSummary.IPProgramSystemAlias = null;
                changedRadioSummary.IPProgramSystemType = null;
            }

            // LastJob to RadioSummary
            //
            var job = rsDataContext.GetReadWriteJob();

            // last job exists but is undefined
            PopulateColumns(changedRadioSummary, radio.LastJob);

            if (job != null)
            {
                // last job exists and job information are defined
                changedRadioSummary.LastJobTimestamp = job.Timestamp;

                if (job.JobContainer != null)
                {
                    changedRadioSummary.LastJobName = job.JobContainer.JobName;
                    changedRadioSummary.JobType = job.JobContainer.JobType;
                }
            }

            // WorkingCodeplug to RadioSummary
            //
            var workingCodeplug = rsDataContext.GetWorkingCodeplug();
            PopulateFromCodeplug(changedRadioSummary, workingCodeplug, rsDataContext);
        }

        /// <summary>
        /// Resolves the type names in SummaryFieldMapper attributes to types, using the default
        /// case-sensitive string comparer. Every name an attribute uses must be a key here, because
        /// the indexer throws KeyNotFoundException for a missing name. The RadioActivityStatus key
        /// is a literal that maps to the type in the EntityModel.EntityModel namespace.
        /// </summary>
        private static readonly Dictionary<string, Type> typesMap = new Dictionary<string, Type>() {
            { nameof(APXCodeplug), typeof(APXCodeplug) },
            { nameof(APXRadio), typeof(APXRadio) },
            { nameof(Codeplug), typeof(Codeplug) },
            { nameof(Configuration), typeof(Configuration) },
            { nameof(Group), typeof(Group) },
            { nameof(IPProgramSystem), typeof(IPProgramSystem) },
            { nameof(Job), typeof(Job) },
            { nameof(MatrixCodeplug), typeof(MatrixCodeplug) },
            { nameof(MatrixRadio), typeof(MatrixRadio) },
            { nameof(TELTERACodeplug), typeof(TELTERACodeplug) },
            { nameof(TELTERAHomeSet), typeof(TELTERAHomeSet) },
            { nameof(TELTERARadio), typeof(TELTERARadio) },
            { nameof(Radio), typeof(Radio) },
            { "RadioActivityStatus", typeof(Pritatro.CommonCPS.Server.EntityModel.EntityModel.RadioActivityStatus) },
            { nameof(ReadWriteJob), typeof(ReadWriteJob) },
            { nameof(Template), typeof(Template) }
        };

        /// <summary>
        /// IsHasPba is true for any TELTERACodeplug, or for any codeplug whose FileUuid has a
        /// value. For example, a non-TELTERA codeplug with a null FileUuid gives false.
        /// </summary>
        public static void PopulateFromCodeplug(RadioSummary changedRadioSummary, Codeplug codeplug, RadioSummaryDataContext rsDataContext)
        {
            if (codeplug == null)
            {
                return;
            }

            PopulateColumns(changedRadioSummary, codeplug);

            // populate IsHasPba
            changedRadioSummary.IsHasPba = codeplug is TELTERACodeplug || codeplug.FileUuid.HasValue;

            // populate WorkingCodeplugTimestamp
            changedRadioSummary.WorkingCodeplugTimestamp = codeplug.Timestamp;

            // populate from template
            if (rsDataContext.GetTemplate(codeplug) != null)
            {
                // Template-mapped columns are filled first, and then TemplateName and
                // TemplateTimestamp are set explicitly, so they always hold the template's own
                // Name and Timestamp.
                PopulateColumns(changedRadioSummary, codeplug.Template);

                // custom columns
                changedRadioSummary.TemplateName = codeplug.Template.Name;
                changedRadioSummary.TemplateTimestamp = codeplug.Template.Timestamp;
            }
            else
            {
                // Without a template only these two columns are cleared; other template-mapped
                // columns keep their earlier values.
                changedRadioSummary.TemplateName = null;
                changedRadioSummary.TemplateTimestamp = null;
            }

            // populate from configuration
            var config = rsDataContext.GetConfiguration(codeplug);
            // ConfigurationUuid, the options list and the name are read from the codeplug, not
            // from the config returned by the context. CurrentConfigurationVersionStamp changes
            // only when ConfigurationExt exists; otherwise it keeps its earlier value.
            if (config != null)
            {
                PopulateColumns(changedRadioSummary, config);

                changedRadioSummary.ConfigurationUuid = codeplug.ConfigurationUuid;
                changedRadioSummary.ConfigurationOptionsList = codeplug.ConfigurationOptionsList;

                changedRadioSummary.ConfigurationName = codeplug.Configuration.Name;
                if (config.ConfigurationExt != null)
                    changedRadioSummary.CurrentConfigurationVersionStamp = config.ConfigurationExt.VersionStamp;
            }
            else
            {
                // Without a configuration the name and both version stamps are cleared, but
                // ConfigurationUuid and ConfigurationOptionsList keep their earlier values.
                changedRadioSummary.ConfigurationName = null;
                changedRadioSummary.OriginalConfigurationVersionStamp = null;
                changedRadioSummary.CurrentConfigurationVersionStamp = null;
            }
        }

        /// <summary>
        /// Mirrors the RadioSummary overload step for step, using the DTO mapping path in
        /// PopulateColumns.
        /// </summary>
        public static void PopulateFromCodeplug(RadioSummaryDTO changedRadioSummary, Codeplug codeplug, RadioSummaryDataContext rsDataContext)
        {
            if (codeplug == null)
            {
                return;
            }

            PopulateColumns(changedRadioSummary, codeplug);

            // populate IsHasPba
            changedRadioSummary.IsHasPba = codeplug is TELTERACodeplug || codeplug.FileUuid.HasValue;

            // populate WorkingCodeplugTimestamp
            changedRadioSummary.WorkingCodeplugTimestamp = codeplug.Timestamp;

            // populate from template
            if (rsDataContext.GetTemplate(codeplug) != null)
            {
                PopulateColumns(changedRadioSummary, codeplug.Template);

                // custom columns
                changedRadioSummary.TemplateName = codeplug.Template.Name;
                changedRadioSummary.TemplateTimestamp = codeplug.Template.Timestamp;
            }
            else
            {
                changedRadioSummary.TemplateName = null;
                changedRadioSummary.TemplateTimestamp = null;
            }

            // populate from configuration
            var config = rsDataContext.GetConfiguration(codeplug);
            if (config != null)
            {
                PopulateColumns(changedRadioSummary, config);

                changedRadioSummary.ConfigurationUuid = codeplug.ConfigurationUuid;
                changedRadioSummary.ConfigurationOptionsList = codeplug.ConfigurationOptionsList;

                changedRadioSummary.ConfigurationName = codeplug.Configuration.Name;
                if (config.ConfigurationExt != null)
                    changedRadioSummary.CurrentConfigurationVersionStamp = config.ConfigurationExt.VersionStamp;
            }
            else
            {
                changedRadioSummary.ConfigurationName = null;
                changedRadioSummary.OriginalConfigurationVersionStamp = null;
                changedRadioSummary.CurrentConfigurationVersionStamp = null;
            }
        }


        /// <summary>
        /// Populates properties of Radio Summary that have SummaryFieldDefinition attribute, from the entity matching source entity type
        /// </summary>
        /// <param name="summary"></param>
        /// <param name="entity"></param>
        public static void PopulateColumns(IEntity summary, IEntity entity)
        {
            // A null summary or entity is a no-op, so callers can pass navigation properties that
            // may be unset.
            if (summary == null || entity == null)
            {
                return;
            }

            var sumType = summary.GetType();
            var entType = entity.GetEntityType();

            // iterate in radio summary properties
            var sumFields = sumType.GetProperties().Where(prop => prop.IsDefined(typeof(SummaryFieldDefinition), false));
            // A property is selected by IsDefined, and then only the first SummaryFieldDefinition
            // returned by GetCustomAttributes is used.
            foreach (var prop in sumFields)
            {
                // get attribute instance
                var descriptor = (SummaryFieldDefinition[])prop.GetCustomAttributes(typeof(SummaryFieldDefinition), true);
                if (descriptor.FirstOrDefault() is SummaryFieldDefinition attr)
                {
                    // check type of source entity
                    if (entType == attr.SourceEntityType || entType.IsSubclassOf(attr.SourceEntityType))
                    {
                        // set value
                        var value = entType.GetProperty(attr.SourceEntityPropertyName).GetValue(entity, null);
                        // The value is written without conversion, so the source property's type
                        // must be assignable to the summary property, or SetValue throws
                        // ArgumentException. If no property has the name in
                        // SourceEntityPropertyName, GetProperty returns null here.
                        prop.SetValue(summary, value, null);
                    }
                }
            }
        }

        /// <summary>
        /// Populates properties of Radio Summary that have SummaryFieldMapper attribute from the entity matching source entity type
        /// </summary>
        /// <param name="summary"></param>
        /// <param name="entity"></param>
        public static void PopulateColumns(IEntityDTO summary, IEntity entity)
        {
            // Works like the IEntity overload, but the attribute names its source type as a
            // string, which is resolved through typesMap.
            if (summary == null || entity == null)
            {
                return;
            }

            var sumType = summary.GetType();
            var entType = entity.GetEntityType();

            // iterate in radio summary properties
            var sumFields = sumType.GetProperties().Where(prop => prop.IsDefined(typeof(SummaryFieldMapper), false));
            foreach (var prop in sumFields)
            {
                // get attribute instance
                var descriptor = (SummaryFieldMapper[])prop.GetCustomAttributes(typeof(SummaryFieldMapper), true);
                if (descriptor.FirstOrDefault() is SummaryFieldMapper attr)
                {
                    // check type of source entity
                    Type sourceEntityType = typesMap[attr.SourceEntityType];
                    // For example, a SourceEntityType of "Codeplug" resolves to typeof(Codeplug),
                    // so this matches a Codeplug or any subclass of Codeplug.
                    if (entType == sourceEntityType || entType.IsSubclassOf(sourceEntityType))
                    {
                        // set value
                        var value = entType.GetProperty(attr.SourceEntityPropertyName)?.GetValue(entity, null);
                        // When the source has no property with that name, the null-conditional
                        // call yields null, and null is written to the DTO property.
                        prop.SetValue(summary, value, null);
                    }
                }
            }
        }
    }
}
