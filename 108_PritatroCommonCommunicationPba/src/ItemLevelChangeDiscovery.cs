/*
 * Records a change counter for one item, keyed by partition, type and ID, with a flag for whether
 * it was modified. Three kinds of equality are offered. The class's own Equals compares the key
 * and counter, ItemComparer compares only the key, and ModifyItemCounterComparer compares the key,
 * counter and flag. PackedRadioData uses ItemComparer to find counters and blocks by item
 * regardless of counter.
 */
using System;
using System.Xml.Serialization;

namespace Pritatro.Common.Communication.Pba
{
    [Serializable]
    public class ItemLevelChangeDiscovery
    {
        [XmlAttribute("Partition")]
        public byte IshPartition { get; set; }

        [XmlAttribute("Type")]
        public ushort IshType { get; set; }

        [XmlAttribute("ID")]
        public ushort IshID { get; set; }

        [XmlAttribute("Counter")]
        public uint Counter { get; set; }

        [XmlAttribute("IsModified")]
        public bool IsModified { get; set; }
        public ItemLevelChangeDiscovery()
        {
            IshPartition = 0x00;
            IshType = 0x0000;
            IshID = 0x0000;
            Counter = 0x00000000;
            IsModified = false;
        }

        public override bool Equals(object obj)
        {
            // IsModified is left out, so two records with the same key and counter are equal even
            // when only one is flagged as modified.
            ItemLevelChangeDiscovery changeDisoverObj = obj as ItemLevelChangeDiscovery;
            if (changeDisoverObj == null)
            {
                return false;
            }

            return (this.IshPartition == changeDisoverObj.IshPartition) &&
                (this.IshType == changeDisoverObj.IshType) &&
                (this.IshID == changeDisoverObj.IshID) &&
                (this.Counter == changeDisoverObj.Counter);
        }

        public override int GetHashCode()
        {
            // XOR of the four fields; partition 1, type 2, ID 3 and counter 0 give 1 ^ 2 ^ 3 ^ 0 =
            // 0, so distinct items can collide.
            return this.IshPartition.GetHashCode() ^ this.IshType.GetHashCode() ^ this.IshID.GetHashCode() ^ this.Counter.GetHashCode();
        }
    }

    /// <summary>
    /// Comparer: Just comparing Partition, Type and Id
    /// </summary>
    public class ItemComparer : System.Collections.Generic.IEqualityComparer<ItemLevelChangeDiscovery>
    {
        public bool Equals(ItemLevelChangeDiscovery x, ItemLevelChangeDiscovery y)
        {
            // The same reference, including both null, counts as equal; if exactly one is null the
            // next check returns false.
            if (x == y)
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            return (x.IshPartition == y.IshPartition) && (x.IshType == y.IshType) && (x.IshID == y.IshID);
        }

        /// <summary>
        /// Uses only the fields that Equals compares, so equal items always hash alike.
        /// </summary>
        public int GetHashCode(ItemLevelChangeDiscovery obj)
        {
            return obj.IshPartition.GetHashCode() ^ obj.IshType.GetHashCode() ^ obj.IshID.GetHashCode();
        }
    }

    /// <summary>
    /// Comparer: Just comparing Partition, Type, Id, Counter and IsModified
    /// </summary>
    public class ModifyItemCounterComparer : System.Collections.Generic.IEqualityComparer<ItemLevelChangeDiscovery>
    {
        public bool Equals(ItemLevelChangeDiscovery x, ItemLevelChangeDiscovery y)
        {
            if (x == y)
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            return (x.IshPartition == y.IshPartition) && (x.IshType == y.IshType) && (x.IshID == y.IshID) && x.Counter == y.Counter && x.IsModified == y.IsModified;
        }

        /// <summary>
        /// The flag's hash joins the XOR so that it takes part here just as it does in Equals.
        /// </summary>
        public int GetHashCode(ItemLevelChangeDiscovery obj)
        {
            return obj.IshPartition.GetHashCode() ^ obj.IshType.GetHashCode() ^ obj.IshID.GetHashCode() ^ obj.Counter.GetHashCode() ^ obj.IsModified.GetHashCode();
        }
    }

}
