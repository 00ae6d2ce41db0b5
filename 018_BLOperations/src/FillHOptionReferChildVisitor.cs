/*
 * Walks a top record's fields and, for each reference field that selects a record in a force-load
 * or MD-control set, adds that record's UUID to the top record's sync data. When the sync data is
 * a record data carrier and the change log shows the reference as changed, it also flags the H
 * option data as needing sync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;

namespace BL.Operations
{
	internal class FillHOptionReferChildVisitor : Visitor
	{
		private readonly SyncDataSourceOfRecord syncTopRecored;
		private readonly List<INode> currentRecordChangedField;
		private readonly IList<IRecord> addRecords;

		public FillHOptionReferChildVisitor(SyncDataSourceOfRecord syncTopRecored, DocChangedLog changedLog)
		{
			this.syncTopRecored = syncTopRecored;

			// Holds the fields logged as changed under this top record; it is null when the log
			// has no entry for the UUID, because FirstOrDefault then yields a default pair.
			currentRecordChangedField = changedLog.ValueChangedChilds.FirstOrDefault(kv => kv.Key == syncTopRecored.Uuid.ToString()).Value;
			addRecords = changedLog.AddRecods.Values.ToList();
		}

		public override void VisitField(IField field)
		{
			IRefField refField = field as IRefField;
			if (refField == null)
			{
				return ;
			}

			IRecord record = refField.SelRecord;
			if (record == null)
			{
				return ;
			}

			if (NeedAddHOptionRefer(record.RecSet))
			{
				syncTopRecored.HoptionReferChildUuids.Add(new Guid(record.UUID));
				UpdateIsNeedSyncHOptionForTopSync(refField);
			}

			base.VisitField(field);
		}

		private bool NeedAddHOptionRefer(IRecSet recset)
		{
			return  recset.RecSetNatureType == NatureType.WithForceLoad || recset.RecSetNatureType == NatureType.MDControl;
		}


		private void UpdateIsNeedSyncHOptionForTopSync(IRefField referField)
		{
			SyncDataSourceRecordDataCarrier sR = syncTopRecored as SyncDataSourceRecordDataCarrier;
			if (sR != null && IsRefChanged(referField))
			{
				sR.IsNeedSyncHOptionData = true;
			}
		}

		private bool IsRefChanged(IRefField referField)
		{
			IRecord record = referField.Parent as IRecord;
			// A reference counts as changed when a field of the same name was logged under the top
			// record, or when the field's own record was newly added.
			return ((currentRecordChangedField != null && currentRecordChangedField.Any(x => x.Name == referField.Name))
				||
				(addRecords != null && addRecords.Any(x => x.UUID == record.UUID)));
		}

	}
}
