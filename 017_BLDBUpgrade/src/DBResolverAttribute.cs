/*
 * Marks a method as a resolver; it carries no data and may appear only once per method.
 */
using System;
using System.Runtime.Serialization;

namespace BL.DBUpgrade
{
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    [DataContract(IsReference = true)]
    public class DBResolverAttribute : Attribute//empty attribute is OK.
    {
    }
}
