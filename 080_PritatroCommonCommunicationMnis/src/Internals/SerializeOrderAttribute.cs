/*
 * Sets a property's position in MnisCISerializer's byte layout. Lower Order values are written and
 * read first.
 */
using System;

namespace Pritatro.Common.Communication.Mnis.Internals
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class SerializeOrderAttribute : Attribute
    {
        public int Order { get; }

        public SerializeOrderAttribute(int order)
        {
            Order = order;
        }
    }
}
