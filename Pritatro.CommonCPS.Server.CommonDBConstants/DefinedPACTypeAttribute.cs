using System;

namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Names the PAC type of a product family member; ProductFamilyConverter and PFVersionMap read
    /// it to know the families the program handles.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class DefinedPACTypeAttribute : Attribute
    {
        public DefinedPACTypeAttribute(PACType pacType)
        {
            PacType = pacType;
        }

        public PACType PacType { get; }
    }
}
