/*
 * Handles the newest format, used for xctb archives. The identifier is written as the 36-character
 * ASCII text of the GUID, followed by the base class's 4-byte length and an ASCII JSON
 * XctbArchiveHeader with type, stamp and protect values. A second block of length-prefixed JSON
 * metadata, holding a checksum and a key view password, is built by GenerateMetadata.
 * DecryptMetadata reads that block and returns the bytes after it through an out parameter.
 * DecryptHeader is inherited from the base class and yields an XctbArchiveHeader typed as
 * BinaryFileHeader.
 */
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    using CommonUtility;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Text;

    /// <summary>
    /// Factory for the V4.0 header handler
    /// </summary>
    internal class BinaryFileHeaderHandlerV4Factory : IBinaryFileHeaderHandlerFactory
    {
        public IBinaryFileHeaderHandler Create()
        {
            return new BinaryFileHeaderHandlerV4();
        }
    }

    /// <summary>
    /// Handle Header reading for V4.0
    /// </summary>
    internal class BinaryFileHeaderHandlerV4 : BinaryFileHeaderHandlerBase
    {
        /// <summary>
        /// These settings are shared by header and metadata, and by writing and reading. Indented
        /// output, omitted nulls and Version conversion apply to both blocks.
        /// </summary>
        private static readonly JsonSerializerSettings options = new JsonSerializerSettings
        {
            Formatting = Formatting.Indented,
            NullValueHandling = NullValueHandling.Ignore,
            Converters = new List<JsonConverter>(1)
            {
                new VersionConverter()
            }
        };

        /// <summary>
        /// IsMatch compares against this value, and GenerateHeader writes its ToString() text.
        /// </summary>
        public static Guid _identifier = new Guid("{0x200a0d7b,0x2220,0x6576,{0x72,0x73,0x69,0x6f,0x6e,0x22,0x3a,0x20}}");

        private const int MetadataLengthBytesLength = sizeof(int); // 4

        /// <summary>
        /// Overriding this also shifts the length field in the inherited DecryptHeader to offset
        /// 36, so a V4 header's JSON starts at byte 40.
        /// </summary>
        protected override int IdentifierBytesLength => 36; // length of the GUID string

        public override Guid Identifier => _identifier;

        public override bool IsMatch(byte[] byteBuffer)
        {
            if (byteBuffer.Length < IdentifierBytesLength)
            {
                return false;
            }

            var identifierBuffer = new byte[IdentifierBytesLength];
            System.Buffer.BlockCopy(byteBuffer, 0, identifierBuffer, 0, IdentifierBytesLength);
            string identifier = Encoding.ASCII.GetString(identifierBuffer);
            // The TryParse result is ignored. Text that doesn't parse leaves result as
            // default(Guid), and the equality test below decides the match.
            Guid.TryParse(identifier, out Guid result);
            return result == Identifier;
        }

        protected override byte[] SerializeBinaryFileHeader(BinaryFileHeader header)
        {
            string str = JsonConvert.SerializeObject(header, options);
            return Encoding.ASCII.GetBytes(str);
        }

        protected override BinaryFileHeader DeserializeBinaryFileHeader(byte[] headerBytes)
        {
            string str = Encoding.ASCII.GetString(headerBytes);
            // The JSON is deserialized as the derived XctbArchiveHeader so type, protect and stamp
            // are kept. Callers receive it as BinaryFileHeader and must cast to read those fields.
            return JsonConvert.DeserializeObject<XctbArchiveHeader>(str, options);
        }

        private XctbArchiveMetadata DeserializeXctbArchiveMetadata(byte[] metadataBytes)
        {
            string str = Encoding.ASCII.GetString(metadataBytes);
            return JsonConvert.DeserializeObject<XctbArchiveMetadata>(str, options);
        }

        private byte[] SerializeXctbArchiveMetadata(XctbArchiveMetadata metadata)
        {
            string str = JsonConvert.SerializeObject(metadata, options);
            return Encoding.ASCII.GetBytes(str);
        }

        /// <summary>
        /// ivString goes into the stamp field and protectType into protect. The "d" default applies
        /// only when the call is made through a V4-typed reference, because C# takes optional
        /// defaults from the compile-time type. User is not set here and keeps Environment.UserName
        /// from the initializer.
        /// </summary>
        public override byte[] GenerateHeader(string ivString, string protectType = "d")
        {
            XctbArchiveHeader header = new XctbArchiveHeader
            {
                Type = "xctb",
                Stamp = ivString,
                Protect = protectType,
                AssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version,
                DataModelVersion = DataModelVersionUtility.CurrentDataModelVersion,
            };

            var identifierBytes = new List<byte>();
            var headerBytes = SerializeBinaryFileHeader(header);
            int headerLength = headerBytes.Length;
            // Guid.ToString() gives the 36-character hyphenated form that IsMatch expects. For
            // example, a 200-byte JSON header produces 36 + 4 + 200 = 240 bytes.
            byte[] fileIdentifier = Encoding.ASCII.GetBytes(Identifier.ToString());
            identifierBytes.AddRange(fileIdentifier);
            identifierBytes.AddRange(BitConverter.GetBytes(headerLength));
            identifierBytes.AddRange(headerBytes);
            return identifierBytes.ToArray();
        }

        public override XctbArchiveMetadata DecryptMetadata(byte[] byteBuffer, out byte[] revisedByteBuffer)
        {
            // The metadata block starts at offset 0 of the given buffer: a 4-byte length, then
            // that many bytes of ASCII JSON.
            if (byteBuffer.Length < MetadataLengthBytesLength)
            {
                throw new LegacyCommonException(CommonErrorCode.Invalid,
                    FormattableString.Invariant(
                    $"{nameof(byteBuffer.Length)}: <{byteBuffer.Length}> is less than {nameof(MetadataLengthBytesLength)}: <{MetadataLengthBytesLength}>"));
            }

            int index = 0;
            int metadataLength = BitConverter.ToInt32(byteBuffer, index);
            index += MetadataLengthBytesLength;
            // Bad lengths are rejected before allocation. For example, a 50-byte buffer allows a
            // metadata length from 0 to 46.
            if (metadataLength < 0 || metadataLength > byteBuffer.Length - index)
            {
                throw new LegacyCommonException(CommonErrorCode.Invalid,
                    FormattableString.Invariant(
                    $"{nameof(metadataLength)}: <{metadataLength}> is out of range of the remaining buffer length: <{byteBuffer.Length - index}>"));
            }

            var tmpBuffer = new byte[metadataLength];
            System.Buffer.BlockCopy(byteBuffer, index, tmpBuffer, 0, metadataLength);
            index += metadataLength;
            // Unlike DecryptHeader, the remaining bytes come back through the out parameter and
            // RevisedByteBuffer is left untouched.
            revisedByteBuffer = new byte[byteBuffer.Length - index];
            System.Buffer.BlockCopy(byteBuffer, index, revisedByteBuffer, 0, revisedByteBuffer.Length);
            return DeserializeXctbArchiveMetadata(tmpBuffer);
        }

        public override byte[] GenerateMetadata(string hash, string keyViewPassword)
        {
            var metadataBytes = new List<byte>();
            var metadata = new XctbArchiveMetadata(hash, keyViewPassword);
            var metadataSerializedBytes = SerializeXctbArchiveMetadata(metadata);
            int metadataLength = metadataSerializedBytes.Length;
            // This writes the length then the JSON, the same layout DecryptMetadata reads. The
            // XctbArchiveMetadata constructor sets the version to "1.0".
            metadataBytes.AddRange(BitConverter.GetBytes(metadataLength));
            metadataBytes.AddRange(metadataSerializedBytes);
            return metadataBytes.ToArray();
        }
    }
}
