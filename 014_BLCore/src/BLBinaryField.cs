using System;
using System.Collections.Generic;
using BL.Core.Interface;

namespace BL.Core
{
    /// <summary>
    /// A field holding raw bytes. BinValue hands out the stored array itself, so bytes written into
    /// it after it was set stay in the field.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(IsReference = true)]
    public class BLBinaryField : BLField<BinaryData>, IBinaryField
    {
        public byte[] BinValue
        {
            get { return Value; }
            set { Value = value; }
        }

        public byte[] BinDefault
        {
            get { return Default; }
            set { Default = value; }
        }

        public override IField Make()
        {
            return new BLBinaryField();
        }

        /// <summary>
        /// Takes hex text, two digits a byte ("0ABC").
        /// </summary>
        public override bool TryParseStringValueToValue(string strValue, out BinaryData tValue)
        {
            tValue = default(BinaryData);
            if (strValue == null || strValue.Length % 2 != 0)
            {
                return false;
            }
            byte[] bytes = new byte[strValue.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                if (!byte.TryParse(strValue.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out bytes[i]))
                {
                    return false;
                }
            }
            tValue = bytes;
            return true;
        }

        public override IDictionary<string, object> ComparablePropertyInfo()
        {
            var infos = base.ComparablePropertyInfo();
            infos.Add("Value", Value.ToString());
            return infos;
        }
    }
}
