/*
 * Treats two item types as equal when they have the same Value and belong to the same Partition
 * object; kind and name are ignored. Hashing on Value alone stays consistent with this, since
 * equal types share a Value.
 */
using System.Collections.Generic;

namespace BL.Compile.Core.Ish
{
    public class IshTypeEqualityComparer : EqualityComparer<IshType>
    {
        public IshTypeEqualityComparer()
        {
        }

        public override bool Equals(IshType x, IshType y)
        {
            // Both arguments are dereferenced directly, so neither may be null.
            if (x.Value != y.Value)
            {
                return false;
            }
            // Two types that have no Partition yet compare equal here, since both references are
            // null.
            if (!ReferenceEquals(x.Partition, y.Partition))
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode(IshType obj)
        {
            return obj.Value;
        }
    }
}
