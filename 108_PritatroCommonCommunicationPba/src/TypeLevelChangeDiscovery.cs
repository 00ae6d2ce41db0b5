using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Pritatro.Common.Communication.Pba
{
    /// <summary>
    /// Change counter of one item type in a partition (ItemLevelChangeDiscovery counts single
    /// items).
    /// </summary>
    [Serializable]
    public class TypeLevelChangeDiscovery
    {
        [XmlAttribute("Partition")]
        public byte IshPartition { get; set; }

        [XmlAttribute("Type")]
        public ushort IshType { get; set; }

        [XmlAttribute("Counter")]
        public uint Counter { get; set; }

        [XmlAttribute("IsModified")]
        public bool IsModified { get; set; }

        public TypeLevelChangeDiscovery()
        {
        }

        public TypeLevelChangeDiscovery(byte ishPartition, ushort ishType, uint counter, bool isModified)
        {
            IshPartition = ishPartition;
            IshType = ishType;
            Counter = counter;
            IsModified = isModified;
        }
    }

    /// <summary>
    /// Matches type counters on partition and type only.
    /// </summary>
    public class TypeComparer : IEqualityComparer<TypeLevelChangeDiscovery>
    {
        public bool Equals(TypeLevelChangeDiscovery x, TypeLevelChangeDiscovery y)
        {
            if (x == y)
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            return x.IshPartition == y.IshPartition && x.IshType == y.IshType;
        }

        public int GetHashCode(TypeLevelChangeDiscovery obj)
        {
            return obj.IshPartition.GetHashCode() ^ obj.IshType.GetHashCode();
        }
    }

    /// <summary>
    /// How a codeplug is held: ISH items, FDI blocks or one image. Numbered in order.
    /// </summary>
    public enum DataType
    {
        ISH,
        FDI,
        Image,
    }
}
