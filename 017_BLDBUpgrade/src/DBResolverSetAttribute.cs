/*
 * Marks a class as a resolver set for one master set name and one target version string.
 */
using System;
using System.Runtime.Serialization;

namespace BL.DBUpgrade
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    [DataContract(IsReference = true)]
    public class DBResolverSetAttribute : Attribute
    {
        public string MasterSet { get; set; }

        public string ToVersion { get; set; }
    }
}
