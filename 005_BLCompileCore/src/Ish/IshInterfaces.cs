namespace BL.Compile.Core.Ish
{
    using BL.Compile.Interface;

    /// <summary>
    /// A list header or listlet item: a link in the chain of a list's items.
    /// </summary>
    public interface IListNode
    {
        IshItemName Next { get; set; }
    }

    /// <summary>
    /// Builds an item of one kind from the item data at the reader's position.
    /// </summary>
    public interface IIshItemFactory<TItem, TType, TLayout>
    {
        TItem CreateItem(TType ishType, int id, TLayout layout, int length, ByteBufferStreamReader reader);
    }
}

namespace BL.Compile.Core.Ish.Fields
{
    /// <summary>
    /// The value of an unpacked field, as the CP document takes it.
    /// </summary>
    public interface IFieldValue
    {
        object FieldValue { get; }
    }

    public interface IFieldValue<T> : IFieldValue
    {
        T Value { get; set; }
    }
}

namespace BL.Compile.Core.Ish.Layouts
{
    using BL.Compile.Core.Ish.Collections;
    using BL.Compile.Core.Utility;
    using BL.Compile.Interface;

    public interface IChildLayout<T>
    {
        T Parent { get; }
    }

    /// <summary>
    /// A field of a data area: packs a value into the partition image and unpacks it back.
    /// </summary>
    public interface IFieldLayout : ILayout
    {
        int Id { get; }

        void Pack(PartitionIOProvider ioProvider, LogHelper logHelper, object value, long dataAreaBaseOffset);

        void Unpack(ByteBufferStreamReader reader, FieldCollection unpackedFields, int baseOffset);
    }

    /// <summary>
    /// A bit mask of a number field: BitSize bits whose top bit is BitOffset.
    /// </summary>
    public interface INumericMask<T>
    {
        int BitOffset { get; }

        int BitSize { get; }

        T Mask { get; }

        T Apply(T value, MaskApplication application);
    }
}

namespace BL.Compile.Core.Ish.Collections
{
    using System;
    using System.Collections.Generic;
    using BL.Compile.Interface;

    public interface ICollectionFind<T>
    {
        T Find(Predicate<T> match);

        ICollection<T> FindAll(Predicate<T> match);
    }

    /// <summary>
    /// Finds the layout of a structure by its ISH type or the type's value.
    /// </summary>
    public interface IStructureLayoutCollectionFind<TLayout, TType> : ICollectionFind<TLayout>
    {
        TLayout Find(int type);

        TLayout Find(TType ishType);
    }

    /// <summary>
    /// Finds an item by its name (type and id).
    /// </summary>
    public interface IIshItemCollectionFind<TItem, TType>
    {
        TItem Find(IshItemName name);
    }
}
