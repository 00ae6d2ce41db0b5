using System.Collections.Generic;
using BL.Core.Interface;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.ItemMover
{
    /// <summary>
    /// The member records of a list, each with its master and slave reference fields.
    /// </summary>
    public interface IMemberItems
    {
        void Refresh(IRecSet recSet);

        bool IsItemExist(string masterRefRecordUuid, string slaveRefRecordUuid);

        IEnumerable<(IRecord, IRefField masterRefField, IRefField slaveRefField)> EnumerateMemberFields();
    }

    /// <summary>
    /// The records that a list's members may refer to, with the record set each one lives in.
    /// </summary>
    public interface IMemberReferredRecordCandidates
    {
        void Refresh(IRecSet recSet);

        IEnumerable<(IRecord, IRecSet)> EnumerateReferredRecords();
    }
}
