/*
 * Empty base type for class attributes that describe related sets; it may be repeated on a class.
 */
using System;
using System.Runtime.Serialization;

namespace BL.DBUpgrade
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    [DataContract(IsReference = true)]
    public class RelatedSetAttribute : Attribute
    {
    }
}
