/*
 * Marks a method with the name of one set; a single method may carry several.
 */
using System;
using System.Runtime.Serialization;

namespace BL.DBUpgrade
{
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
    [DataContract(IsReference = true)]
    public class NewSetAttribute : Attribute
    {
        public string Set { get; set; }
    }
}
