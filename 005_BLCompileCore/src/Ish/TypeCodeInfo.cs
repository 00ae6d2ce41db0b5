/*
 * Maps a System.TypeCode for the built-in value types to a size in bytes or bits, and sorts type
 * codes into integral, signed, unsigned and primitive groups. The bit-size methods build on
 * GetTypeByteSize, so any type code it rejects throws from them too. Boolean is the only case
 * where the bit size is not the byte size times the bits-per-byte constant.
 */
using System;

namespace BL.Compile.Core.Ish
{
    /// <summary>
    /// Gets bit and byte length from specified value types.
    /// For example the bit size of Int16 is 16
    /// </summary>
    public static class TypeCodeInfo
    {
        static TypeCodeInfo()
        {
        }

        /// <summary>
        /// Get max bit offset from specified type
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public static Int32 GetTypeMaxBitOffset(TypeCode typeCode)
        {
            // Highest zero-based bit index, one less than the bit size: Int16 gives 15, and
            // Boolean gives 0 because its bit size is 1.
            return GetTypeBitSize(typeCode) - 1;
        }

        /// <summary>
        /// Get length of specific type in bits
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public static Int32 GetTypeBitSize(TypeCode typeCode)
        {
            // A Boolean packs into a single bit even though it takes one whole byte, so it is
            // handled before the byte-size multiplication.
            if (typeCode == TypeCode.Boolean)
            {
                return 1;
            }

            // For example, Int32 gives 4 bytes times BitsInByte, and Decimal gives 16 times
            // BitsInByte; unsupported codes throw inside GetTypeByteSize.
            return GetTypeByteSize(typeCode) * NumbersWithoutContext.Constants.BitsInByte;
        }

        /// <summary>
        /// Get length of specific type in bytes
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public static Int32 GetTypeByteSize(TypeCode typeCode)
        {
            Int32 size = 0;

            // Only Boolean, the eight integral types and Decimal are supported; Char, Single,
            // Double, String, Object and the rest fall to the default branch and throw.
            switch (typeCode)
            {
                case TypeCode.Boolean:
                    size = sizeof(Boolean);
                    break;

                case TypeCode.SByte:
                    size = sizeof(SByte);
                    break;

                case TypeCode.Byte:
                    size = sizeof(Byte);
                    break;

                case TypeCode.Int16:
                    size = sizeof(Int16);
                    break;

                case TypeCode.UInt16:
                    size = sizeof(UInt16);
                    break;

                case TypeCode.Int32:
                    size = sizeof(Int32);
                    break;

                case TypeCode.UInt32:
                    size = sizeof(UInt32);
                    break;

                case TypeCode.Int64:
                    size = sizeof(Int64);
                    break;

                case TypeCode.UInt64:
                    size = sizeof(UInt64);
                    break;

                case TypeCode.Decimal:
                    size = sizeof(Decimal);
                    break;

                // The exception carries the parameter name as its message text.
                default:
                    throw new ArgumentException("typeCode");
            }

            return size;
        }

        /// <summary>
        /// Indicates if type is integral type
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public static Boolean IsIntegralType(TypeCode typeCode)
        {
            Boolean value = false;

            // Boolean, Char and Decimal are not counted as integral here.
            switch (typeCode)
            {
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.SByte:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                    value = true;
                    break;

                default:
                    value = false;
                    break;
            }

            return value;
        }

        /// <summary>
        /// Indicates if type is primitive type
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public static Boolean IsPrimitiveType(TypeCode typeCode)
        {
            Boolean value = false;

            // This set differs from the one GetTypeByteSize accepts: it includes Char, Single and
            // Double and excludes Decimal, so a true result does not mean a byte size can be
            // taken.
            switch (typeCode)
            {
                case TypeCode.Boolean:
                case TypeCode.Byte:
                case TypeCode.Char:
                case TypeCode.Double:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.SByte:
                case TypeCode.Single:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                    value = true;
                    break;

                default:
                    value = false;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Indicates if type is signed integral type
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public static Boolean IsSignedIntegralType(TypeCode typeCode)
        {
            Boolean value = false;

            // Exactly the four signed integral codes; together with IsUnsignedIntegralType this
            // splits the IsIntegralType set into two disjoint halves.
            switch (typeCode)
            {
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                    value = true;
                    break;

                default:
                    value = false;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Indicates if type is unsigned integral type
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public static Boolean IsUnsignedIntegralType(TypeCode typeCode)
        {
            Boolean value = false;

            switch (typeCode)
            {
                case TypeCode.Byte:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                    value = true;
                    break;

                default:
                    value = false;
                    break;
            }

            return value;
        }
    }
}
