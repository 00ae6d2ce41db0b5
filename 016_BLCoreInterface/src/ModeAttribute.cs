namespace BL.Core.Interface
{
    using System;

    /// <summary>
    /// Attribute for program modes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class ModeAttribute : Attribute
    {
        /// <summary>
        /// Read from classes; inherited by derived classes.
        /// </summary>
        public bool IsCpsMode { get; set; }
    }
}
