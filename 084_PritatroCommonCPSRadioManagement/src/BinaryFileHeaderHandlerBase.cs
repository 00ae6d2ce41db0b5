/*
 * Reads and writes the binary layout shared by the GUID-based formats. A file starts with an
 * identifier (16 binary GUID bytes by default), then a 4-byte header length, then the serialized
 * header. The bytes after the header are kept in RevisedByteBuffer for the caller. Subclasses
 * supply the identifier and the header serialization. Subclasses that don't override the metadata
 * methods throw NotSupportedException from them.
 */
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    using System;
    using System.Reflection;
    using Pritatro.Common.LegacyCustomException;
    using CommonUtility;

    /// <summary>
    /// Handle Archive format Header reading for V2, V3
    /// </summary>
    internal abstract class BinaryFileHeaderHandlerBase : IBinaryFileHeaderHandler
    {
        /// <summary>
        /// Set by DecryptHeader to the bytes that follow the header, and overwritten on each
        /// decode. It stays null until a decode succeeds.
        /// </summary>
        private byte[] _revisedByteBuffer;

        /// <summary>
        /// Subclasses can override these lengths. That moves both the identifier check and the
        /// offset of the length field used by DecryptHeader.
        /// </summary>
        protected virtual int IdentifierBytesLength { get; private set; } = 16;

        protected virtual int HeaderLengthBytesLength { get; private set; } = 4;

        public abstract Guid Identifier { get; }

        protected abstract BinaryFileHeader DeserializeBinaryFileHeader(byte[] headerBytes);

        protected abstract byte[] SerializeBinaryFileHeader(BinaryFileHeader header);

        public byte[] RevisedByteBuffer => _revisedByteBuffer;

        public virtual bool IsMatch(byte[] byteBuffer)
        {
            // A buffer too short for the identifier simply fails to match, so the handler list can
            // go on to the next handler instead of throwing.
            if (byteBuffer.Length < IdentifierBytesLength)
            {
                return false;
            }

            byte[] tmpBuffer = new byte[IdentifierBytesLength];
            System.Buffer.BlockCopy(byteBuffer, 0, tmpBuffer, 0, IdentifierBytesLength);
            // The leading bytes are read as a binary GUID and compared by value with this
            // version's Identifier.
            Guid fileIdentifier = new Guid(tmpBuffer);
            return fileIdentifier == Identifier;
        }

        public virtual byte[] GenerateHeader(string ivString = null, string protectType = null)
        {
            BinaryFileHeader header = new BinaryFileHeader
            {
                User = Environment.UserName,
                AssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version,
                DataModelVersion = DataModelVersionUtility.CurrentDataModelVersion
            };
            // The header is serialized first so its byte count is known before the prefix is
            // built.
            var headerBytes = SerializeBinaryFileHeader(header);
            int headerLenth = headerBytes.Length;
            var fileHeaderBytes = new System.Collections.Generic.List<byte>();
            // The layout is identifier bytes, then the length as a BitConverter int, then the
            // header. DecryptHeader reads the same order. For example, a 120-byte header gives 16
            // + 4 + 120 = 140 bytes.
            fileHeaderBytes.AddRange(Identifier.ToByteArray());
            fileHeaderBytes.AddRange(BitConverter.GetBytes(headerLenth));
            fileHeaderBytes.AddRange(headerBytes);
            return fileHeaderBytes.ToArray();
        }

        public virtual BinaryFileHeader DecryptHeader(byte[] byteBuffer)
        {
            // The buffer must hold at least the identifier and the length field, which is 20 bytes
            // with the defaults.
            if (byteBuffer.Length < IdentifierBytesLength + HeaderLengthBytesLength)
            {
                throw new LegacyCommonException(CommonErrorCode.Invalid,
                    FormattableString.Invariant(
                    $"{nameof(byteBuffer.Length)}: <{byteBuffer.Length}> is less than {nameof(IdentifierBytesLength)}: <{IdentifierBytesLength}> + {nameof(HeaderLengthBytesLength)}: <{HeaderLengthBytesLength}>"));
            }

            int index = IdentifierBytesLength;
            int headerLength = BitConverter.ToInt32(byteBuffer, index);
            index += HeaderLengthBytesLength;
            // Bad lengths are rejected before any allocation. For example, a 100-byte buffer
            // leaves 80 bytes after a 20-byte prefix, so a length of 81 or a negative length
            // throws.
            if (headerLength < 0 || headerLength > byteBuffer.Length - index)
            {
                throw new LegacyCommonException(CommonErrorCode.Invalid,
                    FormattableString.Invariant(
                    $"{nameof(headerLength)}: <{headerLength}> is out of range of the remaining buffer length: <{byteBuffer.Length - index}>"));
            }

            var tmpBuffer = new byte[headerLength];
            System.Buffer.BlockCopy(byteBuffer, index, tmpBuffer, 0, headerLength);
            index += headerLength;
            // Everything after the header goes into RevisedByteBuffer. This is an empty array when
            // the header ends the buffer.
            _revisedByteBuffer = new byte[byteBuffer.Length - index];
            System.Buffer.BlockCopy(byteBuffer, index, _revisedByteBuffer, 0, _revisedByteBuffer.Length);
            return DeserializeBinaryFileHeader(tmpBuffer);
        }

        public virtual byte[] GenerateMetadata(string hash, string keyViewPassword)
        {
            throw new NotSupportedException();
        }

        public virtual XctbArchiveMetadata DecryptMetadata(byte[] byteBuffer, out byte[] revisedByteBuffer)
        {
            throw new NotSupportedException();
        }
    }
}
