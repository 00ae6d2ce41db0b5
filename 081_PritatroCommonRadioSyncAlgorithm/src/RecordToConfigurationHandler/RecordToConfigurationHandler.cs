/*
 * Builds configuration sync data and option counts from a dictionary of sync records keyed by
 * Uuid, following child references between records. GetConfigurationSyncDataFromRecords starts
 * from a template derived from the product family. It then merges each non-skipped record's shells
 * and, recursively, its children, with the record's Uuid as their parent.
 * GetConfigurationOptionFromRecords counts option IDs relevant to the product family across
 * records and their option children. Subclasses decide how a child Uuid resolves to a record
 * through GetRecordDataById.
 */
namespace Pritatro.Common.RadioSyncAlgorithm.RecordToConfigurationHandler
{
	using Pritatro.CommonCPS.Common.CommonUtility;
	using Pritatro.CommonCPS.Server.CommonDBConstants;
	using Pritatro.CommonCPS.Server.EntityModel;
	using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
	using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// RecordToConfigurationHandlerBase
	/// </summary>
	public abstract class RecordToConfigurationHandler
	{
		/// <summary>
		///  replace the storeDataSource
		/// </summary>
		protected Dictionary<Guid, SyncDataSourceOfRecord> recordData;

		/// <summary>
		///  need this property to decide some handlers
		/// </summary>
		protected ProductFamily ConfigurationProductFamily;

		/// <summary>
		/// GetRecordDataById
		/// </summary>
		/// <param name="recordUuid">recordUuid</param>
		/// <returns>SyncDataSourceOfRecord</returns>
		protected abstract SyncDataSourceOfRecord GetRecordDataById(Guid recordUuid);

		/// <summary>
		/// RecordToConfigurationHandler
		/// </summary>
		/// <param name="recordData">recordData</param>
		/// <param name="ConfigurationProductFamily">ConfigurationProductFamily</param>
		public RecordToConfigurationHandler(Dictionary<Guid, SyncDataSourceOfRecord> recordData, ProductFamily ConfigurationProductFamily)
		{
			this.recordData = recordData;

			this.ConfigurationProductFamily = ConfigurationProductFamily;
		}

		/// <summary>
		/// GetSyncDataTemplate
		/// </summary>
		/// <returns>Dictionary(SyncDataTypes,object)</returns>
		private Dictionary<SyncDataTypes, object> GetSyncDataTemplate()
		{
			Dictionary<SyncDataTypes, object> template = new Dictionary<SyncDataTypes, object>();
			// The product family maps to a PAC type, whose description lists each sync type and
			// whether it is mandatory.
			PACType pacType = CommonUtility.ProductFamilyConverter.Instance.ToPacType(ConfigurationProductFamily);
			SyncTypesDescription des = SyncTypesDescriptionHelper.Instance.GetSyncTypesDescription(pacType);
			foreach (var kv in des.Types_IfMandatory)
			{
				// A mandatory type starts as a dictionary with every field ID mapped to null; for
				// example, fields A and B give {A: null, B: null}. Any other type starts as null.
				if (kv.Value)
				{
					List<string> subLevelFieldIDs = des.TypesFieldsItems[kv.Key];
					Dictionary<string, object> subLevelFields = new Dictionary<string, object>();
					foreach (string fieldID in subLevelFieldIDs)
					{
						subLevelFields[fieldID] = null;
					}

					template[kv.Key] = subLevelFields;
				}
				else
				{
					template[kv.Key] = null;
				}
			}

			return template;
		}

		/// <summary>
		/// GetConfigurationSyncDataFromRecords
		/// </summary>
		/// <returns>Dictionary(SyncDataTypes,object)</returns>
		public virtual Dictionary<SyncDataTypes, object> GetConfigurationSyncDataFromRecords()
		{
			Dictionary<SyncDataTypes, object> allSyncData = this.GetSyncDataTemplate();
			#region assume only one record per entity type
			// If a child record is also a value of recordData, it is merged here without a parent
			// as well as under its parent.
			foreach (SyncDataSourceOfRecord record in this.recordData.Values)
			{
				// Skip records if requested
				if (record.IsSkipForBLLSyncData)
				{
					continue;
				}

				this.MergeRecordForBLLData(allSyncData, record);
			}
			#endregion
			return allSyncData;
		}

		/// <summary>
		/// MergeRecordForBLLData
		/// </summary>
		/// <param name="dataSource">dataSource</param>
		/// <param name="record">record</param>
		/// <param name="parentUuid">parentUuid</param>
		private void MergeRecordForBLLData(Dictionary<SyncDataTypes, object> dataSource, SyncDataSourceOfRecord record, Guid? parentUuid = null)
		{
            // split to multi record handler
            List<SyncRecordShell> recordsInside = SyncRecordShell.CovertFromSyncDataSource(record);
			// The record is split into shells, and each is merged with parentUuid, which is null
			// for records reached from the top level.
			foreach (SyncRecordShell recordShell in recordsInside)
			{
				RecordToConfigurationMergeUtil.Merger(dataSource, recordShell, parentUuid);
			}

			// check parent refer
			if (record.SyncDataReferChildUuids != null && record.SyncDataReferChildUuids.Any())
			{
				foreach (Guid childUuid in record.SyncDataReferChildUuids)
				{
					SyncDataSourceOfRecord childRecord = this.GetRecordDataById(childUuid);
					if (childRecord != null)
					{
						MergeRecordForBLLData(dataSource, childRecord, record.Uuid);
					}
				}
			}
		}

		/// <summary>
		/// GetConfigurationOptionFromRecords
		/// </summary>
		/// <returns>Dictionary(int, int)</returns>
		public virtual Dictionary<int, int> GetConfigurationOptionFromRecords()
		{
			Dictionary<int, int> allOptionList = new Dictionary<int, int>();

			foreach (SyncDataSourceOfRecord record in this.recordData.Values)
			{
				// Skip records if requested
				if (record.IsSkipForHOption)
				{
					continue;
				}

				MergeRecordForHOption(allOptionList, record);
			}

			return allOptionList;
		}

		/// <summary>
		/// MergeRecordForHOption
		/// </summary>
		/// <param name="optionList">optionList</param>
		/// <param name="record">record</param>
		private void MergeRecordForHOption(Dictionary<int, int> optionList, SyncDataSourceOfRecord record)
		{
			// consider unified database, then need to give only one part of option information.
			if (record.HOptionData != null)
			{
				foreach (OptionDesItem optionItem in record.HOptionData.OptionsList)
				{
					// An option counts only when its product family shares a flag with the
					// configured family, tested by bitwise AND.
					if ((optionItem.OptionProductFamily & this.ConfigurationProductFamily) != ProductFamily.None)
					{
						// dictionary required always have one row!
						int count = 0;
						// On a first occurrence TryGetValue leaves count at 0, so the entry
						// becomes 1; an option ID seen in three records ends at 3.
						if (!optionList.TryGetValue(optionItem.OptionID.OptionInt, out count))
						{
							optionList.Add(optionItem.OptionID.OptionInt, 0);
						}

						optionList[optionItem.OptionID.OptionInt] = count + 1;
					}
				}

				// Option children are followed only when this record has HOptionData, and each
				// child is counted under the same rules.
				if (record.HoptionReferChildUuids != null && record.HoptionReferChildUuids.Any())
				{
					foreach (Guid childUuid in record.HoptionReferChildUuids)
					{
						SyncDataSourceOfRecord childRecord = this.GetRecordDataById(childUuid);
						if (childRecord != null)
						{
							MergeRecordForHOption(optionList, childRecord);
						}
					}
				}
			}
		}

		/// <summary>
		/// GetAllSyncRecordsOfConfiguraiton
		/// </summary>
		/// <returns>Dictionary(Guid,SyncDataSourceOfRecord)</returns>
		public Dictionary<Guid, SyncDataSourceOfRecord> GetAllSyncRecordsOfConfiguraiton()
		{
			var allRecords = new Dictionary<Guid, SyncDataSourceOfRecord>();

			// A null recordData yields an empty dictionary.
			if (recordData != null)
			{
				foreach (KeyValuePair<Guid, SyncDataSourceOfRecord> kv in this.recordData)
				{
					// Top-level entries are written by indexer, so they overwrite a copy added
					// earlier as a child; each one then has its children pulled in.
					allRecords[kv.Key] = kv.Value;
					GetChildSyncRecords(allRecords, kv.Value);
				}
			}

			return allRecords;
		}

		/// <summary>
		/// GetChildSyncRecords
		/// </summary>
		/// <param name="source">source</param>
		/// <param name="record">record</param>
		private void GetChildSyncRecords(Dictionary<Guid, SyncDataSourceOfRecord> source, SyncDataSourceOfRecord record)
		{
			if (record.SyncDataReferChildUuids != null && record.SyncDataReferChildUuids.Any())
			{
				foreach (Guid uuid in record.SyncDataReferChildUuids)
				{
					// Uuids already in the result are not looked up or descended into again, so
					// shared or cyclic child references are visited only once.
					if (!source.ContainsKey(uuid))
					{
						SyncDataSourceOfRecord childRecord = GetRecordDataById(uuid);
						if (childRecord != null)
						{
							source[uuid] = childRecord;
							GetChildSyncRecords(source, childRecord);
						}
					}
				}
			}

			// Children referenced for option data are gathered the same way, so the result holds
			// every record reachable through either list.
			if (record.HoptionReferChildUuids != null && record.HoptionReferChildUuids.Any())
			{
				foreach (Guid uuid in record.HoptionReferChildUuids)
				{
					if (!source.ContainsKey(uuid))
					{
						SyncDataSourceOfRecord childRecord = GetRecordDataById(uuid);
						if (childRecord != null)
						{
							source[uuid] = childRecord;
							GetChildSyncRecords(source, childRecord);
						}
					}
				}
			}
		}
	}
}
