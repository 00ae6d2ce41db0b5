/*
 * Flattens one record's nested field items into a list of strings and files it under
 * AstroTTSAnncsData, keyed by the record's Uuid. The record's top-level items hold lists of
 * sub-items, and each sub-item's value is a list of leaf fields. Only the leaf values are kept, as
 * text, in the order they are met.
 */
namespace Pritatro.Common.RadioSyncAlgorithm.RecordToConfigurationHandler
{
	using Pritatro.CommonCPS.Server.EntityModel;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// AstroTtsVoiceAnnouncementsDataHandler
	/// </summary>
	internal class AstroTtsVoiceAnnouncementDataHandler : IMergeHandler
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
					var dataListSource = item.FieldValue as List<SyncData_FieldItem>;
					// Top-level items whose value is not a list are skipped, so a record with no
					// usable items still gets an entry, with an empty list.
					if (dataListSource != null)
					{
						foreach (SyncData_FieldItem itemSub in dataListSource)
						{
							var mappingDataSource = itemSub.FieldValue as List<SyncData_FieldItem>;
							foreach (SyncData_FieldItem fieldInItem in mappingDataSource)
							{
								currentData.Add(fieldInItem.FieldValue.ToString());
							}
						}
					}
				}
			}

			// Each record adds or replaces its own entry within AstroTTSAnncsData.
			allData.Add(record.RecordUuid, currentData);

			MergeRecordEntries(dataSource, SyncDataTypes.AstroTTSAnncsData, allData);
		}
	}
}
