/*
 * Pairs an entity's UUID with its timestamp bytes.
 */
using System;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    public class EntityPair
    {
        public Guid Uuid { get; set;}

        public byte[] Timestamp { get; set; }
    }
}
