/*
 * Lays out a composite type as a structure holding exactly one IshType and one configuration data
 * area, whose byte size is fixed at construction. Size and MaxSize both return that data area's
 * size, so a composite layout never grows.
 */
using System;
using BL.Compile.Core.Utility;

namespace BL.Compile.Core.Ish.Layouts
{
    public class CompositeLayout : StructureLayout
    {
        #region Constructors
        public CompositeLayout(string name, CompositeType ishType, Int32 size)
            : base(name, StructureLayoutType.Composite, ishType.IsSingleInstance, new IshType[] { ishType })
        {
            // The data area is named after the composite with a suffix and receives this layout as
            // its parent.
            this.DataAreaLayout = new DataAreaLayout(this, DataAreaType.Configuration, name + " Data Area Layout", size);
        }
        #endregion

        #region Public properties
        public DataAreaLayout DataAreaLayout { get; private set; }

        public CompositeType CompositeType { get { return this.IshTypes[0] as CompositeType; } }
        #endregion

        #region Public properties
        public override Int32 Size
        {
            get { return this.DataAreaLayout.Size; }
        }

        public override Int32 MaxSize
        {
            get { return this.Size; }
        }
        #endregion
    }
}
