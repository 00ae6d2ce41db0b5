using System;
using System.Collections.Generic;
using System.Linq;

namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// Names one codeplug item: its partition, type and id. Two headers with the same three
    /// numbers are equal.
    /// </summary>
    [Serializable]
    public sealed class IshHeader : IEquatable<IshHeader>
    {
        public IshHeader(byte partitionNumber, ushort ishType, ushort ishID)
        {
            PartitionNumber = partitionNumber;
            IshType = ishType;
            IshID = ishID;
        }

        public byte PartitionNumber { get; }

        public ushort IshType { get; }

        public ushort IshID { get; }

        public bool Equals(IshHeader other)
        {
            return other != null && PartitionNumber == other.PartitionNumber && IshType == other.IshType && IshID == other.IshID;
        }

        public override bool Equals(object obj) => Equals(obj as IshHeader);

        public override int GetHashCode() => (PartitionNumber << 24) ^ (IshType << 8) ^ IshID;

        public override string ToString() => $"{PartitionNumber:X2}/{IshType:X4}/{IshID:X4}";
    }

    /// <summary>
    /// The data of one codeplug item.
    /// </summary>
    [Serializable]
    public class IshItem
    {
        public IshItem()
        {
        }

        public IshItem(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; set; }

        public int ItemSize => Data?.Length ?? 0;
    }

    /// <summary>
    /// Codeplug items by header, in the order they were added.
    /// </summary>
    public class IshItemCollection : Dictionary<IshHeader, IshItem>
    {
        public bool ContainsHeader(IshHeader header) => ContainsKey(header);

        public List<ushort> GetIshTypeList() => Keys.Select(h => h.IshType).Distinct().ToList();

        public ICollection<IshHeader> Headers => Keys;

        /// <summary>
        /// Sets the item of the header, adding it where the header is not here yet.
        /// </summary>
        public void Update(IshHeader header, IshItem item)
        {
            this[header] = item;
        }

        /// <summary>
        /// Removes every item that matches; returns how many were removed.
        /// </summary>
        public int RemoveAll(Func<KeyValuePair<IshHeader, IshItem>, bool> match)
        {
            var toRemove = this.Where(match).Select(x => x.Key).ToList();
            toRemove.ForEach(header => Remove(header));
            return toRemove.Count;
        }

        /// <summary>
        /// Adds every item of items; a header already here throws, as Add does.
        /// </summary>
        public void AddRange(IshItemCollection items)
        {
            foreach (var item in items)
            {
                Add(item.Key, item.Value);
            }
        }
    }
}
