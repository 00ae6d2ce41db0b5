/*
 * Names a group by Guid and name; ParentUuid is nullable, so a group can have no parent reference.
 */
using System;

namespace Pritatro.CommonCPS.Server.RMServerContract.DataTransferObjects
{
    public class GroupDTO
    {
        public Guid GroupId { get; set; }

        public string Name { get; set; }

        public Guid? ParentUuid { get; set; }
    }
}
