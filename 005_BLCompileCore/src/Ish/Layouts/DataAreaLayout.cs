/*
 * Represents a fixed-size data area belonging to a structure layout, holding an ordered collection
 * of field layouts. Padding is derived only from the last field in that collection: the gap
 * between that field's end and the area size is what must be filled.
 */
using System;
using BL.Compile.Core.Ish.Collections;

namespace BL.Compile.Core.Ish.Layouts
{
    #region DataAreaLayout
    public class DataAreaLayout : Layout, IChildLayout<StructureLayout>
    {
        #region Fields
        private readonly Int32 size;
        #endregion

        #region Constructors
        /// <summary>
        /// Rejects a null parent, an undefined area type and a negative size. A size of zero is
        /// allowed.
        /// </summary>
        public DataAreaLayout(StructureLayout parent, DataAreaType areaType, string name, Int32 size)
            : base(name)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent");
            }

            if (!System.Enum.IsDefined(typeof(DataAreaType), areaType))
            {
                throw new ArgumentNullException("areaType");
            }

            if (size < 0)
            {
                throw new ArgumentOutOfRangeException("size");
            }

            this.Parent = parent;
            this.AreaType = areaType;
            this.size = size;
            this.FieldLayouts = new FieldLayoutCollection(this);
        }
        #endregion

        #region Public properties
        public StructureLayout Parent { get; private set; }
        public DataAreaType AreaType { get; private set; }
        public FieldLayoutCollection FieldLayouts { get; private set; }
        /// <summary>
        /// Example: a size of 16 with a last field at offset 10 and size 4 ends at 14, so padding
        /// is required. An empty area needs padding whenever its size is above zero.
        /// </summary>
        public Boolean IsPaddingRequired
        {
            get
            {
                Int32 fieldCount = this.FieldLayouts.Count;
                if (fieldCount == 0)
                {
                    return (this.size > 0);
                }

                FieldLayout lastField = this.FieldLayouts[fieldCount - 1];
                return (lastField.Offset + lastField.Size < this.size);
            }
        }
        #endregion

        #region Generic public methods
        /// <summary>
        /// Returns the same gap that IsPaddingRequired tests, which is 16 - (10 + 4) = 2 for the
        /// example above. If the last field ends past the area size the result is negative, for
        /// example -2 when the field ends at 18.
        /// </summary>
        public Int32 GetPadBytesCount()
        {
            Int32 fieldCount = this.FieldLayouts.Count;
            if (fieldCount == 0)
            {
                return this.size;
            }
            else
            {
                FieldLayout lastField = this.FieldLayouts[fieldCount - 1];
                return (this.size - (lastField.Offset + lastField.Size));
            }
        }
        #endregion

        #region Public properties
        public override Int32 Size
        {
            get { return this.size; }
        }
        #endregion
    }
    #endregion
}
