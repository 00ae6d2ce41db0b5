using System;
using System.Runtime.Serialization;
using Pritatro.Common.CommonLib;

namespace BL.Core.Interface
{
    /// <summary>
    /// A Binary Data Type wrapping
    /// </summary>
    [Serializable]
    [DataContract]
    public struct BinaryData : IComparable<BinaryData>
    {
        /// <summary>
        /// The array is held by reference, never copied, so changes made through either side of the
        /// implicit conversions are seen by both.
        /// </summary>
        [DataMember]
        private readonly byte[] _value;

        /// <summary>
        /// Constructor of BinaryData
        /// </summary>
        /// <param name="data">Binary data</param>
        private BinaryData(byte[] data)
        {
            _value = data;
        }

        #region implicit operator
        public static implicit operator BinaryData(byte[] data)
        {
            return new BinaryData(data);
        }

        public static implicit operator byte[](BinaryData c)
        {
            return c._value;
        }
        #endregion

        /// <summary>
        /// Override ToString
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            return new DataCvt().ConvertByteArrayToHexString(this._value);
        }

        /// <summary>
        /// When this instance is sorted in an ordered collection, specifies whether it precedes, follows, or appears in the same position as the current instance.
        /// </summary>
        /// <param name="obj">The object to compare with the current instance.</param>
        public int CompareTo(BinaryData obj)
        {
            var otherValue = (byte[])obj;

            var val = (byte[])this;
            // A default instance holds null and sorts before every non-null value; two nulls
            // compare equal.
            if (val == null && otherValue == null)
            {
                return 0;
            }
            if (val == null)
            {
                return -1;
            }
            if (otherValue == null)
            {
                return 1;
            }
            // Length is compared first, so a shorter array sorts first whatever its bytes: {0xFF}
            // precedes {0x00, 0x00}.
            if (val.Length < otherValue.Length)
            {
                return -1;
            }
            if (val.Length > otherValue.Length)
            {
                return 1;
            }

            for (int i = 0; i < val.Length; i++)
            {
                // Bytes compare as unsigned values, so 0x80 sorts after 0x7F.
                var result = val[i].CompareTo(otherValue[i]);
                if (result != 0) { return result; }
            }
            return 0;
        }
    }    

}
