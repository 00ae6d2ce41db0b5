using System;
using BL.Core.Interface;

namespace BL.Compile.Interface.Converters
{
    /// <summary>
    /// Converter for packing only
    /// </summary>
    public abstract class PackOnlyConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Unpacks a data layer node field. Convert the hardware compatible value into BL representation
        /// </summary>
        /// <param name="dlField"> field to process.</param>
        public sealed override void UnPack(IField dlField)
        {
            // no implemented on purpose
        }

        /// <summary>
        /// Packs a data layer node field. Convert the Hardware compatible value from BL
        /// </summary>
        /// <param name="dlField"> field to process</param>
        public override void Pack(IField dlField)
        {
            // Subclasses must override Pack; unpacking is sealed as a no-op.
            throw new NotImplementedException("You have to implement Pack() when using PackOnlyConverter");
        }
    }
}
