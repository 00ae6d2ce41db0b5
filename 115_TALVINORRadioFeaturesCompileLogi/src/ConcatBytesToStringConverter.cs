/*
 * Splits a hex string into per-byte integer fields on pack and rebuilds the hex string from those
 * integers on unpack. Subclasses pass either the source field name and byte position, or the
 * ordered list of byte fields.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    public abstract class ConcatedBytesString2IntegerPackOnlyConverter : PackOnlyConverter
    {
        private readonly string Field;
        private readonly int Index;
     
        protected ConcatedBytesString2IntegerPackOnlyConverter(string field, int index)
        {
            Field = field;
            Index = index;
        }

        public override void Pack(IField dlField)
        {
            var hex = dlField.GetSiblingNotNull<IStrField>(Field);
            var intField = dlField.Cast<IIntegerField>();
            // Padding on the right makes a short string read as zero bytes: "A1B2" with Index 1
            // gives "B2" (178), and with Index 2 gives "00" (0).
            var byteStr = hex.Value.PadRight((Index+1)*2,'0').Substring(Index * 2, 2);
            intField.CPValue = Convert.ToInt32(byteStr, 16);
        }        
    }

    public abstract class ConcatedBytesString2IntegerUnpackOnlyConverter: UnpackOnlyConverter
    {
        readonly string[] sources;

        protected ConcatedBytesString2IntegerUnpackOnlyConverter(params string[] fields)
        {
            sources = fields;
        }

        public override void UnPack(IField dlField)
        {
            var strField = dlField.Cast<IStrField>();
            var strBuilder = new StringBuilder();      
            for (var i = 0; i < sources.Length; i++) 
            { 
                // BitConverter.GetBytes puts the least significant byte first on little-endian
                // platforms, so only each value's low byte is kept, as two uppercase hex digits;
                // 161 and 178 become "A1B2".
                var hex =
                    BitConverter.GetBytes((ulong)dlField.GetSiblingNotNull<IIntegerField>(sources[i]).CPValue)
                        .First().ToString("X2", NumberFormatInfo.InvariantInfo); 
                strBuilder.Append(hex);
            } 
            strField.Value = strBuilder.ToString();
        }
    }
}
