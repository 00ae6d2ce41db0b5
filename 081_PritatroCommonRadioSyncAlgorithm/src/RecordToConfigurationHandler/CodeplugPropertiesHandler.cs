/*
 * Gathers codeplug properties as a flat dictionary from property name to value, stored in
 * dataSource under the record's type. Each record's field items are written by FieldID, so records
 * merged one after another add up their properties, and a repeated FieldID keeps the last value
 * written.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Diagnostics.CodeAnalysis;

namespace Pritatro.Common.RadioSyncAlgorithm.RecordToConfigurationHandler
{
    /// <summary>
    /// Codeplug Properties Handler
    /// </summary>
    internal class CodeplugPropertiesHandler : IMergeHandler
    {
        /// <summary>
        /// Merger
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="record"></param>
        internal override void Merger(Dictionary<SyncDataTypes, Object> dataSource, SyncRecordShell record)
        {
            Dictionary<string, Object> codeplugProperties = null;
            Object tempValue;
            if (dataSource.TryGetValue(record.TargetEntityType, out tempValue))
            {
                codeplugProperties = tempValue as Dictionary<string, Object>;
            }
            else {
                // The first record of the type creates the dictionary and registers it, so later
                // records add to the same instance.
                codeplugProperties = new Dictionary<string, Object>();
                dataSource.Add(record.TargetEntityType, codeplugProperties);
            }

            foreach (SyncData_FieldItem item in record.FieldItems)
            {
                // The indexer adds new names and overwrites existing ones. For example, a later
                // item with the same FieldID replaces the earlier value.
                codeplugProperties[item.FieldID] = item.FieldValue;
            }
        }
    }
}
