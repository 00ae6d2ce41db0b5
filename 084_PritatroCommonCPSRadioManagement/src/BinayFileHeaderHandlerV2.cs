/*
 * Reads the second format. The base class handles the binary GUID identifier and the length
 * prefix. The header that follows is decoded with the BinarySerializer library, and only three
 * listed types are allowed. Serialization throws NotSupportedException, so this version can be
 * read but never written.
 */
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    using System;
    using System.Collections.Generic;
    using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;
    using Pritatro.Common.BinarySerializer;

    /// <summary>
    /// Factory for the V2.0 header handler
    /// </summary>
    internal class BinaryFileHeaderHandlerV2Factory : IBinaryFileHeaderHandlerFactory
    {
        public IBinaryFileHeaderHandler Create()
        {
            return new BinaryFileHeaderHandlerV2();
        }
    }

    /// <summary>
    /// Handle Header reading for V2.0
    /// </summary>
    internal class BinaryFileHeaderHandlerV2 : BinaryFileHeaderHandlerBase
    {
        private static readonly Guid _identifier = new Guid("4FE79E82-7E00-4326-B93F-CDF284E515FC");

        /// <summary>
        /// These pairs of type name and assembly name are the only types passed to the deserializer
        /// as allowed. They must match the names recorded in the stored header.
        /// </summary>
        private static readonly HashSet<BinarySerializerTypeInfo> _allowedTypesInHeader =
            new HashSet<BinarySerializerTypeInfo>
            {
                new BinarySerializerTypeInfo("Pritatro.CommonCPS.RadioManagement.ConfigManagement.BinaryFileHeader", "Pritatro.CommonCPS.RadioManagement.ConfigManagement"),
                new BinarySerializerTypeInfo("Pritatro.CommonCPS.Server.EntityModel.DataModelVersions.DataModelVersionInfo", "EntityModel"),
                new BinarySerializerTypeInfo("System.Version", ""),
            };

        public override Guid Identifier => _identifier;

        protected override byte[] SerializeBinaryFileHeader(BinaryFileHeader header)
        {
            throw new NotSupportedException();
        }

        protected override BinaryFileHeader DeserializeBinaryFileHeader(byte[] headerBytes)
        {
            var data = new BinarySerializer().Parse(headerBytes);
            // The as cast yields null rather than throwing when the parsed object is not a
            // BinaryFileHeader.
            return data.Deserialize(_allowedTypesInHeader, null) as BinaryFileHeader;
        }
    }
}
