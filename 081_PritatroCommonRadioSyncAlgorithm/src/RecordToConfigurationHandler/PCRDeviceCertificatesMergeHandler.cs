namespace Pritatro.Common.RadioSyncAlgorithm.RecordToConfigurationHandler
{
	using Pritatro.CommonCPS.Common.CommonUtility;
	using Pritatro.CommonCPS.Server.EntityModel;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// DeviceCertificatesDataHandler
	/// </summary>
	internal class PCRDeviceCertificatesMergeHandler : IMergeHandler
	{
		/// <summary>
		/// Merger
		/// </summary>
		/// <param name="dataSource">dataSource</param>
		/// <param name="record">record</param>
		internal override void Merger(Dictionary<SyncDataTypes, object> dataSource, SyncRecordShell record)
		{
			// The data type holds one dictionary keyed by record: a later record adds its entry to
			// it.
			Dictionary<Guid, List<PCRDeviceCertificate>> allData = new Dictionary<Guid, List<PCRDeviceCertificate>>();
			List<PCRDeviceCertificate> currentData = new List<PCRDeviceCertificate>();
			if (record.FieldItems != null)
			{
				var accessor = AccessorFactory.BuildAccessor<PCRDeviceCertificate>();

				// each [] is for PCRDeviceCertificate data for one VolumeEncryptionID, 
				foreach (SyncData_FieldItem item in record.FieldItems)
				{
					var dataListSource = item.FieldValue as List<SyncData_FieldItem>;

				    // Items that are not nested lists are skipped instead of throwing.
				    if (dataListSource == null)
				    {
				        continue;
				    }

                    // each () is for one PCRDeviceCertificate data for (PCRDeviceCertificate->SectionID)
                    foreach (SyncData_FieldItem itemSub in dataListSource)
				    {
				        var mappingDataSource = itemSub.FieldValue as List<SyncData_FieldItem>;

				        // A certificate is added even when its field list is missing, leaving it
				        // with default values.
				        PCRDeviceCertificate PCRDeviceCertificateValue = new PCRDeviceCertificate();
				        if (mappingDataSource != null)
				        {
					        foreach (SyncData_FieldItem fieldInItem in mappingDataSource)
					        {
					            accessor.SetValue(PCRDeviceCertificateValue, fieldInItem.FieldID, fieldInItem.FieldValue);
					        }
				        }

					    currentData.Add(PCRDeviceCertificateValue);
                    }
				}
			}

			allData.Add(record.RecordUuid, currentData);

			MergeRecordEntries(dataSource, SyncDataTypes.PrivateCallReceivedDeviceCertificateData, allData);
		}
	}
}
