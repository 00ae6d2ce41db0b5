using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.Common.RadioSyncAlgorithm.RecordToConfigurationHandler
{
    /// <summary>
    /// Entity Class Merge Handler
    /// </summary>
    abstract internal class IMergeHandler
    {
        /// <summary>
        /// Merger
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="record"></param>
        abstract internal void Merger(Dictionary<SyncDataTypes, Object> dataSource, SyncRecordShell record);
        /// <summary>
        /// Merger
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="record"></param>
        /// <param name="parentUuid"></param>
        internal void Merger(Dictionary<SyncDataTypes, Object> dataSource, SyncRecordShell record, Guid? parentUuid)
        {
            // With no parent UUID the per-type Merger runs. With one, MergerWithParent runs
            // instead, never both.
            if (!parentUuid.HasValue)
            {
                Merger(dataSource, record);
            }
            else
            {
                // The base MergerWithParent does nothing, so a record with a parent UUID is
                // dropped unless the handler overrides it.
                MergerWithParent(dataSource, record, (Guid)parentUuid);
            }
        }

        /// <summary>
        /// MergerWithParent
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="record"></param>
        /// <param name="parentUuid"></param>
        internal virtual void MergerWithParent(Dictionary<SyncDataTypes, Object> dataSource, SyncRecordShell record, Guid parentUuid)
        {
        }

        /// <summary>
        /// Adds a record's entries, keyed by its Uuid, to the dictionary the data type already
        /// holds, so earlier records of the type stay; where it holds none yet, recordData takes
        /// its place.
        /// </summary>
        protected static void MergeRecordEntries<T>(Dictionary<SyncDataTypes, Object> dataSource, SyncDataTypes type, Dictionary<Guid, T> recordData)
        {
            Object stored;
            var existingData = dataSource.TryGetValue(type, out stored) ? stored as Dictionary<Guid, T> : null;
            if (existingData == null)
            {
                dataSource[type] = recordData;
                return;
            }

            foreach (var entry in recordData)
            {
                existingData[entry.Key] = entry.Value;
            }
        }
    }
}
