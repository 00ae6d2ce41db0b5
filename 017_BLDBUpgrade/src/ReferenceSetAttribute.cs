/*
 * Related-set attribute, repeatable on a class, that records a referring field and the names of a
 * refer top set, a host top set and a host embedded set.
 */
using System;
using System.Runtime.Serialization;

namespace BL.DBUpgrade
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    [DataContract(IsReference = true)]
    public class ReferenceSetAttribute : RelatedSetAttribute
    {
        public string ReferField { get; set; }

        public string ReferTopSet { get; set; }

        public string HostTopSet { get; set; }

        public string HostEmbedSet { get; set; }
    }
}
