/*
 * A reflection-based binary codec for MNIS messages. Public properties are written or read in
 * SerializeOrderAttribute order, with unmarked ones last. UInt16 and UInt32 values are
 * byte-swapped so they sit big-endian on the wire. Serialize writes through a BinaryWriter into a
 * MemoryStream, and Deserialize builds the target type and fills it from a BinaryReader.
 * Object-typed properties are handled differently in each direction: writing uses
 * IByteArraySerializable or raw byte arrays, while reading uses a fixed list of type names with
 * fixed sizes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Pritatro.Common.Communication.Mnis.Interfaces;
using Pritatro.Common.Communication.Mnis.Responses;

namespace Pritatro.Common.Communication.Mnis.Internals
{
    //Message Payload shall be Big-Endian 
    internal static class MnisCISerializer
    {
        #region Public Methods

        internal static byte[] Serialize<T>(T item)
        {
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                WriteObject(writer, item);
                return stream.ToArray();
            }
        }

        internal static T Deserialize<T>(byte[] bytes)
        {
            using (MemoryStream stream = new MemoryStream(bytes))
            using (BinaryReader reader = new BinaryReader(stream))
            {
                return (T)ReadObject(reader, typeof(T));
            }
        }

        /// <summary>
        /// Only these four opcodes can be decoded; any other throws NotSupportedException. The
        /// bytes are read from the start as the chosen response type, and any bytes left after its
        /// last property are ignored.
        /// </summary>
        internal static ResponseBase DeserializeResponse(OpCodeEnum opCode, byte[] messageBytes)
        {
            switch (opCode)
            {
                case OpCodeEnum.VersionQueryResponse:
                    return Deserialize<VersionQueryResponse>(messageBytes);
                case OpCodeEnum.DataTXResponse:
                    return Deserialize<DataTXResponse>(messageBytes);
                case OpCodeEnum.SetOptionsResponse:
                    return Deserialize<SetOptionsResponse>(messageBytes);
                case OpCodeEnum.DataRXNotification:
                    return Deserialize<DataRXNotification>(messageBytes);
                default:
                    throw new NotSupportedException($"OpCode {opCode} is not supported");
            }
        }
        #endregion

        #region Private Methods
        private static void WriteObject(BinaryWriter writer, object obj)
        {
            // OrderBy is a stable sort, so properties that share an Order value, or lack the
            // attribute (sorted as int.MaxValue), keep the order GetProperties returns. .NET does
            // not specify that order.
            var properties = obj.GetType().GetProperties()
                .OrderBy(p => p.GetCustomAttribute<SerializeOrderAttribute>()?.Order ?? int.MaxValue);

            foreach (var property in properties)
            {
                var value = property.GetValue(obj);

                // GetTypeCode reports an enum as its underlying type, so an enum backed by ushort,
                // uint or byte goes to that integer case. An enum declared without a base type is
                // int-backed and reaches the throwing case.
                switch (Type.GetTypeCode(property.PropertyType))
                {
                    case TypeCode.UInt16:
                        // Example: 0x0102 is swapped to 0x0201, and the little-endian BinaryWriter
                        // then emits the bytes 01 02, which is big-endian order.
                        writer.Write(BitConverterRespectingEndianness.ReverseEndianness((UInt16)value));
                        break;
                    case TypeCode.UInt32:
                        writer.Write(BitConverterRespectingEndianness.ReverseEndianness((UInt32)value));
                        break;
                    case TypeCode.Byte:
                        writer.Write((byte)value);
                        break;
                    case TypeCode.Object:
                        // IByteArraySerializable is checked first. A raw byte[] is written with no
                        // length prefix. A null value adds zero bytes to the output.
                        if (value is IByteArraySerializable serializable)
                        {
                            writer.Write(serializable.ToByteArray());
                        }
                        else if (value is byte[] byteArray)
                        {
                            writer.Write(byteArray);
                        }
                        else if (value is null)
                        {
                            // do nothing
                        }
                        else
                        {
                            throw new NotSupportedException($"Type {property.PropertyType} is not supported");
                        }

                        break;
                    case TypeCode.Int16:
                    case TypeCode.Int32:
                    default:
                        throw new NotSupportedException($"Type {property.PropertyType} is not supported");
                }
            }
        }

        private static object ReadObject(BinaryReader reader, Type type)
        {
            // The type needs a parameterless constructor. Every public property must have a setter
            // and a supported type, or SetValue or the switch throws. Field order on the wire must
            // match the Order values.
            object item = Activator.CreateInstance(type);
            var properties = type.GetProperties()
                .OrderBy(p => p.GetCustomAttribute<SerializeOrderAttribute>()?.Order ?? int.MaxValue);

            foreach (var property in properties)
            {
                switch (Type.GetTypeCode(property.PropertyType))
                {
                    case TypeCode.UInt16:
                        property.SetValue(item, BitConverterRespectingEndianness.ReverseEndianness(reader.ReadUInt16()));
                        break;
                    case TypeCode.UInt32:
                        property.SetValue(item, BitConverterRespectingEndianness.ReverseEndianness(reader.ReadUInt32()));
                        break;
                    case TypeCode.Byte:
                        property.SetValue(item, reader.ReadByte());
                        break;
                    case TypeCode.Object:
                        property.SetValue(item, ReadObjectType(reader, property.PropertyType));
                        break;
                    default:
                        throw new NotSupportedException($"Type {property.PropertyType} is not supported");
                }
            }

            return item;
        }

        /// <summary>
        /// Matches on the type's simple name, so only these four types can be read. The sizes are
        /// fixed: 3 bytes, 4 bytes, 1 byte, or a 2-byte big-endian length followed by that many
        /// bytes.
        /// </summary>
        private static object ReadObjectType(BinaryReader reader, Type type)
        {
            switch (type.Name)
            {
                case nameof(ThreeReservedBytes):
                    return ThreeReservedBytes.FromBytes(reader.ReadBytes(3));
                case nameof(MnisVersion):
                    return MnisVersion.FromBytes(reader.ReadBytes(4));
                case nameof(DataRXNotificationAttributes):
                    return DataRXNotificationAttributes.FromByte(reader.ReadByte());
                case nameof(Payload):
                    var payloadLength = BitConverterRespectingEndianness.ReverseEndianness(reader.ReadUInt16());
                    // Example: the bytes 00 05 give a length of 5, and the next five bytes become
                    // the buffer. On a short message ReadBytes returns fewer bytes, so
                    // PayloadLength can exceed PayloadBuffer.Length.
                    var payloadBuffer = reader.ReadBytes(payloadLength);
                    return new Payload(payloadLength, payloadBuffer);
                default:
                    throw new NotSupportedException($"Type {type} is not supported");
            }
        }

        #endregion
    }
}
