using System;

namespace Pritatro.CommonCPS.Server.EntityModel.DefineAttributes
{
    /// <summary>
    /// Marks a property that IEntity.IsIdentical leaves out when it compares two entities.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class CompareIgnoreAttribute : Attribute
    {
    }
}
