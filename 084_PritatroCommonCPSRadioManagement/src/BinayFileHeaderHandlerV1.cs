/*
 * Reads the oldest format, which starts with the ASCII text Ver instead of a GUID. IsMatch checks
 * that prefix. DecryptHeader takes a fixed 10-byte ASCII header, turns its two-digit major and
 * minor fields into a data model version, and keeps the remaining bytes in RevisedByteBuffer.
 * Writing headers or metadata throws NotSupportedException, so this format can be read but not
 * written.
 */
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    using System;
    using System.Globalization;
    using System.Text;
    using Pritatro.Common.LegacyCustomException;
    using CommonUtility;
    using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;

    /// <summary>
    /// Factory for the V1.0 header handler
    /// </summary>
    internal class BinaryFileHeaderHandlerV1Factory : IBinaryFileHeaderHandlerFactory
    {
        public IBinaryFileHeaderHandler Create()
        {
            return new BinaryFileHeaderHandlerV1();
        }
    }

    /// <summary>
    /// Handle Header reading for V1.0
    /// Note that this handler does not support serialization.
    /// It is implemented to support reading possible old files
    /// </summary>
    internal class BinaryFileHeaderHandlerV1 : IBinaryFileHeaderHandler
    {
        private const string Ver = "Ver";
        private const int IdentifierBytesLength = 3; // "Ver"
        /// <summary>
        /// The identifier is part of these 10 bytes, not a separate prefix, so DecryptHeader copies
        /// from offset 0.
        /// </summary>
        private const int HeaderLength = 10; // "VersionNumber", convert to byte array is 3+3+4=10

        public Guid Identifier { get; }

        private byte[] _revisedByteBuffer { get; set; }
        public byte[] RevisedByteBuffer => _revisedByteBuffer;

        public bool IsMatch(byte[] byteBuffer)
        {
            // Buffers shorter than the prefix don't match, so the list lookup can move on.
            if (byteBuffer.Length < IdentifierBytesLength)
            {
                return false;
            }

            byte[] tmpBuffer = new byte[IdentifierBytesLength];
            System.Buffer.BlockCopy(byteBuffer, 0, tmpBuffer, 0, IdentifierBytesLength);
            // The first three bytes are decoded as ASCII and compared with the Ver constant.
            return Encoding.ASCII.GetString(tmpBuffer).StartsWith(Ver, StringComparison.CurrentCulture);
        }

        public byte[] GenerateHeader(string ivString = null, string protectType = null)
        {
            throw new NotSupportedException();
        }

        public BinaryFileHeader DecryptHeader(byte[] byteBuffer)
        {
            // Only the total header length is checked. Neither the Ver prefix nor the digit
            // positions are validated here.
            if (byteBuffer.Length < BinaryFileHeaderHandlerV1.HeaderLength)
            {
                throw new LegacyCommonException(CommonErrorCode.Invalid,
                    FormattableString.Invariant(
                    $"{nameof(byteBuffer.Length)}: <{byteBuffer.Length}> is less than {nameof(BinaryFileHeaderHandlerV1.HeaderLength)}: <{BinaryFileHeaderHandlerV1.HeaderLength}>"));
            }

            byte[] tmpBuffer = new byte[BinaryFileHeaderHandlerV1.HeaderLength];
            System.Buffer.BlockCopy(byteBuffer, 0, tmpBuffer, 0, BinaryFileHeaderHandlerV1.HeaderLength);
            // The bytes after the first 10 become RevisedByteBuffer for the caller.
            _revisedByteBuffer = new byte[byteBuffer.Length - tmpBuffer.Length];
            System.Buffer.BlockCopy(byteBuffer, tmpBuffer.Length, _revisedByteBuffer, 0, _revisedByteBuffer.Length);
            string oldFileVersionInfo = Encoding.ASCII.GetString(tmpBuffer);
            // The returned header carries only the data model version. User and AssemblyVersion
            // keep the defaults set at construction, not values read from the file.
            var configVersionInfo = CovertConfigVersion(oldFileVersionInfo);
            return new BinaryFileHeader
            {
                DataModelVersion = configVersionInfo,
            };
        }

        private static DataModelVersionInfo CovertConfigVersion(string versionString)
        {
            // Characters at indices 4–5 become the major number and 7–8 the minor, so characters
            // 3, 6 and 9 are skipped. For example, "Ver_01_02_" gives major "01" and minor "02".
            var major = versionString.Substring(Ver.Length + 1, 2);
            var minor = versionString.Substring(Ver.Length + 4, 2);
            // The patch part is always 0. "Ver_01_02_" becomes "01.02.0" before conversion with
            // ToDataModelVersionInfo.
            return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.0", major, minor).ToDataModelVersionInfo();
        }

        public byte[] GenerateMetadata(string hash, string keyViewPassword)
        {
            throw new NotSupportedException();
        }

        public XctbArchiveMetadata DecryptMetadata(byte[] byteBuffer, out byte[] revisedByteBuffer)
        {
            throw new NotSupportedException();
        }
    }
}
