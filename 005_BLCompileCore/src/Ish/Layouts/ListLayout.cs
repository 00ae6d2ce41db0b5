using System;
using Pritatro.Common.LegacyCustomException;

namespace BL.Compile.Core.Ish.Layouts
{
    using Definitions;
    using Utility;

    /// <summary>
    ///     Layout of a list in an IPPS partition.
    /// </summary>
    /// <remarks>
    ///     <para>
    ///         A list has two structures: a list head and an optional list listlet.
    ///         The list listlet is an encapsulated structure for bi-directional linking
    ///         for list head blocks that overflow.
    ///     </para>
    ///     <para>
    ///         The list head consists of:
    ///         <list type="number">
    ///             <item>List head status (8 bytes)</item>
    ///             <item>List head data area (open-ended layout)</item>
    ///             <item>List head entry repository (open-ended layout)</item>
    ///             <item>List listlet forward connection (6 bytes)</item>
    ///         </list>
    ///     </para>
    ///     <para>
    ///         The list head data area and list entry repository are user-specified.
    ///         The entry repository blocking factor is based on the field
    ///         <see cref="ListLayout.ListEntrySize" />.
    ///     </para>
    /// </remarks>
    public class ListLayout : StructureLayout
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ListLayout" /> class.
        /// </summary>
        /// <param name="name">Name of the list.</param>
        /// <param name="headerType">IshListHeaderType for this list.</param>
        /// <param name="listletType">IshListListletType for this list.</param>
        /// <param name="listCapacity">Maximum number of allowed list entries.</param>
        /// <param name="headerCapacity">List head block object capacity</param>
        /// <param name="listletCapacity">List listlet block object capacity.</param>
        /// <param name="headerDataAreaSize">Size in bytes of the list head data area.</param>
        /// <param name="listEntrySize">Size in bytes of the list entry data area.</param>
        /// <param name="allowEmptyList">
        ///     Indicates whether the list can perform partition allocation when
        ///     the last object is deleted.
        /// </param>
        /// <param name="allowBlockNotExist">Indicates whether the list is an optional one or not.</param>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="headerType" /> is null.
        ///     <para>- or -</para>
        ///     <paramref name="listletType" /> is null and <paramref name="listletCapacity" /> is not zero.
        /// </exception>
        /// <exception cref="ArgumentException">
        ///     <paramref name="headerType" /> is invalid due to out-of-bound values.
        ///     <para>- or -</para>
        ///     <paramref name="listletType" /> is invalid due to out-of-bound values.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        ///     <paramref name="listCapacity" /> is out of range.
        ///     <para>- or -</para>
        ///     <paramref name="headerCapacity" /> is out of range.
        ///     <para>- or -</para>
        ///     <paramref name="listletCapacity" /> is out of range.
        ///     <para>- or -</para>
        ///     <paramref name="headerDataAreaSize" /> is out of range.
        ///     <para>- or -</para>
        ///     <paramref name="listEntrySize" /> is out of range.
        /// </exception>
        public ListLayout(string name, ListHeaderType headerType, ListListletType listletType, int listCapacity, int headerCapacity, int listletCapacity, int headerDataAreaSize, int listEntrySize, bool allowEmptyList, bool allowBlockNotExist)
            : base(name, StructureLayoutType.List, allowBlockNotExist, headerType, listletType)
        {
            // The header type must not already be linked to a listlet, because this constructor
            // creates that link below.
            if (headerType.ListletType != null)
            {
                throw new ArgumentException("headerType");
            }

            if (listletType != null)
            {
                if (listletType.HeaderType != null)
                {
                    throw new ArgumentException("listletType");
                }

                if (listletCapacity < 0)
                {
                    throw new ArgumentOutOfRangeException("listletCapacity");
                }
            }
            else
            {
                // A list without a listlet type can have no listlet capacity.
                if (listletCapacity != 0)
                {
                    throw new ArgumentOutOfRangeException("listletCapacity");
                }
            }

            if (listCapacity <= 0)
            {
                throw new ArgumentOutOfRangeException("listCapacity");
            }

            if (headerCapacity < 0)
            {
                throw new ArgumentOutOfRangeException("headerCapacity");
            }

            if (headerDataAreaSize < 0)
            {
                throw new ArgumentOutOfRangeException("headerDataAreaSize");
            }

            if (listEntrySize <= 0)
            {
                throw new ArgumentOutOfRangeException("listEntrySize");
            }

            // A zero-size head data area leaves HeaderDataAreaLayout null.
            if (headerDataAreaSize > 0)
            {
                HeaderDataAreaLayout = new DataAreaLayout(
                    this,
                    DataAreaType.ListHeader,
                    name + " Header Data Area Layout",
                    headerDataAreaSize);
            }

            ListEntryLayout = new DataAreaLayout(
                this,
                DataAreaType.ListListlet,
                name + " List Entry Data Area Layout",
                listEntrySize);

            // only set the associatations when the objects are fully constructed.
            headerType.ListletType = listletType;

            if (listletType != null)
            {
                listletType.HeaderType = headerType;
            }

            ListCapacity = listCapacity;
            HeaderCapacity = headerCapacity;
            ListletCapacity = listletCapacity;
            AllowEmptyList = allowEmptyList;
            ListEntrySize = listEntrySize;
            HeaderDataAreaSize = headerDataAreaSize;
        }

        /// <summary>
        ///     Gets the maximum number of list entries to be loaded at any given time.
        /// </summary>
        /// <remarks>
        ///     This property could be changed at run time.
        /// </remarks>
        public int ListCapacity
        {
            get; set;
        }

        /// <summary>
        ///     Gets the list head block capacity.
        /// </summary>
        public int HeaderCapacity { get; }

        /// <summary>
        ///     Gets the list listlet block capacity for this list.
        /// </summary>
        public int ListletCapacity { get; }

        /// <summary>
        ///     Gets the size in bytes of the list entry data area.
        /// </summary>
        public int ListEntrySize { get; }

        /// <summary>
        ///     Gets the size in bytes of the list head data area.
        /// </summary>
        public int HeaderDataAreaSize { get; }

        /// <summary>
        ///     Gets the list head data area layout object.
        /// </summary>
        public DataAreaLayout HeaderDataAreaLayout { get; }

        /// <summary>
        ///     Gets the list entry data area layout object.
        /// </summary>
        public DataAreaLayout ListEntryLayout { get; }

        /// <summary>
        ///     Gets the IshType of this list's head block.
        /// </summary>
        public ListHeaderType HeaderType => IshTypes[0] as ListHeaderType;

        /// <summary>
        ///     Gets the IshType of this list's listlet block.
        /// </summary>
        /// <remarks>
        ///     This property could possibly return a null reference if the listlet type does not exist for
        ///     this list.  This could happen if the list has no listlet block.
        /// </remarks>
        public ListListletType ListletType
        {
            get
            {
                // IshTypes has one entry when no listlet type was given to the base.
                if (IshTypes.Count == 1)
                {
                    return null;
                }

                return IshTypes[1] as ListListletType;
            }
        }

        /// <summary>
        ///     Gets a value indicating whether this list can perform partition allocation when the last list
        ///     entry is deleted.
        /// </summary>
        public bool AllowEmptyList { get; }

        /// <summary>
        ///     Gets the size in bytes of this list to account for the list head object.
        /// </summary>
        /// <remarks>
        ///     This property includes the minimum list head header in terms of bytes
        ///     plus the head data area plus the head's entry repository (or capacity),
        ///     plus the space of the list listlet and its repository.
        /// </remarks>
        public override int Size => HeaderSize + ListletSize;

        /// <summary>
        ///     Gets the amount of space occupied by the list head object.
        /// </summary>
        /// <remarks>
        ///     This property is similar to how the <see cref="Size" /> property
        ///     is calculated but is more useful for a list head object.
        ///     It includes the head block's minimum size, the data area for
        ///     the head plus all entries accounted for in the list head capacity.
        ///     If this list has a list listlet object, it is not accounted for
        ///     in this calculation.
        /// </remarks>
        public int HeaderSize => 18 + HeaderDataAreaSize + (HeaderCapacity * ListEntrySize);

        /// <summary>
        ///     Gets the amount of space in bytes that the listlet of this list occupies.
        /// </summary>
        /// <remarks>
        ///     This is a utility calculation that takes into account the blocking factor
        ///     of a list listlet repository.
        /// </remarks>
        public int ListletSize => 6 + (ListletCapacity * ListEntrySize);

        /// <summary>
        ///     Gets the maximum amount of in-memory space that a list can occupy.
        /// </summary>
        public override int MaxSize => Size;
    }
}
