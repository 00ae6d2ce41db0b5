namespace Pritatro.Common.RadioSyncAlgorithm.RecordToConfigurationHandler
{
	using Pritatro.CommonCPS.Server.EntityModel;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// CACertificatesDataHandler
	/// </summary>
	internal class CACertificatesDataHandler : IMergeHandler
	{
		/// <summary>
		/// Merger
		/// </summary>
		/// <param name="dataSource">dataSource</param>
		/// <param name="record">record</param>
		internal override void Merger(Dictionary<SyncDataTypes, object> dataSource, SyncRecordShell record)
		{
			// key =>  Guid(pcr.PCRKeyID) 
			Dictionary<Guid, List<string>> allData = new Dictionary<Guid, List<string>>();
			// Certificate IDs from every nested level are flattened into one list of strings in
			// encounter order.
			List<string> currentData = new List<string>();
			if (record.FieldItems != null)
			{
				// each {} is for PrivateCallReceivedData data for one pcr.CACertificateID
				foreach (SyncData_FieldItem item in record.FieldItems)
				{
					// Item is CertificateID list
					var certificateIDList = item.FieldValue as List<SyncData_FieldItem>;

					if (certificateIDList != null)
					{
						// Each item is CACertificateID element list.
						foreach (SyncData_FieldItem itemsub in certificateIDList)
						{
							// certificateData is the CACertificateID list of certificates
							var certificateData = itemsub.FieldValue as List<SyncData_FieldItem>;
							// No null check at this level: a non-list FieldValue throws, and a
							// null leaf value throws on ToString.
							foreach (SyncData_FieldItem certificateID in certificateData)
							{
								currentData.Add(certificateID.FieldValue.ToString());
							}
						}
					}
				}
			}

			// Keyed by this record's Uuid; merged into any earlier CACertificatesData entry.
			allData.Add(record.RecordUuid, currentData);

			MergeRecordEntries(dataSource, SyncDataTypes.CACertificatesData, allData);
		}
	}
}
