/*
 * Converts NETSET_INTERNALRADIOSUBNET on MOTOTRBOR12 between a three-part dotted string and a
 * 32-bit number. Pack puts the parts into the top three bytes and leaves the low byte zero. Unpack
 * reads the number back as an IPv4 address and keeps only its first three bytes.
 */
using System;
using System.Globalization;
using System.Net;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_INTERNALRADIOSUBNET", ProductFamily.MOTOTRBOR12, "")]
    public class NetsetInternalradiosubnetConverter: AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            var dlString = dlField as IStrField;
            // Pack does nothing when the field is not a string field or its text is null or empty.
            if (dlString != null)
            {
                var text = dlString.Value;
                if (!string.IsNullOrEmpty(text))
                {
                    var array = text.Split('.');
                    // Only the first three parts are used and any further parts are ignored.
                    // Missing parts, and parts that fail to parse as uint, stay 0.
                    var numArray = new uint[3];
                    for (var i = 0; i < array.Length && i < numArray.Length; i++)
                    {
                        if (!uint.TryParse(array[i], out numArray[i]))
                            numArray[i] = 0U;
                    }
                    // For example, "10.1.2" packs to (10<<24)+(1<<16)+(2<<8) = 167772160+65536+512
                    // = 167838208.
                    dlString.CPValue = (numArray[0] << 24) + (numArray[1] << 16) + (numArray[2] << 8);
                }
            }
        }

        public override void UnPack(IField dlField)
        {
            var val = Convert.ToUInt32(dlField.CPValue);
            var str = val.ToString(CultureInfo.InvariantCulture);
            IPAddress address;
            if (IPAddress.TryParse(str, out address))
            {
                var addressBytes = address.GetAddressBytes();
                if (dlField is IStrField dlString)
                {
                    dlString.Value = string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", addressBytes[0], addressBytes[1], addressBytes[2]);
                }
            }
            else
            {
                throw new System.InvalidCastException(string.Format(CultureInfo.InvariantCulture, "vvvvvvvvvvv {0}", str));
            }
        }
    }
}
