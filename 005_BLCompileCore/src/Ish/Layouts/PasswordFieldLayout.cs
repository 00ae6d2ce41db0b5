using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace BL.Compile.Core.Ish.Layouts
{
    /// <summary>
    /// Special layout the password field
    /// </summary>
    public class PasswordFieldLayout : StringFieldLayout
    {
        /// <summary>
        /// Marker value for a field whose bytes are all 0xFF.
        /// </summary>
        private const string SpecialString = "∅";

        /// <summary>
        /// Initializes a new instance of the PasswordFieldLayout class.
        /// </summary>
        /// <param name="name">Field name</param>
        /// <param name="encoding">Encoding method to use to translate between byte buffer and string</param>
        /// <param name="offset">Field Offset</param>
        /// <param name="justification">Field Justification method</param>
        /// <param name="stringLength">Field Length of the string in characters</param>
        /// <param name="terminator">Field Terminator character for BinCodedChar encodings</param>
        public PasswordFieldLayout(string name, StringEncoding encoding, int offset, FieldJustification justification, int stringLength, char terminator)
            : base(name, encoding, offset, justification, stringLength, terminator)
        {

        }

        /// <summary>
        /// Packs the field
        /// </summary>
        /// <param name="ioProvider">Partition IO Provider</param>
        /// <param name="logHelper">Logging helper</param>
        /// <param name="value">Field value to pack</param>
        /// <param name="dataAreaBaseOffset">Block Data Area base offset</param>
        public override void Pack(PartitionIOProvider ioProvider, Utility.LogHelper logHelper, object value, long dataAreaBaseOffset)
        {            
            // A string equal to the marker is written as all 0xFF bytes instead of being encoded,
            // so the marker round-trips with Unpack below.
            if ((value as string) == SpecialString)
            {
                // The fill covers Size bytes, not StringLength characters; for a Unicode field of
                // 8 characters that is 16 bytes.
                byte[] data = Enumerable.Repeat((byte)0xFF,this.Size).ToArray();
                ioProvider.Writer.BaseStream.Position = dataAreaBaseOffset + this.Offset;
                var enc = BL.Compile.Engine.Encodings.EncodingFactory.Instance.SupportedEncodings[Encoding];
                // The log line is written before the bytes so the logged position is the field
                // start, not the position after the write.
                logHelper.LogStringField(ioProvider.Logger, Name, ioProvider.Writer.BaseStream.Position, enc, this, enc.GetString(data));
                ioProvider.Writer.BaseStream.Write(data, 0 , data.Length);
                return;
            }
            // Any other value, including null, takes the normal string path and must fit
            // StringLength.
            base.Pack(ioProvider,logHelper,value,dataAreaBaseOffset);
        }

        /// <summary>
        /// Unpacks the field
        /// </summary>
        /// <param name="reader">Source of the packed field</param>
        /// <param name="unpackedFields">Collection of unpacked fields from this block</param>
        /// <param name="baseOffset">Offset of the block in the file</param>
        public override void Unpack(ByteBufferStreamReader reader, Collections.FieldCollection unpackedFields, int baseOffset)
        {
            // The check reads from the field offset; the base seeks to it again itself, so its
            // read also starts at the field.
            reader.BaseStream.Position = baseOffset + this.Offset;
            if(reader.ReadBytes(this.Size).All(b=>b==0xFF)){
                // An all-0xFF field becomes the marker string instead of being decoded, so Pack
                // can restore the same bytes.
                var field = new Fields.StringField(this, SpecialString);
                unpackedFields.Add(field);
                return;
            }

            base.Unpack(reader, unpackedFields, baseOffset);
        }
    }
}
