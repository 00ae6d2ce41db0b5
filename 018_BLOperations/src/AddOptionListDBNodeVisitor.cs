/*
 * Walks a DBNode tree and gives each record whose UUID is in the map from the constructor its
 * minimum option collection, creating the record's extension object first when it is missing.
 */
using System.Collections.Generic;
using BL.Constructor.Interface;
using BL.Core.Interface;
using BL.DBNodeOperation;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Operations
{
	internal class AddOptionListDBNodeVisitor : DBNodeVisitor
	{
		private readonly Dictionary<string, OptionsCollection> dicRecordUuidOption;
		public AddOptionListDBNodeVisitor(Dictionary<IRecord, OptionsCollection> recordMinmumOption)
		{
			dicRecordUuidOption = new Dictionary<string, OptionsCollection>();
			foreach (KeyValuePair<IRecord, OptionsCollection> keyValue in recordMinmumOption)
			{
				// The map is re-keyed by UUID so that tree nodes can be matched without the
				// IRecord instances; a repeated UUID makes Dictionary.Add throw.
				dicRecordUuidOption.Add(keyValue.Key.UUID, keyValue.Value);
			}
		}

		public override object VisitRecord(DBNode node, object context)
		{
			Record record = node as Record;
			if (dicRecordUuidOption.ContainsKey(record.UUID))
			{
				if (record.Extention == null)
				{
					record.Extention = new RSExtentions();
				}

				record.Extention.MinimumOptions = dicRecordUuidOption[record.UUID];
			}
			return null;
		}
	}
}
