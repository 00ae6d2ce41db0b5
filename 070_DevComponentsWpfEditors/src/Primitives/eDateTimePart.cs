using System;

namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Specifies the part of the DateTime.
    /// </summary>
    public enum eDateTimePart
    {
        /// <summary>
        /// Specifies Year part of the DateTime.
        /// </summary>
        Year = 0,
        /// <summary>
        /// Specifies Month part of the DateTime.
        /// </summary>
        Month = 1,
        /// <summary>
        /// Specifies Day part of the DateTime.
        /// </summary>
        Day = 2,
        /// <summary>
        /// Specifies DayName part of the DateTime.
        /// </summary>
        DayName = 3,
        /// <summary>
        /// Specifies DayOfYear part of the DateTime.
        /// </summary>
        DayOfYear = 4,
        /// <summary>
        /// Specifies Hour part of the DateTime.
        /// </summary>
        Hour = 5,
        /// <summary>
        /// Specifies Minute part of the DateTime.
        /// </summary>
        Minute = 6,
        /// <summary>
        /// Specifies Second part of the DateTime.
        /// </summary>
        Second = 7,
    }
}
