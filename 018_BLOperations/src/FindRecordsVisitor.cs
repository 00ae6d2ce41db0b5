/*
 * Picks out the visited records whose UUIDs are in the given list and stores them keyed by UUID.
 */
using System.Collections.Generic;
using BL.Core.Interface;

namespace BL.Operations
{
	public class FindRecordsVisitor : Visitor
	{
		private readonly HashSet<string> _recordUuids;
		public Dictionary<string, IRecord> Records { get; } = new Dictionary<string, IRecord>();

		public FindRecordsVisitor(List<string> recordUuids)
		{
			_recordUuids = new HashSet<string>(recordUuids);
		}

		public override void VisitRecord(IRecord record)
		{
			if (_recordUuids.Contains(record.UUID))
			{
				// Visiting the same UUID twice makes Dictionary.Add throw.
				Records.Add(record.UUID, record);
			}
		}
	}
}
