/*
 * Adds to a top record's sync data the UUIDs of records that its reference fields select when
 * those records sit in force-load or MD-control sets; unlike the change-log variant, it never sets
 * the H option sync flag.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;

namespace BL.Operations
{
	internal class FillHOptionReferChildVisitor_TopRecord : Visitor
	{
		private readonly SyncDataSourceOfRecord syncTopRecored;

		public FillHOptionReferChildVisitor_TopRecord(SyncDataSourceOfRecord syncTopRecored)
		{
			this.syncTopRecored = syncTopRecored;
		}

		public override void VisitField(IField field)
		{
			IRefField refField = field as IRefField;
			if (refField == null)
			{
				return;
			}

			IRecord record = refField.SelRecord;
			if (record == null)
			{
				return;
			}

			if (NeedAddHOptionRefer(record.RecSet))
			{
				// The Guid constructor throws if the UUID text is not in a GUID format.
				syncTopRecored.HoptionReferChildUuids.Add(new Guid(record.UUID));
			}

			base.VisitField(field);
		}

		private bool NeedAddHOptionRefer(IRecSet recset)
		{
			return recset.RecSetNatureType == NatureType.WithForceLoad || recset.RecSetNatureType == NatureType.MDControl;
		}

	}
}
