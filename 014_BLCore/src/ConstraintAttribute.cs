using System;

namespace BL.Core
{
    /// <summary>
    /// Marks a property with the rule target it stands for, given as a string.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class ConstraintAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConstraintAttribute"/> class.
        /// </summary>
        /// <param name="conTarget">Constraint Target Info</param>
        public ConstraintAttribute(string conTarget)
        {
            this.ConTarget = conTarget;
        }

        /// <summary>
        /// Gets or sets Constraint Target
        /// </summary>
        public string ConTarget { get; set; }
    }
}
