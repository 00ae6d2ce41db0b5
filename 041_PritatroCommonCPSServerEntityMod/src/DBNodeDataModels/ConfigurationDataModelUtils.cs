/*
 * Serializes objects into Deflate-compressed binary XML with data-contract serializers, and reads
 * them back. Both SerializeAndZip overloads stack a binary XmlDictionaryWriter over a
 * DeflateStream over a MemoryStream and return the memory bytes. They differ only in which type
 * the serializer is built for. DeserializeAndUnzip reverses the stack and adds the known types
 * declared on T. For a type named SyncDataSourceOfConfiguration it falls back to the legacy
 * BinarySerializer, with an allow list and the nested MappingSerializationBinder that maps old
 * type names to their current locations.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Xml;
using System.Runtime.Serialization;
using System.Globalization;

using BinarySerializer = Pritatro.Common.BinarySerializer.BinarySerializer;
using BinarySerializerTypeInfo = Pritatro.Common.BinarySerializer.BinarySerializerTypeInfo;

namespace Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels
{
    public static class ConfigurationDataModelUtils
    {
        /// <summary>
        /// The serializer's root type is the runtime type of instance, so a null instance throws on
        /// GetType, and no extra known types are supplied.
        /// </summary>
        public static byte[] SerializeAndZip(object instance)
        {
            using (var serializeStream = new MemoryStream())
            {
                using (DeflateStream ds = new DeflateStream(serializeStream, System.IO.Compression.CompressionLevel.Fastest))
                {
                    using (XmlDictionaryWriter binWriter = XmlDictionaryWriter.CreateBinaryWriter(ds))
                    {
                        var serializer = DtoSerializers.DataContractSerializer(instance.GetType(), null);
                        serializer.WriteObject(binWriter, instance);
                        // The writer is closed before ToArray so its buffered output is pushed
                        // down the stream stack before the bytes are copied.
                        binWriter.Close();
                        return serializeStream.ToArray();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the serializer for T rather than the runtime type, so a derived instance can be
        /// stored under its base contract. T is only a type argument, and instance is not checked
        /// against it.
        /// </summary>
        public static byte[] SerializeAndZip<T>(object instance)
        {
            using (var serializeStream = new MemoryStream())
            {
                // The third argument leaves the MemoryStream open when the DeflateStream is
                // disposed.
                using (DeflateStream ds = new DeflateStream(serializeStream, System.IO.Compression.CompressionLevel.Fastest, true))
                {
                    // A BufferedStream sits between the writer and the deflate stream, so small
                    // binary XML writes reach the compressor in larger batches.
                    using (XmlDictionaryWriter binWriter = XmlDictionaryWriter.CreateBinaryWriter(new BufferedStream(ds)))
                    {
                        var serializer = DtoSerializers.DataContractSerializer(typeof(T), null);
                        serializer.WriteObject(binWriter, instance);
                        binWriter.Close();
                        return serializeStream.ToArray();
                    }
                }
            }
        }

        /// <summary>
        /// Any failure inside the try, including the type mismatch thrown below, lands in the
        /// catch. Callers get either a T or a SerializationException wrapping the first error,
        /// unless the legacy path itself throws.
        /// </summary>
        public static T DeserializeAndUnzip<T>(byte[] data)
        {
            try
            {
                // The second argument makes the MemoryStream read-only over the caller's array, so
                // data is not changed and can be read again from the start by the fallback.
                using (var deserilizeStream = new MemoryStream(data, false))
                {
                    using (DeflateStream ds = new DeflateStream(deserilizeStream, System.IO.Compression.CompressionMode.Decompress))
                    {
                        var bufferedStream = new BufferedStream(ds);
                        var quotas = new XmlDictionaryReaderQuotas();
                        // The reader quotas allow arrays of up to 20,971,520 items and string
                        // content of up to 8,388,608 characters. A larger payload fails and goes
                        // to the catch.
                        quotas.MaxArrayLength = 20971520;
                        quotas.MaxStringContentLength = 8388608;

                        using (XmlDictionaryReader binReader = XmlDictionaryReader.CreateBinaryReader(bufferedStream, quotas))
                        {
                            // If T class is Descendant class of Base class, 
                            // unable to deserialize derived types without explicitly including at runtime, 
                            // so get all include information from T class
                            var clsType = typeof(T);
                            var knowTypes = new List<Type>();
                            // Passing true as the second argument also collects KnownType
                            // attributes declared on base classes of T.
                            foreach (var attr in clsType.GetCustomAttributes(typeof(KnownTypeAttribute), true))
                            {
                                var knownTypeAttribute = attr as KnownTypeAttribute;
                                if (knownTypeAttribute != null)
                                {
                                    knowTypes.Add(knownTypeAttribute.Type);
                                }
                            }

                            var serializer = DtoSerializers.DataContractSerializer(typeof(T), knowTypes);
                            var obj = serializer.ReadObject(binReader);
                            // A result that is not a T, including null, is rejected. That
                            // exception is caught below and handled like any other data-contract
                            // failure.
                            if (obj is T)
                            {
                                return (T)obj;
                            }
                            throw new SerializationException(string.Format(CultureInfo.InvariantCulture, "The object deserialized was not compatible with {0}", typeof(T)));
                        }
                    }
                }
            }
            catch (Exception dcEx)
            {
                //  Special case for SyncDataSourceOfConfiguration: Support deserailize legacy SyncDataSourceOfConfiguration by Common.BinarySerializer
                if (typeof(T).Name == "SyncDataSourceOfConfiguration")
                {
                    // The check matches the simple type name only, in any namespace. The data is
                    // decompressed again from the start and parsed by the legacy BinarySerializer,
                    // limited to the allow list and with type names mapped through the binder.
                    using (var deserilizeStream = new MemoryStream(data, false))
                    {
                        using (DeflateStream ds = new DeflateStream(deserilizeStream, System.IO.Compression.CompressionMode.Decompress))
                        {
                            using (var binReader = new BinaryReader(ds))
                            {
                                var objTmp = new BinarySerializer().Parse(binReader).Deserialize(_syncDataSourceOfConfigurationAllowedTypes, new MappingSerializationBinder());
                                // If the legacy result is not a T, control falls through to the
                                // same wrapped SerializationException that other types get.
                                if (objTmp is T)
                                {
                                    return (T)objTmp;
                                }
                            }
                        }
                    }
                }
                // The original data-contract exception is kept as the inner exception, even when
                // the legacy attempt also ran.
                throw new SerializationException(string.Format(CultureInfo.InvariantCulture, "The object deserialized was not compatible with {0}", typeof(T)), dcEx);
            }
        }
        /// <summary>
        /// Legacy SyncDataSourceOfConfiguration used only this to deserialize <see cref="BinarySerializerTypeInfo"/> format string
        /// </summary>
        private static readonly HashSet<BinarySerializerTypeInfo> _syncDataSourceOfConfigurationAllowedTypes = new HashSet<BinarySerializerTypeInfo>
        {
            new BinarySerializerTypeInfo("Pritatro.CommonCPS.Server.CommonDBConstants.*", "CommonDBConstants"),
            new BinarySerializerTypeInfo("Pritatro.CommonCPS.Server.EntityModel.*", "EntityModel"),
            new BinarySerializerTypeInfo("System.Guid", null),
            new BinarySerializerTypeInfo("System.Collections.*", null),
            new BinarySerializerTypeInfo("System.Object", null),
        };
        /// <summary>
        /// Legacy SyncDataSourceOfConfiguration used only this to mapping <see cref="Type.FullName"/>
        /// </summary>
        public class MappingSerializationBinder : SerializationBinder
        {
            /// <summary>
            /// The dictionary is keyed by the old full type name alone. Each value is an
            /// assembly-qualified "Type, Assembly" string that Type.GetType can resolve; for
            /// example, the old EntityModel.LinkType maps to LinkType in the CommonDBConstants
            /// assembly.
            /// </summary>
            public static Dictionary<string, string> oldToNewTypeMapping = new Dictionary<string, string>{
                    {"Pritatro.CommonCPS.Server.EntityModel.LinkType" , "Pritatro.CommonCPS.Server.CommonDBConstants.LinkType, CommonDBConstants"},
                    {"Pritatro.CommonCPS.Server.EntityModel.ConnectionMethod" , "Pritatro.CommonCPS.Server.CommonDBConstants.ConnectionMethod, CommonDBConstants"},
                    {"Pritatro.Common.CustomException.CommonErrorCode" , "Pritatro.Common.LegacyCustomException.CommonErrorCode, LegacyCommonError"},
                    {"Pritatro.CommonCPS.Server.EntityModel.JobStatus" , "Pritatro.CommonCPS.Server.CommonDBConstants.JobStatus, CommonDBConstants"},
                    {"Pritatro.CommonCPS.Server.EntityModel.CruncherStatus" , "Pritatro.CommonCPS.Server.CommonDBConstants.CruncherStatus, CommonDBConstants"},
                    {"Pritatro.CommonCPS.Server.EntityModel.RegionName" , "Pritatro.CommonCPS.Server.CommonDBConstants.RegionName, CommonDBConstants"},
                    {"Pritatro.CommonCPS.Server.EntityModel.TaskType" , "Pritatro.CommonCPS.Server.CommonDBConstants.TaskType, CommonDBConstants"},
                };

            /// <summary>
            /// Both outputs are left null, so no name is overridden for written types.
            /// </summary>
            public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
            {
                // should support serialized legacy record
                typeName = null;
                assemblyName = null;
            }

            /// <summary>
            /// The assembly name is ignored and lookups use typeName alone. A hit returns
            /// Type.GetType on the mapped string, which is null if that type cannot be loaded; a
            /// miss returns null.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                string rntTypeString;
                if (oldToNewTypeMapping.TryGetValue(typeName, out rntTypeString))
                {
                    return Type.GetType(rntTypeString);
                }
                // should support serialized legacy record
                return null;
            }
        }
    }
}
