/*
 * Describes a kind of item by a name, a numeric value from 1 to 65533, whether only one instance
 * of it is expected, and the Partition it belongs to. The Partition starts as null and is assigned
 * from inside the assembly. CompareTo orders the three concrete kinds: composite types first, then
 * list header types, then list listlet types. Within one kind, single-instance types come before
 * multi-instance ones, and ties are broken by ascending Value. Any other subclass makes the
 * comparison throw InvalidCastException.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace BL.Compile.Core.Ish
{
    public abstract class IshType : IComparable<IshType>
    {
        protected IshType(string name, int value, bool isSingleInstance)
        {
            // The range is checked before the name, so a null name combined with an out-of-range
            // value reports the range error.
            if (value < 1 || value > 65533)
            {
                throw new ArgumentOutOfRangeException(
                    nameof(value),
                    FormattableString.Invariant($"{nameof(IshType)}(). The <{name}> field value <{value}> is out of range [{1}, {65533}]."));
            }

            this.Name = name ?? throw new ArgumentNullException(nameof(name));
            this.Value = value;
            this.IsSingleInstance = isSingleInstance;

            this.Partition = null;
        }

        public string Name { get; }

        public int Value { get; }

        public bool IsSingleInstance { get; }

        public Partition Partition { get; internal set; }

        /// <summary>
        /// Example: a single-instance composite with value 9 sorts before a multi-instance
        /// composite with value 2, and both sort before any list header type. A null other matches
        /// none of the kinds and ends in InvalidCastException.
        /// </summary>
        public int CompareTo(IshType other)
        {
            var result = 0;
            if (this is CompositeType)
            {
                if (other is CompositeType)
                {
                    result = this.CompareInstanceCapabilityTo(other);
                    if (result == 0)
                    {
                        result = this.CompareValueTo(other);
                    }
                }
                else if (other is ListHeaderType)
                {
                    result = -1;
                }
                else if (other is ListListletType)
                {
                    result = -1;
                }
                else
                {
                    throw new InvalidCastException();
                }
            }
            else if (this is ListHeaderType)
            {
                if (other is ListHeaderType)
                {
                    result = this.CompareInstanceCapabilityTo(other);
                    if (result == 0)
                    {
                        result = this.CompareValueTo(other);
                    }
                }
                else if (other is CompositeType)
                {
                    result = 1;
                }
                else if (other is ListListletType)
                {
                    result = -1;
                }
                else
                {
                    throw new InvalidCastException();
                }
            }
            else if (this is ListListletType)
            {
                if (other is ListListletType)
                {
                    result = this.CompareInstanceCapabilityTo(other);
                    if (result == 0)
                    {
                        result = this.CompareValueTo(other);
                    }
                }
                else if (other is CompositeType)
                {
                    result = 1;
                }
                else if (other is ListHeaderType)
                {
                    result = 1;
                }
                else
                {
                    throw new InvalidCastException();
                }
            }
            else
            {
                throw new InvalidCastException();
            }

            return result;
        }

        /// <summary>
        /// Returns -1 when only this type is single-instance, 1 when only the other is, and 0 when
        /// both agree.
        /// </summary>
        private int CompareInstanceCapabilityTo(IshType other)
        {
            if (this.IsSingleInstance && !other.IsSingleInstance)
            {
                return -1;
            }

            if (!this.IsSingleInstance && other.IsSingleInstance)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Orders by ascending Value, so 3 compared with 7 gives -1.
        /// </summary>
        private int CompareValueTo(IshType other)
        {
            if (this.Value < other.Value)
            {
                return -1;
            }

            if (this.Value > other.Value)
            {
                return 1;
            }

            return 0;
        }
    }
}
