using System;

namespace BL.Constructor.Interface
{
    /// <summary>
    /// AllowMultiple lets one field carry several OriginalReleaseVer attributes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
    public class OriginalReleaseVer : Attribute
    {
        // Gets or sets the version number. 
        public string Version { get; set; }
    }
}
