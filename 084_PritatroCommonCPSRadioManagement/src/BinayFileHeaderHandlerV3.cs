/*
 * Reads and writes the third format: the base class's binary GUID and length prefix, followed by
 * the header as indented UTF-8 JSON. Both directions use the same settings. These omit null
 * properties and convert Version values, so a written header reads back with the same values.
 */
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Pritatro.Common.LegacyCustomException;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using CommonUtility;

    /// <summary>
    /// Factory for the V3.0 header handler
    /// </summary>
    internal class BinaryFileHeaderHandlerV3Factory : IBinaryFileHeaderHandlerFactory
    {
        public IBinaryFileHeaderHandler Create()
        {
            return new BinaryFileHeaderHandlerV3();
        }
    }

    /// <summary>
    /// Handle Header reading for V3.0
    /// </summary>
    internal class BinaryFileHeaderHandlerV3 : BinaryFileHeaderHandlerBase
    {
        private static readonly Guid _identifier = new Guid("D6D8F564-04A7-47C9-B1EF-5A5A43D95ADE");

        private static JsonSerializerSettings options = new JsonSerializerSettings()
        {
            Formatting = Formatting.Indented,
            NullValueHandling = NullValueHandling.Ignore,
            Converters = new List<JsonConverter>
            {
                new VersionConverter()
            }
        };

        public BinaryFileHeaderHandlerV3() : base()
        {
        }

        public override Guid Identifier => _identifier;

        protected override byte[] SerializeBinaryFileHeader(BinaryFileHeader header)
        {
            string str = JsonConvert.SerializeObject(header, options);
            // The UTF-8 byte count, not the string length, becomes the length prefix that the base
            // class writes.
            return Encoding.UTF8.GetBytes(str);
        }

        protected override BinaryFileHeader DeserializeBinaryFileHeader(byte[] headerBytes)
        {
            string str = Encoding.UTF8.GetString(headerBytes);
            return JsonConvert.DeserializeObject<BinaryFileHeader>(str, options);
        }
    }
}
