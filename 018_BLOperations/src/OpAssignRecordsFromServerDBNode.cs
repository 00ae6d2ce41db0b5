/*
 * Follows the same flow as the new-node variant but passes false to UpdateBLRecsetByAddDBNodes: it
 * deletes the listed UUIDs, then merges the added DBNode's children and stores the returned top
 * record in newTopRecord.
 */
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using BL.DBNodeOperation;
using BL.Operations.Utility;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Operations
{
	public class OpAssignRecordsFromServerDBNode : OpAssignRecordsFromDBNode
	{
		public OpAssignRecordsFromServerDBNode(IRecSet recSet, DBNode addedDBNode, List<string> dellstUUID)
			: base(recSet, addedDBNode, dellstUUID)
		{
		}

		public override void Execute()
		{
			if (_delLstUUID != null && _delLstUUID.Any())
			{
				((IRecSetOperation) _destRecSet).DelRecords(_delLstUUID);
			}
			if (_addedDBNode != null && _addedDBNode.ChildNodesList.Any())
			{
				DocumentUpdateUtility updateUtility = new DocumentUpdateUtility();
				newTopRecord = updateUtility.UpdateBLRecsetByAddDBNodes(_destRecSet, _addedDBNode, false);
			}
		}
	}
}
