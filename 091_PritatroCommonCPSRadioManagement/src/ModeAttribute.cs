using System;

namespace Pritatro.CommonCPS.RadioManagement.Global
{
    /// <summary>
    /// Class Mode.
    /// </summary>
    public class ModeAttribute : Attribute
    {
        /// <summary>
        /// The array is kept as passed, so a null or empty array leaves the field with no modes.
        /// </summary>
        public ModeAttribute(ModeIdentifier[] modes)
        {
            Modes = modes;
        }

        /// <summary>
        /// Gets or sets the mode to be used.
        /// </summary>
        /// <value>The mode.</value>
        public ModeIdentifier[] Modes { get; set; }
    }
}
