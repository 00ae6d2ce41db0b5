/**
**  FILENAME        :   ReferenceIshId.cs
**
**   Description:
**    Reference type ishType id
**/

namespace BL.Compile.Core.Ish
{
    using System;
    using BL.Compile.Core.Ish.Fields;

    /// <summary>
    /// Provides an IshId subclass which additionaly references an IshType to allow for field access.
    /// </summary>
    internal class ReferenceIshId : IshId
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReferenceIshId" /> class.
        /// </summary>
        /// <param name="value">The IshId value.</param>
        /// <param name="ishType">The IshType that the id belongs to.</param>
        public ReferenceIshId(int value, IshType ishType)
            : base(value)
        {
            // The owning type is required; a null argument throws here, so an id always has a type
            // to resolve its fields against.
            this.IshType = ishType ?? throw new ArgumentNullException("ishType");
        }

        /// <summary>
        /// Gets the IshType that the IshId belongs to.
        /// </summary>
        private IshType IshType { get; }
    }
}
