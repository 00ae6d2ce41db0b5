using BL.Core.Interface;
using BL.Utility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Collections.Generic;

namespace BL.Operations
{
    /// <summary>
    /// OpAssignRecordsFromDBNode.
    /// </summary>
    public abstract class OpAssignRecordsFromDBNode : AbsBLOperations
    {
        /// <summary>
        /// The _dest record set.
        /// </summary>
        protected IRecSet _destRecSet;

        /// <summary>
        /// Gets the new top record.
        /// </summary>
        /// <value>The new top record.</value>
        protected IList<IRecord> newTopRecord = new List<IRecord>();
        /// <summary>
        /// UUIDs of records to be removed by the assignment; each one lowers the count checked in
        /// CanExecute.
        /// </summary>
        protected List<string> _delLstUUID;
        /// <summary>
        /// Node whose child nodes are added; each child counts as one new record.
        /// </summary>
        protected DBNode _addedDBNode;


        /// <summary>
        /// Initializes a new instance of the <see cref="OpAssignRecordsFromDBNode" /> class.
        /// </summary>
        /// <param name="recSet">Dest record set to add new record.</param>
        /// <param name="addedDBNode"></param>
        /// <param name="dellstUUID"></param>
        public OpAssignRecordsFromDBNode(IRecSet recSet, DBNode addedDBNode, List<string> dellstUUID)
        {
            _destRecSet = recSet;
            _addedDBNode = addedDBNode;
            _delLstUUID = dellstUUID;
        }

        /// <summary>
        /// Read-only view of the same list, so records added by derived classes show through it.
        /// </summary>
        public IList<IRecord> NewTopRecord => this.newTopRecord;

        /// <summary>
        /// Check whether the instance can be executed.
        /// </summary>
        /// <returns> True if the instance can be executed.</returns>
        public override bool CanExecute()
        {
            // No target set, nothing to assign into.
            if (_destRecSet == null)
            {
                return false;
            }

            // Radio-specific sets are not assigned from a stored node.
            if (_destRecSet.IsRadioSpecific)
            {
                return false;
            }

            // for generic record set, the operation is not permitted.
            if (BL.Core.Interface.SetType.StrongLinkedSet != _destRecSet.RecSetType)
            {
                return false;
            }

            // Example: TotalNum 10, 3 children added, 2 UUIDs deleted gives 11, allowed only if
            // MaxNum is 11 or more.
            int recNumAfterAssign = _destRecSet.TotalNum;
            if (_addedDBNode != null)
            {
                recNumAfterAssign = recNumAfterAssign + _addedDBNode.ChildNodesList.Count;
            }
            if (_delLstUUID != null)
            {
                recNumAfterAssign = recNumAfterAssign - _delLstUUID.Count;
            }
            // Equal to MaxNum still passes; only going over it blocks the operation.
            if (_destRecSet.MaxNum < recNumAfterAssign)
            {
                return false;
            }
            return true;
        }
    }
}
