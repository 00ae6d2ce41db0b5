/*
 * Builds or updates a PCRSiteSelectionList for each record, held in a dictionary keyed by record
 * Uuid under the record's target entity type in dataSource. Field values are copied onto the
 * object by FieldID through the accessor, so a second record with the same Uuid updates the same
 * object.
 */
namespace Pritatro.Common.RadioSyncAlgorithm.RecordToConfigurationHandler
{
	using System;
	using System.Collections.Generic;
	using Pritatro.CommonCPS.Common.CommonUtility;
	using Pritatro.CommonCPS.Server.EntityModel;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// PCRPCRSiteSelectionList
	/// </summary>
	internal class PCRPCRSiteSelectionHandler : IMergeHandler
	{
		/// <summary>
		/// Merger
		/// </summary>
		/// <param name="dataSource">dataSource</param>
		/// <param name="record">record</param>
		internal override void Merger(Dictionary<SyncDataTypes, object> dataSource, SyncRecordShell record)
		{
			Dictionary<Guid, PCRSiteSelectionList> siteSelections = null;
			object dataInSource;
			// A missing or null entry is replaced by a new dictionary that is stored back in
			// dataSource, so later records of this type share it.
			if (dataSource.TryGetValue(record.TargetEntityType, out dataInSource) && dataInSource != null)
			{
				siteSelections = dataInSource as Dictionary<Guid, PCRSiteSelectionList>;
			}
			else
			{
				siteSelections = new Dictionary<Guid, PCRSiteSelectionList>();
				dataSource[record.TargetEntityType] = siteSelections;
			}

			PCRSiteSelectionList siteSelection = null;
			if (!siteSelections.TryGetValue(record.RecordUuid, out siteSelection))
			{
				siteSelection = new PCRSiteSelectionList();
				siteSelections.Add(record.RecordUuid, siteSelection);
			}

			if (record.FieldItems != null)
			{
				var accessor = AccessorFactory.BuildAccessor<PCRSiteSelectionList>();
				foreach (SyncData_FieldItem recordField in record.FieldItems)
				{
					accessor.SetValue(siteSelection, recordField.FieldID, recordField.FieldValue);
				}
			}
		}
	}
}
