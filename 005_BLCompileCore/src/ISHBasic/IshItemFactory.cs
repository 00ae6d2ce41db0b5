using System;
using System.IO;
using BL.Compile.Core.Ish.Exceptions;
namespace BL.Compile.Core.ISHBasic
{
    using BL.Compile.Interface;
    using BL.Compile.Core.Ish;

    /// <summary>
    /// Represents the dummy item in ISH.  
    /// </summary>
    public class DummyItem : IshItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DummyItem"/> class.
        /// </summary>
        /// <param name="ishType">ISH type/persistable.</param>
        /// <param name="id">Item ID.</param> 

        public DummyItem(int ishType, int id)
            : base(new DummyItemType(ishType), id, null)
        {

        }
        /// <summary>
        /// Gets the length of the dummy item.
        /// </summary>
        /// <value>The length in bytes(method will throw exception).</value>
        public override int Length
        {
            // A dummy item has no length, so any read of Length throws.
            get { throw new InvalidOperationException(); }
        }
    }

    /// <summary>
    /// Represents the dummy item in ISH.  
    /// </summary>
    class DummyItemType : IshType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DummyItemType"/> class.
        /// </summary>
        /// <param name="value">ISH type/persistable.</param>
        public DummyItemType(int value) : base("Dummy", value, false) { }
    }

    /// <summary>
    /// Base class for ISH item factories, which creates ISH items of specific types.  
    /// </summary>
    abstract class IshItemFactory :
        IIshItemFactory<IshItem, IshType, Core.Ish.Layouts.StructureLayout>,
        IIshItemFactory<CompositeItem, CompositeType, Core.Ish.Layouts.CompositeLayout>,
        IIshItemFactory<ListHeaderItem, ListHeaderType, Core.Ish.Layouts.ListLayout>,
        IIshItemFactory<ListListletItem, ListListletType, Core.Ish.Layouts.ListLayout>
    {
        #region properties
        /// <summary>
        /// Invalid offset value indicating that given block type/layout doesn't have specified data area e.g. Header.
        /// </summary>
        protected const int INVALID_OFFSET = -1;
        #endregion

        #region IIshItemFactory

        /// <summary>
        /// Create composite item instance.
        /// </summary>
        /// <param name="ishType">ISH type/persistable.</param>
        /// <param name="id">Item ID.</param>
        /// <param name="layout">Layout object.</param>
        /// <param name="length">Item length in bytes.</param>
        /// <param name="reader">Byte buffer stream reader.</param>
        /// <returns>A <see cref="CompositeItem"/> object.</returns>
        public abstract CompositeItem CreateItem(CompositeType ishType, int id, Core.Ish.Layouts.CompositeLayout layout, int length, ByteBufferStreamReader reader);

        /// <summary>
        /// Create header item instance.
        /// </summary>
        /// <param name="ishType">ISH type/persistable.</param>
        /// <param name="id">Item ID.</param>
        /// <param name="layout">Layout object.</param>
        /// <param name="length">Item length in bytes.</param>
        /// <param name="reader">Byte buffer stream reader.</param>
        /// <returns>A <see cref="ListHeaderItem"/> object.</returns>
        public abstract ListHeaderItem CreateItem(ListHeaderType ishType, int id, Core.Ish.Layouts.ListLayout layout, int length, ByteBufferStreamReader reader);

        /// <summary>
        /// Create listlet item instance.
        /// </summary>
        /// <param name="ishType">ISH type/persistable.</param>
        /// <param name="id">Item ID.</param>
        /// <param name="layout">Layout object.</param>
        /// <param name="length">Item length in bytes.</param>
        /// <param name="reader">Byte buffer stream reader.</param>
        /// <returns>A <see cref="ListListletItem"/> object.</returns>
        public abstract ListListletItem CreateItem(ListListletType ishType, int id, Core.Ish.Layouts.ListLayout layout, int length, ByteBufferStreamReader reader);

        /// <summary>
        /// Creates ISH item based in the ISH type.
        /// </summary>
        /// <param name="ishType">ISH type/persistable.</param>
        /// <param name="id">ISH item ID.</param>
        /// <param name="layout">Layout of the structure.</param>
        /// <param name="length">Length of the item in bytes.</param>
        /// <param name="reader"><see cref="ByteBufferStreamReader"/> with the data to initialize ISH item.</param>
        /// <returns><see cref="IshItem"/> based on the ISH type.</returns>
        public IshItem CreateItem(IshType ishType, int id, Core.Ish.Layouts.StructureLayout layout, int length, ByteBufferStreamReader reader)
        {
            // Checks the arguments, then dispatches to the typed overload that matches the runtime
            // type of ishType.
            var ishItem = default(IshItem);
            if (ishType == null)
            {
                throw new ArgumentNullException("ishType");
            }
            if (layout == null)
            {
                throw new ArgumentNullException("layout");
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            if (ishType is ListHeaderType)
            {
                // A layout of the wrong kind reaches the typed overload as null through the as
                // cast rather than failing here.
                ishItem = CreateItem((ListHeaderType)ishType, id, layout as Core.Ish.Layouts.ListLayout, length, reader);
            }
            else if (ishType is ListListletType)
            {
                ishItem = CreateItem((ListListletType)ishType, id, layout as Core.Ish.Layouts.ListLayout, length, reader);
            }
            else if (ishType is CompositeType)
            {
                ishItem = CreateItem((CompositeType)ishType, id, layout as Core.Ish.Layouts.CompositeLayout, length, reader);
            }
            else
            {
                // Types other than the three supported kinds are rejected.
                throw new InvalidCastException();
            }
            return ishItem;
        }

        #endregion

        /// <summary>
        /// Creates the buffer stream.
        /// </summary>
        /// <param name="buf">The buffer.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="size">The size.</param>
        /// <returns>The stream, or null when the offset is invalid.</returns>
        protected ByteBufferStream CreateBufferStream(byte[] buf, int offset, int size)
        {
            // INVALID_OFFSET marks a data area the layout does not have, so callers get null and
            // must check for it.
            if (offset == INVALID_OFFSET)
            {
                return null;
            }
            var stream = new ByteBufferStream(buf, offset, size, false, false);
            return stream;
        }

        /// <summary>
        /// Validates the offset.
        /// </summary>
        /// <param name="offset">The offset.</param>
        /// <param name="stream">The stream.</param>
        /// <exception cref="System.IO.InvalidDataException"></exception>
        protected void ValidateOffset(int offset, ByteBufferStream stream)
        {
            // Throws when offset is past the bytes left after the current position; an offset
            // equal to the space left is allowed.
            if (offset > GetStreamSpaceLeft(stream))
            {
                throw new InvalidDataException();
            }
        }

        /// <summary>
        /// Gets the stream space left.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns>The number of bytes left, never negative.</returns>
        private long GetStreamSpaceLeft(Stream stream)
        {
            // Clamped at zero so a position beyond the end counts as no space left instead of a
            // negative amount.
            var position = stream.Length - stream.Position;
            if (position >= 0)
            {
                return position;
            }
            return 0;
        }
    }

    /// <summary>
    /// Factory to create an concrete IshItemFactory based on CPLayout version
    /// </summary>
    internal class IshItemFactoryCreator
    {
        #region members
        /// <summary>
        /// Created once by the static initializer; the creator holds no state, so one instance
        /// serves every caller.
        /// </summary>
        static readonly IshItemFactoryCreator _self = new IshItemFactoryCreator();
        #endregion
        #region operations
        /// <summary>
        /// private constructor
        /// </summary>
        private IshItemFactoryCreator()
        {

        }
        /// <summary>
        /// Singleton factory
        /// </summary>
        /// <returns></returns>
        public static IshItemFactoryCreator Instance()
        {
            return _self;
        }
        /// <summary>
        /// Each call returns a new factory for layout standard 2.0 or 3.0; any other standard
        /// throws.
        /// </summary>
        public IshItemFactory CreateIshItemFactory(CPLayout_Standard cpStd)
        {
            IshItemFactory factory = null;
            if(cpStd == CPLayout_Standard.s2_0)
            {
                factory = new IshItemV2Factory();
            }
            else if (cpStd == CPLayout_Standard.s3_0)
            {
                factory = new IshItemV3Factory();
            }
            else 
            {
                throw new PackUnpackException("incorrect cp layout.");
            }
            return factory;
        }
        #endregion
    }
}
