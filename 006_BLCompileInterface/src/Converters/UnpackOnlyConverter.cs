using System;
using BL.Core.Interface;

namespace BL.Compile.Interface.Converters
{
    /// <summary>
    /// Converter for unpacking only
    /// </summary>
    public abstract class UnpackOnlyConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnpackOnlyConverter"/> class
        /// </summary>
        public UnpackOnlyConverter()
        {
            // The unpack CP-value check is turned off by default for unpack-only converters.
            this.checkCPValueForUnpack = false;
        }

        /// <summary>
        /// Packs a data layer node field. Convert the Hardware compatible value from BL
        /// </summary>
        /// <param name="dlField"> field to process.</param>
        public sealed override void Pack(IField dlField)
        {
            // no implemented on purpose
        }

        /// <summary>
        /// Unpacks a data layer node field. Convert the hardware compatible value into BL representation
        /// </summary>
        /// <param name="dlField"> field to process</param>
        public override void UnPack(IField dlField)
        {
            // Subclasses must override UnPack; packing is sealed as a no-op.
            throw new NotImplementedException("You have to implement UnPack() when using UnpackOnlyConverter");
        }
    }
}
