/*
 * Gives transfer objects a Guid identity and a Timestamp held as raw bytes.
 */
using System;

namespace Pritatro.CommonCPS.Server.RMServerContract.DataTransferObjects
{
    public class EntityDTO
    {
        public Guid Uuid { get; set; }

        public byte[] Timestamp { get; set; }
    }
}
