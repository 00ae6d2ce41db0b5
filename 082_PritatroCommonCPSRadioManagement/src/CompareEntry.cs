/*
 * Runs four kinds of compare. Each entry point has ConfigurationBuilder produce a source and a
 * target configuration, gives each a cache recording where it came from and an alias for display,
 * and passes everything to Compare. Compare tags a new CompareResult with the mode and both
 * caches, runs a Comparator over the two configurations with it, and posts it with the aliases to
 * the shared summaries context. Only the plain configuration compare passes false to the
 * Comparator and leaves RadioID unset.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels;

using EntityModelRadio = Pritatro.CommonCPS.Server.EntityModel.Radio;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Builds the two configurations of a compare mode, compares them and posts the result to the
    /// shared compare context. Runs on CompareBatchOperation's worker.
    /// </summary>
    internal static class CompareEntry
    {
        /// <summary>
        /// The caches carry both radio IDs, and the radios' serial numbers label the result.
        /// </summary>
        internal static void CompareAssignedConfiguration(RadioBase source, RadioBase target)
        {
            var sourceConfig = ConfigurationBuilder.GetAssignedConfiguration(source);
            var targetConfig = ConfigurationBuilder.GetAssignedConfiguration(target);
            Compare(CompareMode.AssignedConfiguration, true, sourceConfig, targetConfig,
                new CompareCache { ConfigID = sourceConfig.ID.ToString(), RadioID = source.ID.ToString() },
                new CompareCache { ConfigID = targetConfig.ID.ToString(), RadioID = target.ID.ToString() },
                source.SerialNumber, target.SerialNumber);
        }

        internal static void CompareLastProgrammedPBA(Guid sourceRadioId, Guid targetRadioId)
        {
            EntityModelRadio sourceRadio, targetRadio;
            // Each pair holds the rebuilt radio and configuration; the out radio feeds TempCache
            // and supplies the serial number used as alias.
            var source = ConfigurationBuilder.GetConfigByLastProgrammedPBA(sourceRadioId, out sourceRadio);
            var target = ConfigurationBuilder.GetConfigByLastProgrammedPBA(targetRadioId, out targetRadio);
            Compare(CompareMode.LastProgrammed, true, source.Value, target.Value,
                TempCache(source, sourceRadio), TempCache(target, targetRadio), sourceRadio.SerialNumber, targetRadio.SerialNumber);
        }

        internal static void CompareConfiguration(Configuration source, Configuration target)
        {
            var sourceConfig = ConfigurationBuilder.GetConfigurationByConfig(source);
            var targetConfig = ConfigurationBuilder.GetConfigurationByConfig(target);
            // Aliases are the names of the built configurations rather than those of the
            // arguments.
            Compare(CompareMode.Configuration, false, sourceConfig, targetConfig,
                new CompareCache { ConfigID = sourceConfig.ID.ToString() },
                new CompareCache { ConfigID = targetConfig.ID.ToString() },
                sourceConfig.Name, targetConfig.Name);
        }

        internal static void CompareJobHistory(HistoricalJob source, HistoricalJob target)
        {
            EntityModelRadio sourceRadio, targetRadio;
            var sourceConfig = ConfigurationBuilder.GetConfigByHistoryJob(source, out sourceRadio);
            var targetConfig = ConfigurationBuilder.GetConfigByHistoryJob(target, out targetRadio);
            // Built like the last-programmed compare, but labelled by the jobs' super job names.
            Compare(CompareMode.HistoryJob, true, sourceConfig.Value, targetConfig.Value,
                TempCache(sourceConfig, sourceRadio), TempCache(targetConfig, targetRadio), source.SuperJobName, target.SuperJobName);
        }

        /// <summary>
        /// The cache of a configuration rebuilt from a codeplug file: the parsed radio and its
        /// configuration are kept so that the compare copy can be saved or reopened.
        /// </summary>
        private static CompareCache TempCache(KeyValuePair<EntityModelRadio, Configuration> built, EntityModelRadio orgRadio)
        {
            // RadioID comes from the rebuilt radio, while the Temp fields come from the out radio
            // and its current codeplug, so both sides are kept.
            return new CompareCache
            {
                ConfigID = built.Value.ID.ToString(),
                RadioID = built.Key.Uuid.ToString(),
                TempOrgRadio = orgRadio,
                TempOrgConfiguration = orgRadio.CurrentCodeplug.Configuration,
            };
        }

        private static void Compare(CompareMode mode, bool configWithMVO, Configuration source, Configuration target,
            CompareCache sourceCache, CompareCache targetCache, string sourceAlias, string targetAlias)
        {
            var compareResult = new CompareResult { Mode = mode, SourceCache = sourceCache, TargetCache = targetCache };
            // compareResult is posted right after this call, so only what the Comparator records
            // in it reaches the summaries.
            new Comparator(configWithMVO).CompareConfiguration(source, target, compareResult);
            CompareResultSummariesContext.GetInstance().SetCompareResultToContext(compareResult, sourceAlias, targetAlias);
        }
    }
}
