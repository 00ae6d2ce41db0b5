/*
 * Adds an IDs property to the master/slave reference multi-selection list. The property reads its
 * value from the record set's document through ConfigSpecialOperation.GetIDs.
 */
using BL.Core.Interface;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class MultiSelectionList_CapacityPlustVoice : MultiSelectionList_MasterRefField
    {
        public MultiSelectionList_CapacityPlustVoice(IRecSet recSetNode, bool isTeleport, string masterRefFieldName, string slaveRefFieldName, List<string> displayReferFieldChain)
            :base(recSetNode, isTeleport, masterRefFieldName, slaveRefFieldName, displayReferFieldChain)
        { }

        public string IDs
        {
            get
            {
                // Nothing is cached, so each read of IDs runs the lookup again against the current
                // document.
                var ids = ConfigSpecialOperation.GetIDs(RecSet.Document);
                return ids;
            }
        }
    }
}
