/*
 * Stores an integer field on the device as three bytes, most significant first, and rebuilds the
 * integer from those bytes on unpack.
 */
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    public class Integer2ByteArrayConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            var intField = dlField.Cast<IIntegerField>();
            int k = intField.Value;
            var data = new byte[3];
            // The byte casts keep only the low 24 bits: 0x012345 packs as {0x01, 0x23, 0x45}.
            data[0] =(byte)(k >> 16);
            data[1] =(byte)((k >> 8) & 0xff);
            data[2] =(byte)(k & 0xff);
            intField.CPValue = data;
        }

        public override void UnPack(IField dlField)
        {
            var intField = dlField.Cast<IIntegerField>();
            // Reads back a byte array, as packed, or a MemoryStream; any other device value
            // is caught by the null check.
            var data = intField.CPValue as byte[] ?? (intField.CPValue as System.IO.MemoryStream)?.ToArray();
            if (data != null)
            {
                // {0x01, 0x23, 0x45} gives 0x10000 + 0x2300 + 0x45 = 0x012345.
                intField.Value = (data[0] << 16) + (data[1] << 8) + data[2];
            }
        }
    }
}
