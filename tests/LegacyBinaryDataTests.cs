/*
 * Serializes a Guid-keyed dictionary with BinaryFormatter. It then reads the bytes back through
 * BinarySerializer.Parse and Deserialize with an allow-list of type names, first with all the
 * needed types listed and then without System.Guid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Pritatro.Common.BinarySerializer;
using Xunit;

namespace Tests
{
    public class LegacyBinaryDataTests
    {
        // Legacy sync data of a configuration is read back only when every type it names is on
        // the caller's list.
        [Fact]
        public void LegacyDataIsBuiltOnlyFromAllowedTypes()
        {
            var id = Guid.NewGuid();
            byte[] bytes;
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, new Dictionary<Guid, object> { { id, "x" } });
                bytes = stream.ToArray();
            }
            // Only three names are listed, so the dictionary and its internal collection types
            // must pass through the System.Collections.* entry.
            var allowed = new HashSet<BinarySerializerTypeInfo>
            {
                new BinarySerializerTypeInfo("System.Guid", null),
                new BinarySerializerTypeInfo("System.Collections.*", null),
                new BinarySerializerTypeInfo("System.Object", null),
            };

            var read = (Dictionary<Guid, object>)new BinarySerializer().Parse(bytes).Deserialize(allowed, null);
            Assert.Equal("x", read[id]);

            allowed.RemoveWhere(t => t.TypeName == "System.Guid");
            // Removing only System.Guid makes the same bytes fail with SerializationException,
            // because the keys name that type.
            Assert.Throws<SerializationException>(() => new BinarySerializer().Parse(bytes).Deserialize(allowed, null));
        }
    }
}
