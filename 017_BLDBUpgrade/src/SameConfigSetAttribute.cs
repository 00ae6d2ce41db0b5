/*
 * Related-set attribute, repeatable on a class, that names one set through its Set property.
 */
using System;
using System.Runtime.Serialization;

namespace BL.DBUpgrade
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    [DataContract(IsReference = true)]
    public class SameConfigSetAttribute : RelatedSetAttribute
    {
        public string Set { get; set; }
    }
}
