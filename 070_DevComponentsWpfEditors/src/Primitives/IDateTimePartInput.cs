using System;

namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Defines Date/Time part based input interface.
    /// </summary>
    public interface IDateTimePartInput
    {
        /// <summary>
        /// Gets or sets the value of the input.
        /// </summary>
        int? Value { get; set; }
        /// <summary>
        /// Gets or sets minimum value allowed.
        /// </summary>
        int MinValue { get; set; }
        /// <summary>
        /// Gets or sets maximum value allowed.
        /// </summary>
        int MaxValue { get; set; }

        /// <summary>
        /// Gets the part of the DateTime that input is defined to work with.
        /// </summary>
        eDateTimePart Part { get; }

        /// <summary>
        /// Undos user input.
        /// </summary>
        void UndoInput();
    }
}
