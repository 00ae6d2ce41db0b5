/*
 * Turns records into PCRRadioSystem objects kept per record Uuid. Merger gets or creates the
 * dictionary for the record's target entity type, gets or creates this record's object, and sets
 * every field by FieldID through the accessor. MergerWithParent either defers to Merger or, for a
 * child record, copies a fixed set of DMR3 and network fields onto the parent's object.
 */
namespace Pritatro.Common.RadioSyncAlgorithm.RecordToConfigurationHandler
{
	using System;
	using System.Collections.Generic;
	using Pritatro.CommonCPS.Common.CommonUtility;
	using Pritatro.CommonCPS.Server.EntityModel;
	using Pritatro.CommonCPS.Server.CommonDBConstants;

	/// <summary>
	/// PCRRadioSystemDataHandler
	/// </summary>
	internal class PCRRadioSystemHandler : IMergeHandler
	{
		/// <summary>
		/// Merger
		/// </summary>
		/// <param name="dataSource">dataSource</param>
		/// <param name="record">record</param>
		internal override void Merger(Dictionary<SyncDataTypes, object> dataSource, SyncRecordShell record)
		{
			Dictionary<Guid, PCRRadioSystem> radioSystems = null;
			object dataInSource;
			if (dataSource.TryGetValue(record.TargetEntityType, out dataInSource) && dataInSource != null)
			{
				radioSystems = dataInSource as Dictionary<Guid, PCRRadioSystem>;
			}
			else
			{
				radioSystems = new Dictionary<Guid, PCRRadioSystem>();
				dataSource[record.TargetEntityType] = radioSystems;
			}

			PCRRadioSystem PCR = null;
			// The object is reused when this Uuid was merged before, so a later record overwrites
			// only the fields it carries.
			if (!radioSystems.TryGetValue(record.RecordUuid, out PCR))
			{
				PCR = new PCRRadioSystem();
				radioSystems.Add(record.RecordUuid, PCR);
			}

			if (record.FieldItems != null)
			{
				var accessor = AccessorFactory.BuildAccessor<PCRRadioSystem>();
				foreach (SyncData_FieldItem recordField in record.FieldItems)
				{
					accessor.SetValue(PCR, recordField.FieldID, recordField.FieldValue);
				}
			}
		}

		/// <summary>
		/// MergerWithParent
		/// </summary>
		/// <param name="dataSource">dataSource</param>
		/// <param name="record">record</param>
		/// <param name="parentUuid">parentUuid</param>
		internal override void MergerWithParent(Dictionary<SyncDataTypes, object> dataSource, SyncRecordShell record, Guid parentUuid)
		{
			// A record carrying ConvPersUUID is merged as its own entry under its own Uuid, and
			// parentUuid is ignored.
			if (record.GetFiledItemByID("ConvPersUUID") != null)
			{
				// Case 1: It is chirp_extended cps, it is possible to have both conv/trunk be write into same record.
				// Then call self generic merger
				Merger(dataSource, record);
				return;
			}

			// Case 2: The PCR is parent which NwModel has been set in this file.
			// Then just copy the value of sub records.
			object pcrDataInSource;
			PCRRadioSystem PCR;
			// The parent is looked up under PrivateCallReceivedData, not under the record's target
			// type, so nothing is copied unless the parent was stored there. A missing parent
			// leaves everything unchanged.
			if (dataSource.TryGetValue(SyncDataTypes.PrivateCallReceivedData, out pcrDataInSource) && pcrDataInSource != null
				&& (pcrDataInSource as Dictionary<Guid, PCRRadioSystem>).TryGetValue(parentUuid, out PCR) && PCR != null)
			{
				// DMR3 System
				SyncData_FieldItem dmrSystemUUIDRecordSFI = record.GetFiledItemByID("DMR3SystemUUID");
				// Each field is copied only when the child record has it, so absent fields keep
				// the parent's current values.
				if (dmrSystemUUIDRecordSFI != null)
				{
					PCR.DMR3SystemUUID = (string)dmrSystemUUIDRecordSFI.FieldValue;
				}

				SyncData_FieldItem dmrSystemAliasRecordSFI = record.GetFiledItemByID("DMR3SystemAlias");
				if (dmrSystemAliasRecordSFI != null)
				{
					PCR.DMR3SystemAlias = (string)dmrSystemAliasRecordSFI.FieldValue;
				}

				SyncData_FieldItem networkIDRecordSFI = record.GetFiledItemByID("NetworkId");
				if (networkIDRecordSFI != null)
				{
					PCR.NetworkId = (int)networkIDRecordSFI.FieldValue;
				}

				SyncData_FieldItem nwModelRecordSFI = record.GetFiledItemByID("NetWorkModel");
				if (nwModelRecordSFI != null)
				{
					PCR.NetWorkModel = (int)nwModelRecordSFI.FieldValue;
				}

				SyncData_FieldItem dmrFNETypeRecordSFI = record.GetFiledItemByID("DMR3FNEType");
				if (dmrFNETypeRecordSFI != null)
				{
					PCR.DMR3FNEType = (int)dmrFNETypeRecordSFI.FieldValue;
				}

				// Site
				SyncData_FieldItem dmrSitesRecordSFI = record.GetFiledItemByID("PCRDMR3Sites");
				if (dmrSitesRecordSFI != null)
				{
					// Each site whose DMR3SiteUUID equals the parent's RefTrueRecordUUID_DMR3Site
					// sets SiteAlias and SiteId. With several matches the last one wins; with
					// none, both stay as they were.
					foreach (PCRDMR3Site dmr3Site in (List<PCRDMR3Site>)dmrSitesRecordSFI.FieldValue)
					{
						if (dmr3Site.DMR3SiteUUID == PCR.RefTrueRecordUUID_DMR3Site)
						{
							PCR.SiteAlias = dmr3Site.DMR3SiteName;
							PCR.SiteId = dmr3Site.DMR3SiteID;  
						}
					}
				}
			}
		}
	}
}
