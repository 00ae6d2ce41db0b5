using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.CommonLib
{
    /// <summary>
    /// Names the entity (Radio or Codeplug) on which an imported value is stored.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class EntityBelongingAttribute : Attribute
    {
        public EntityBelongingAttribute(EntityType entityType)
        {
            EntityType = entityType;
        }

        public EntityType EntityType { get; }
    }
}
