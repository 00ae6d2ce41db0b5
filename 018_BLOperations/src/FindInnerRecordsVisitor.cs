/*
 * Collects every visited record into Records, in visit order and without filtering.
 */
using System.Collections.Generic;
using BL.Core.Interface;

namespace BL.Operations
{
	public class FindInnerRecordsVisitor : Visitor
	{
		public List<IRecord> Records { get; } = new List<IRecord>();

		public override void VisitRecord(IRecord record)
		{
			Records.Add(record);
		}
	}
}
