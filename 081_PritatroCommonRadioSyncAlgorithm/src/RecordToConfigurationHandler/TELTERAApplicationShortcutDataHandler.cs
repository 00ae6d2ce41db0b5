namespace Pritatro.Common.RadioSyncAlgorithm.RecordToConfigurationHandler
{
	using Pritatro.CommonCPS.Common.CommonUtility;
	using Pritatro.CommonCPS.Server.EntityModel;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// TELTERAApplicationShortcutDataHandler\TELTERAApplicationShortcut(APX) 
	/// </summary>
	internal class TELTERAApplicationShortcutDataHandler : IMergeHandler
	{
		/// <summary>
		/// Merger
		/// </summary>
		/// <param name="dataSource">dataSource</param>
		/// <param name="record">record</param>
		internal override void Merger(Dictionary<SyncDataTypes, object> dataSource, SyncRecordShell record)
		{
			// key =>  Guid(pcr.pcrbbshortcutID) 
			Dictionary<Guid, List<TELTERAShortcutDesc>> allData = new Dictionary<Guid, List<TELTERAShortcutDesc>>();
			// Each record adds its list to this data type's dictionary, keyed by the record's Guid,
			// so records of the same type are kept together.
			List<TELTERAShortcutDesc> currentTelteraAppShortCutData = new List<TELTERAShortcutDesc>();
			if (record.FieldItems != null)
			{
				var accessor = AccessorFactory.BuildAccessor<TELTERAShortcutDesc>();

				// each {} is for TELTERAShortcutDesc data for one pcr.pcrbbshortcutID
				// e.g. dataReader PCRRECORD_SHORTCUT_1, items contain all of SHORTCUT_1 data. 
				foreach (SyncData_FieldItem item in record.FieldItems)
				{
					// each {} is for one TELTERAShortcutDesc data for one pcr.PCRBbShortcutDesc.pcrbbshortcutlocid
					// e.g. dataReader PCRRECORD_SHORTCUT_DESC, items contain SHORTCUT_DESC data. 
					foreach (SyncData_FieldItem itemSub in (item.FieldValue as List<SyncData_FieldItem>))
					{
						// One entry per inner field list; a nested FieldValue that is not a
						// List<SyncData_FieldItem> makes the cast null and the foreach throw.
						TELTERAShortcutDesc telteraAppShortCutDesc = new TELTERAShortcutDesc();
						foreach (SyncData_FieldItem fieldInItem in (itemSub.FieldValue as List<SyncData_FieldItem>))
						{
							accessor.SetValue(telteraAppShortCutDesc, fieldInItem.FieldID, fieldInItem.FieldValue);
						}
						currentTelteraAppShortCutData.Add(telteraAppShortCutDesc);
					}
				}
			}

			// The key is added even when FieldItems is null, so the record always appears with a
			// possibly empty list.
			allData.Add(record.RecordUuid, currentTelteraAppShortCutData);

			MergeRecordEntries(dataSource, SyncDataTypes.TELTERAApplicationShortcutData, allData);
		}
	}
}
