using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace Pritatro.Common.CombineTools
{
    /// <summary>
    /// Packs byte blocks into one container (the .xpba file: the serialized PBA first, then the
    /// serialized device info) and takes them apart again. The container starts with the four
    /// bytes "XPBA", then the number of parts, then each part as its length and its bytes, all
    /// numbers 32-bit little-endian.
    /// </summary>
    public static class CombineTool
    {
        private static readonly byte[] Header = Encoding.ASCII.GetBytes("XPBA");

        /// <summary>
        /// True when the data starts with the container header.
        /// </summary>
        public static bool IsPbaPlus_enhanced(byte[] data)
        {
            if (data == null || data.Length < Header.Length + 4)
            {
                return false;
            }
            for (int i = 0; i < Header.Length; i++)
            {
                if (data[i] != Header[i])
                {
                    return false;
                }
            }
            return true;
        }

        public static byte[] Encode(byte[] pbaData, byte[] infoData)
        {
            return Encode(new List<byte[]> { pbaData, infoData });
        }

        /// <summary>
        /// The second part is the binary-serialized object, e.g. a DeviceInfo.
        /// </summary>
        public static byte[] Encode(byte[] pbaData, object info)
        {
            return Encode(pbaData, SerializeObject(info));
        }

        public static byte[] Encode(IList<byte[]> parts)
        {
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write(Header);
                writer.Write(parts.Count);
                foreach (byte[] part in parts)
                {
                    byte[] bytes = part ?? new byte[0];
                    writer.Write(bytes.Length);
                    writer.Write(bytes);
                }
                writer.Flush();
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Returns the parts in the order they were encoded; data that is not a container or is
        /// cut short throws InvalidDataException.
        /// </summary>
        public static List<byte[]> Decode(byte[] data)
        {
            if (!IsPbaPlus_enhanced(data))
            {
                throw new InvalidDataException("The data is not a combined PBA file.");
            }
            var parts = new List<byte[]>();
            using (var reader = new BinaryReader(new MemoryStream(data, Header.Length, data.Length - Header.Length, false)))
            {
                int count = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    int length = reader.ReadInt32();
                    if (length < 0 || length > reader.BaseStream.Length - reader.BaseStream.Position)
                    {
                        throw new InvalidDataException("The combined PBA file is cut short.");
                    }
                    parts.Add(reader.ReadBytes(length));
                }
            }
            return parts;
        }

        public static byte[] SerializeObject(object obj)
        {
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, obj);
                return stream.ToArray();
            }
        }

        public static object ByteArrayToObject(byte[] data)
        {
            using (var stream = new MemoryStream(data, false))
            {
                return new BinaryFormatter().Deserialize(stream);
            }
        }
    }
}
