/*
 * Gathers one record's Bluetooth sensor values into a flat list of strings and files it under
 * PrivateCallReceivedBtSensorData, keyed by the record's Uuid. Each record item holds a list of
 * sub-nodes, and AddFields walks one level further to collect the leaf values as text.
 */
namespace Pritatro.Common.RadioSyncAlgorithm.RecordToConfigurationHandler
{
	using Pritatro.CommonCPS.Server.EntityModel;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// PCRBluetoothSensorDataHandler
	/// </summary>
	internal class PCRBluetoothSensorDataHandler : IMergeHandler
	{
		/// <summary>
		/// Merger
		/// </summary>
		/// <param name="dataSource">dataSource</param>
		/// <param name="record">record</param>
		internal override void Merger(Dictionary<SyncDataTypes, object> dataSource, SyncRecordShell record)
		{
			Dictionary<Guid, List<string>> allData = new Dictionary<Guid, List<string>>();
			List<string> currentBtSensors = new List<string>();
			if (record.FieldItems != null)
			{
				foreach (SyncData_FieldItem sensors in record.FieldItems)
				{
					// Items whose value is not a list are skipped, so a record with none still
					// yields an empty list.
					var subNode = sensors.FieldValue as List<SyncData_FieldItem>;
					if (subNode != null)
					{
						AddFields(subNode, currentBtSensors);
					}
				}
			}

			// Adds this record's list to the PrivateCallReceivedBtSensorData entry, so every record
			// of this type is kept.
			allData.Add(record.RecordUuid, currentBtSensors);

			MergeRecordEntries(dataSource, SyncDataTypes.PrivateCallReceivedBtSensorData, allData);
		}

		/// <summary>
		/// Appends each leaf's value text to the given list in place, skipping sub-nodes whose
		/// value is not itself a list.
		/// </summary>
		private static void AddFields(List<SyncData_FieldItem> subNode, List<string> bsSettings)
		{
		    foreach (SyncData_FieldItem subNodeSub in subNode)
			{
				var data = subNodeSub.FieldValue as List<SyncData_FieldItem>;
				if (data != null)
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
