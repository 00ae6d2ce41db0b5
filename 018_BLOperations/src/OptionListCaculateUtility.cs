/*
 * Computes minimum option (H option) data per top record and writes it into sync records. The
 * change-log overload fills each affected top record's sync data, collects the UUIDs of referenced
 * child records, and flags the H option data for sync when the record was unselected or its
 * options differ from the record's original minimum options. The document overload does the same
 * for every top record of the current configuration, with no change tracking. The helpers find top
 * records by climbing up from changed records.
 */
using BL.Constructor.Interface;
using BL.Core;
using BL.Core.Interface;
using BL.DBNodeOperation;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;

namespace BL.Operations
{
	internal static class OptionListCaculateUtility
	{
		public static void FillHoptionDataIntoRecords<T>(PACType curPac, Dictionary<Guid, T> syncRecords,
			DocChangedLog changedLog) where T : SyncDataSourceOfRecord
		{
			foreach (var recordOption in MVOProvider.SingleInstance
				.EvalutationMinimumOptionPerRecord(curPac, changedLog))
			{
				var top = new Guid(recordOption.Key.UUID);
				// The sync records have to contain every top record that the evaluation returns; a
				// missing one throws a NullData exception.
				T syncTopRecord =
					syncRecords.ContainsKey(top) ? syncRecords[top] : null;
				if (syncTopRecord == null)
				{
					throw new LegacyCommonException(CommonErrorCode.NullData,
						FormattableString.Invariant($"Sync data, top record calculate error. The {"syncTopRecord"} is null."));
				}
				syncTopRecord.HOptionData = recordOption.Value;

				//Calucle H option Data of sub records which reference by top record
				using (FillHOptionReferChildVisitor visitor =
					new FillHOptionReferChildVisitor(syncTopRecord, changedLog))
				{
					recordOption.Key.Accept(visitor);
				}

				// An empty collection is used when there is no original, so the comparison below
				// treats a new record as having had no options.
				if (recordOption.Key.OrignalMinimumOption == null)
				{
					recordOption.Key.OrignalMinimumOption = new OptionsCollection();
				}

				// newOp holds the options gained and deleteOp the options lost; for example, an
				// original of {A,B} and a new set of {B,C} give newOp {C} and deleteOp {A}.
				var newOp =
					recordOption.Value.OptionsList.Where(
						option => !recordOption.Key.OrignalMinimumOption.ContainOption(option));
				var deleteOp =
					recordOption.Key.OrignalMinimumOption.OptionsList.Where(
						option => !recordOption.Value.ContainOption(option));

				//如果记录被选中但是之前总的优化选项集中包含该记录，那么就要判断优化选项是否有变化之后决定是否需要更新选项集。
				//如果没有选中，则该记录根本不会传入现有的优化选项计算方法中，那么该记录的UUID必定存在于changedLog.UnSelectRecords中的key里。

				if (changedLog.UnSelectRecords.ContainsKey(recordOption.Key.UUID) || newOp.Any() || deleteOp.Any())
				{
					if (syncTopRecord is SyncDataSourceRecordDataCarrier)
					{
						(syncTopRecord as SyncDataSourceRecordDataCarrier).IsNeedSyncHOptionData = true;
					}
				}
			}
		}

		internal static void FillHoptionDataIntoRecords<T>(PACType curPac, Dictionary<Guid, T> syncRecords,
			IBLDocument doc) where T : SyncDataSourceOfRecord
		{
			var records = GetTopRecordsOfConfiguration(doc);

			foreach (var recordOption in MVOProvider.SingleInstance
				.EvalutationMinimumOptionPerRecord(curPac, records))
			{
				// The lookup compares each key's string form with the record UUID, so the UUID
				// text must match Guid.ToString's lowercase hyphenated format.
				T record = syncRecords.FirstOrDefault(kv => kv.Key.ToString() == recordOption.Key.UUID).Value;
				record.HOptionData = recordOption.Value;

				//Calucle H option Data of sub records which reference by top record
				using (FillHOptionReferChildVisitor_TopRecord visitor =
					new FillHOptionReferChildVisitor_TopRecord(record))
				{
					recordOption.Key.Accept(visitor);
				}

				if (recordOption.Key.OrignalMinimumOption == null)
				{
					recordOption.Key.OrignalMinimumOption = new OptionsCollection();
				}
			}
		}

		private static IList<IRecord> GetTopRecordsOfConfiguration(IBLDocument doc)
		{
			IList<IRecord> topRecords = new List<IRecord>();
			foreach (IRecSet recSet in doc.CurConfiguration.Children.OfType<IRecSet>())
			{
				// The two virtual radio sets are skipped, so their records are never treated as
				// top records.
				if (recSet.Name == "VirtualRadioOptions" || recSet.Name == "VirtualRadioModel")
				{
					continue;
				}

				foreach (IRecord record in recSet)
				{
					topRecords.Add(record);
				}
			}

			return topRecords;
		}

		public static List<IRecord> GetTopRecordFromChangeLog(DocChangedLog changedLog)
		{
			List<IRecord> topReocrdsRes = new List<IRecord>();
			// The change categories are scanned in this order, and a top record is added only once
			// even when several changes lead to it.
			AddTopRecords(changedLog.AddRecods, topReocrdsRes);
			AddTopRecords(changedLog.UnSelectRecords, topReocrdsRes);
			AddTopRecords(changedLog.SelectRecords, topReocrdsRes);
			AddTopRecords(changedLog.ValueChangeRecords, topReocrdsRes);
			AddTopRecords(changedLog.DelRecords, topReocrdsRes);
			return topReocrdsRes;
		}

		private static void AddTopRecords(Dictionary<string, IRecord> changedRecords, List<IRecord> topReocrdsRes)
		{
			foreach (IRecord record in changedRecords.Values)
			{
				IRecord topRecord = FindTopRecord(record);

				if (topRecord != null && !topReocrdsRes.Contains(topRecord))
				{
					topReocrdsRes.Add(topRecord);
				}
			}
		}

		private static IRecord FindTopRecord(IRecord record)
		{
			// Reaching a record in Configs ends the climb without a top record.
			if (record.RecSet.Name == "Configs")
			{
				return null;
			}

			if (record.RecSet.RecSetType == SetType.TopRecords)
			{
				return record;
			}

			// Climbs two parent levels to the enclosing record and repeats until it reaches a
			// TopRecords set or Configs.
			return FindTopRecord(record.Parent.Parent as IRecord);
		}
	}
}
