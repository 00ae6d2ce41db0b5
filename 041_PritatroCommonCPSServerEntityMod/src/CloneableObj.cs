/*
 * Base class that gives subclasses Clone through MemberwiseClone, a shallow copy that shares
 * reference-typed members with the original.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public abstract class CloneableObj : ICloneable
    {
        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
