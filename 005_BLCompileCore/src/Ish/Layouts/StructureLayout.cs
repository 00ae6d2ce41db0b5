using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BL.Compile.Core.Ish.Layouts
{
    /// <summary>
    /// Specifies how packed structures are presented
    /// </summary>
    public enum StructureLayoutType
    {
        /// <summary>
        /// Packed as an Array
        /// </summary>
        Array,
        
        /// <summary>
        /// Packed as a Linked List
        /// </summary>
        LinkedList,
        
        /// <summary>
        /// Packed as a Bucket Chain
        /// </summary>
        BucketChain,

        /// <summary>
        /// Packed as a ChunkTable (only used for Text block)
        /// </summary>
        ChunkTable,

        /// <summary>
        /// One composite item
        /// </summary>
        Composite,

        /// <summary>
        /// A list header item and its listlets
        /// </summary>
        List
    }

    /// <summary>
    /// Describes structure and characteristics of a packed structure.
    /// </summary>
    public abstract class StructureLayout : Layout
    {
        /// <summary>
        /// Initializes a new instance of the StructureLayout class.
        /// </summary>
        /// <param name="name">Name of the structure</param>
        /// <param name="layoutType">How the structure is packed</param>
        /// <param name="allowBlockNotExist">Whether the block is allowed to be absent</param>
        /// <param name="ishTypes">The IshTypes of the structure</param>
        protected StructureLayout(string name, StructureLayoutType layoutType, bool allowBlockNotExist, params IshType[] ishTypes)
            : base(name)
        {
            // At least one IshType is required; a null or empty array throws.
            if (ishTypes == null)
            {
                throw new ArgumentNullException("ishTypes");
            }

            if (ishTypes.Length == 0)
            {
                throw new ArgumentOutOfRangeException("ishTypes");
            }

            this.AllowBlockNotExist = allowBlockNotExist;
            this.LayoutType = layoutType;
            // The array is wrapped, not copied, so later changes to a caller's array show through
            // IshTypes.
            this.IshTypes = new ReadOnlyCollection<IshType>(ishTypes);
        }

        /// <summary>
        /// Gets the maximum size of the structure
        /// </summary>
        public abstract int MaxSize { get; }

        /// <summary>
        /// Gets the IshTypes of the structure
        /// </summary>
        public ReadOnlyCollection<IshType> IshTypes { get; }

        /// <summary>
        /// Gets how the structure is packed
        /// </summary>
        public StructureLayoutType LayoutType { get; }

        /// <summary>
        /// Gets a value indicating whether the block is allowed to be absent
        /// </summary>
        public bool AllowBlockNotExist { get; }
    }
}
