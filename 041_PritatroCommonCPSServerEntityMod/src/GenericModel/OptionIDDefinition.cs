/*
 * Abstract base for option identifiers whose subclasses supply ResourceID and OptionInt, giving
 * them value equality on exact runtime type plus OptionInt, with a matching hash and == / !=
 * operators. Both known subtypes are registered for data-contract and XML serialization.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels;

namespace Pritatro.CommonCPS.Server.EntityModel.GenericModel
{
    [Serializable()]
    [DataContract]
    [KnownType(typeof(ASTRO_OptionIDDefinition))]
    [KnownType(typeof(PCR_OptionIDDefinition))]
    [XmlInclude(typeof(ASTRO_OptionIDDefinition))]
    [XmlInclude(typeof(PCR_OptionIDDefinition))]
    public abstract class OptionIDDefinition : IEquatable<OptionIDDefinition>, IDisposable
    {
        protected bool DisposedValue;
        [XmlIgnore]
        public abstract string ResourceID { get; }
        [XmlIgnore]
        public abstract int OptionInt { get; }

        public bool Equals(OptionIDDefinition other)
        {
            // Equal only when both objects have the same concrete type and the same OptionInt; an
            // ASTRO and a PCR definition that both have OptionInt 5 compare unequal.
            if (this.GetType() == other.GetType())
            {
                if (this.OptionInt == other.OptionInt)
                {
                    return true;
                }
                return false;
            }
            else
                return false;

        }
        public override bool Equals(Object obj) 
        {
            if (obj == null)
                return false;
            OptionIDDefinition p = obj as OptionIDDefinition;
            if ((object)p == null)
                return false;
            return Equals(p);
        }
        public override int GetHashCode()
        {
            // Hashing on OptionInt alone keeps equal objects on equal hashes; instances of
            // different subtypes sharing an OptionInt collide but still compare unequal.
            return OptionInt.GetHashCode(); 
        }
        public static bool operator ==(OptionIDDefinition a, OptionIDDefinition b)
        {
            // The same reference, including both null, is equal; exactly one null is unequal;
            // otherwise the typed Equals decides.
            if (object.ReferenceEquals(a, b))
                return true;
            if (((object)a == null) || ((object)b == null))
                return false;
            return a.Equals(b);
        }
        public static bool operator !=(OptionIDDefinition a, OptionIDDefinition b)
        {
            return !(a == b);
        }        
        /// <summary>
        /// Does nothing here; subclasses override it to release their own state and can use
        /// DisposedValue to guard repeat calls.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
           
        }
        // Finalizer
        ~OptionIDDefinition()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
