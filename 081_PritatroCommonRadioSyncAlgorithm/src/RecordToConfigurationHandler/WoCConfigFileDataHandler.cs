/*
 * Collects one record's config file values, one per field item, into a list of strings and files
 * it under WoCConfigFile, keyed by the record's Uuid.
 */
namespace Pritatro.Common.RadioSyncAlgorithm.RecordToConfigurationHandler
{
	using Pritatro.CommonCPS.Server.EntityModel;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// WoCConfigFileDataHandler
	/// </summary>
	internal class WoCConfigFileDataHandler : IMergeHandler
	{
		/// <summary>
		/// Merger
		/// </summary>
		/// <param name="dataSource">dataSource</param>
		/// <param name="record">record</param>
		internal override void Merger(Dictionary<SyncDataTypes, object> dataSource, SyncRecordShell record)
		{
			// key  => iden.ID
			Dictionary<Guid, List<string>> allData = new Dictionary<Guid, List<string>>();
			List<string> currentData = new List<string>();
			if (record.FieldItems != null)
			{
				foreach (SyncData_FieldItem item in record.FieldItems)
				{
					string configFile = item.FieldValue as string;
					// A value that is not a string, or is an empty string, is stored as null, so
					// the list keeps one slot per item, in order.
					if (string.IsNullOrEmpty(configFile))
					{
						configFile = null;
					}

					currentData.Add(configFile);
				}
			}

			// Adds this record's list to the WoCConfigFile entry.
			allData.Add(record.RecordUuid, currentData);

			MergeRecordEntries(dataSource, SyncDataTypes.WoCConfigFile, allData);
		}

		/// <summary>
		/// Flattens sub-nodes one level deep into value text, skipping sub-nodes whose value is not
		/// a non-empty list.
		/// </summary>
		private static void AddFields(List<SyncData_FieldItem> subNode, List<string> bsSettings)
		{
			foreach (SyncData_FieldItem subNodeSub in subNode)
			{
				var data = subNodeSub.FieldValue as List<SyncData_FieldItem>;
				if (data != null && data.Count != 0)
				{
					foreach (SyncData_FieldItem sensors in data)
					{
						bsSettings.Add(sensors.FieldValue.ToString());
					}
				}
			}
		}
	}
}
