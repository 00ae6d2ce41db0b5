/*
 * Moves codeplug data between a PBA's data partitions and its update images, reading and writing
 * those images as XML or as a temporary SQLite file. Readers fill a per-type item number
 * dictionary supplied by the caller, and writers fold it back in, so a written count is never
 * lower than one that was read. Blocks and image items are matched by Key, which puts the type in
 * the high 16 bits and the id in the low 16 bits. SyncBlocksIntoImages drives the round trip: it
 * builds a block map, reads each codeplug image through a caller-supplied reader, replaces
 * matching items and writes back only the images that changed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml;
using IshUpgradeUtility;
using Pritatro.Common.Communication.Pba;
using Pritatro.Data.SQLite;
using static Pritatro.Common.Communication.Pba.RadioImage;

namespace TALVINOR.Upgrade.Operations
{
    /// <summary>
    /// Reads and writes the ISH items of codeplug update images as XML or as an SQLite database.
    /// No file shows either image layout, so the plainest ones are used:
    /// XML: &lt;ISHDATA FILETYPE="..."&gt;&lt;MAXITEM TYPE="t" COUNT="n"/&gt;...&lt;ITEM TYPE="t" ID="i"&gt;base64&lt;/ITEM&gt;...&lt;/ISHDATA&gt;;
    /// database: tables ISHDATA(ISHTYPE, ISHID, DATA) and MAXITEM(ISHTYPE, COUNT).
    /// A type's item number is the count of item ids it spans (highest id + 1) or the count stored
    /// with the image, whichever is higher. A compressed image is GZip data.
    /// </summary>
    internal class IshHandler
    {
        /// <summary>
        /// Byte order of the codeplug blocks; only SmallEndian changes what ToIshData produces.
        /// </summary>
        private readonly EndianType endianType;

        public IshHandler(EndianType endianType)
        {
            this.endianType = endianType;
        }

        /// <summary>
        /// Update file types that hold codeplug partitions.
        /// </summary>
        private static readonly HashSet<UpdateFileType> CodeplugImageTypes = new HashSet<UpdateFileType>(
            new GeneralPartitionMap().GetPartitionFileTypeMapping().Values
            .Concat(new ParadiseAndParadiseLightPartitionMap().GetPartitionFileTypeMapping().Values)
            .Concat(new[] { UpdateFileType.ChannelDBData, UpdateFileType.ISHDBData, UpdateFileType.SettingDBData,
                UpdateFileType.Build_CP_Num_Data, UpdateFileType.EZBDataImage }));

        /// <summary>
        /// Membership test on a set built once from both partition maps plus five extra data types;
        /// SyncBlocksIntoImages uses it to pick which images to touch.
        /// </summary>
        public static bool IsCodeplugImageType(UpdateFileType fileType)
        {
            return CodeplugImageTypes.Contains(fileType);
        }

        /// <summary>
        /// A codeplug block as an ISH item: a small-endian image swaps the two bytes of type and id.
        /// </summary>
        public IshUpgradeUtility.IshData ToIshData(DataBlock dataBlock)
        {
            ushort ishType = dataBlock.BlockType;
            ushort ishId = dataBlock.BlockID;
            if (endianType == EndianType.SmallEndian)
            {
                // Swaps the two bytes of a 16-bit value: 0x0102 shifted right gives 0x01 and
                // shifted left gives 0x10200, their OR is 0x10201, and the ushort cast keeps
                // 0x0201.
                ishType = (ushort)((ishType >> 8) | (ishType << 8));
                ishId = (ushort)((ishId >> 8) | (ishId << 8));
            }
            // The packet bytes are cloned, so changing the returned item's array leaves the
            // block's own array as it was.
            return new IshUpgradeUtility.IshData(ishType, ishId, (byte[])dataBlock.PacketValue.Clone());
        }

        /// <summary>
        /// Raises each type's number to its highest id plus one; ids 0, 3 and 7 of type 5 give 8.
        /// Casting to uint before adding turns id 65535 into 65536 instead of wrapping. Entries
        /// already higher are kept.
        /// </summary>
        public static void CountItems(IEnumerable<IshUpgradeUtility.IshData> ishDataList, Dictionary<ushort, uint> maxIshTypeItemNumber)
        {
            foreach (var ishData in ishDataList)
            {
                SetMax(maxIshTypeItemNumber, ishData.IshType, (uint)ishData.IshId + 1);
            }
        }

        private static void SetMax(Dictionary<ushort, uint> maxIshTypeItemNumber, ushort ishType, uint count)
        {
            // Only raises a count: a missing type is added, a lower count is replaced, and an
            // equal or higher one is left.
            if (!maxIshTypeItemNumber.TryGetValue(ishType, out uint current) || current < count)
            {
                maxIshTypeItemNumber[ishType] = count;
            }
        }

        /// <summary>
        /// Item numbers to store with an image: those of the list's types.
        /// </summary>
        private static Dictionary<ushort, uint> GetItemNumbers(List<IshUpgradeUtility.IshData> ishDataList, Dictionary<ushort, uint> maxIshTypeItemNumber)
        {
            // Starts from the list itself, so only types present in the list get an entry, and
            // stored counts for other types are not written.
            var numbers = new Dictionary<ushort, uint>();
            CountItems(ishDataList, numbers);
            // The keys are copied with ToList so the loop does not enumerate the dictionary that
            // SetMax writes into.
            foreach (var ishType in numbers.Keys.ToList())
            {
                // The stored dictionary may be null. A stored count wins only when it is higher:
                // if the list's ids for a type reach 4 (span 5) and 12 is stored, 12 is written.
                if (maxIshTypeItemNumber != null && maxIshTypeItemNumber.TryGetValue(ishType, out uint count))
                {
                    SetMax(numbers, ishType, count);
                }
            }
            return numbers;
        }

        /// <summary>
        /// Reads the whole GZip payload into memory; data without a valid GZip header makes the
        /// copy throw InvalidDataException.
        /// </summary>
        public static byte[] Decompress(byte[] data)
        {
            using (var input = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                input.CopyTo(output);
                return output.ToArray();
            }
        }

        /// <summary>
        /// MAXITEM elements precede ITEM elements, and items keep their list order. Numbers are
        /// formatted with the invariant culture, so readers in any locale can parse them, and item
        /// data is stored as base64 text.
        /// </summary>
        public byte[] WriteISHDATA2XML(List<IshUpgradeUtility.IshData> ishDataList, UpdateFileType fileType, Dictionary<ushort, uint> maxIshTypeItemNumber)
        {
            var document = new XmlDocument();
            var root = document.CreateElement("ISHDATA");
            root.SetAttribute("FILETYPE", fileType.ToString());
            document.AppendChild(root);
            foreach (var number in GetItemNumbers(ishDataList, maxIshTypeItemNumber))
            {
                var element = document.CreateElement("MAXITEM");
                element.SetAttribute("TYPE", number.Key.ToString(CultureInfo.InvariantCulture));
                element.SetAttribute("COUNT", number.Value.ToString(CultureInfo.InvariantCulture));
                root.AppendChild(element);
            }
            foreach (var ishData in ishDataList)
            {
                var element = document.CreateElement("ITEM");
                element.SetAttribute("TYPE", ishData.IshType.ToString(CultureInfo.InvariantCulture));
                element.SetAttribute("ID", ishData.IshId.ToString(CultureInfo.InvariantCulture));
                element.InnerText = Convert.ToBase64String(ishData.IshDataBytes);
                root.AppendChild(element);
            }
            // OuterXml has no XML declaration here, and GetBytes encodes the text as UTF-8 without
            // a byte order mark.
            return Encoding.UTF8.GetBytes(document.OuterXml);
        }

        /// <summary>
        /// Takes the data as uncompressed UTF-8 XML. Counts from MAXITEM are merged into the
        /// caller's dictionary first, then the items' own spans, so each type ends with the higher
        /// value. Entries left from earlier calls stay in the dictionary.
        /// </summary>
        public List<IshUpgradeUtility.IshData> LoadXML2ISHDATA(byte[] fileData, Dictionary<ushort, uint> maxIshTypeItemNumber)
        {
            // A null XmlResolver stops the parser from fetching external resources that the text
            // refers to.
            var document = new XmlDocument { XmlResolver = null };
            document.LoadXml(Encoding.UTF8.GetString(fileData));
            // Only direct children of the root are read; an absent attribute comes back as an
            // empty string, and parsing it throws FormatException.
            foreach (XmlElement element in document.DocumentElement.SelectNodes("MAXITEM"))
            {
                SetMax(maxIshTypeItemNumber, ushort.Parse(element.GetAttribute("TYPE"), CultureInfo.InvariantCulture),
                    uint.Parse(element.GetAttribute("COUNT"), CultureInfo.InvariantCulture));
            }
            var ishDataList = new List<IshUpgradeUtility.IshData>();
            foreach (XmlElement element in document.DocumentElement.SelectNodes("ITEM"))
            {
                ishDataList.Add(new IshUpgradeUtility.IshData(ushort.Parse(element.GetAttribute("TYPE"), CultureInfo.InvariantCulture),
                    ushort.Parse(element.GetAttribute("ID"), CultureInfo.InvariantCulture),
                    Convert.FromBase64String(element.InnerText)));
            }
            CountItems(ishDataList, maxIshTypeItemNumber);
            return ishDataList;
        }

        /// <summary>
        /// The database is built in a temporary file, read back whole, and deleted in finally even
        /// when a statement throws. The returned bytes are never compressed.
        /// </summary>
        public byte[] WriteISHDATA2DB(List<IshUpgradeUtility.IshData> ishDataList, UpdateFileType fileType, Dictionary<ushort, uint> maxIshTypeItemNumber)
        {
            string dbFile = Path.GetTempFileName();
            try
            {
                // The using block closes the connection before the file is read back below.
                using (var connection = new SQLiteConnection("Data Source=" + dbFile))
                {
                    connection.Open();
                    Execute(connection, "CREATE TABLE ISHDATA (ISHTYPE INTEGER, ISHID INTEGER, DATA BLOB)");
                    Execute(connection, "CREATE TABLE MAXITEM (ISHTYPE INTEGER, COUNT INTEGER)");
                    foreach (var number in GetItemNumbers(ishDataList, maxIshTypeItemNumber))
                    {
                        // Execute binds the values to @p0, @p1 and so on; counts go in as long
                        // because a uint can exceed the range of int.
                        Execute(connection, "INSERT INTO MAXITEM (ISHTYPE, COUNT) VALUES (@p0, @p1)", (int)number.Key, (long)number.Value);
                    }
                    foreach (var ishData in ishDataList)
                    {
                        Execute(connection, "INSERT INTO ISHDATA (ISHTYPE, ISHID, DATA) VALUES (@p0, @p1, @p2)", (int)ishData.IshType, (int)ishData.IshId, ishData.IshDataBytes);
                    }
                }
                return File.ReadAllBytes(dbFile);
            }
            finally
            {
                File.Delete(dbFile);
            }
        }

        /// <summary>
        /// Compressed data is unzipped before it is written to the temporary file. The file is
        /// deleted in finally, and only afterwards are the items' spans counted into the caller's
        /// dictionary.
        /// </summary>
        public List<IshUpgradeUtility.IshData> LoadSQLLite2ISHData(byte[] fileData, bool compressed, Dictionary<ushort, uint> maxIshTypeItemNumber)
        {
            string dbFile = Path.GetTempFileName();
            var ishDataList = new List<IshUpgradeUtility.IshData>();
            try
            {
                File.WriteAllBytes(dbFile, compressed ? Decompress(fileData) : fileData);
                using (var connection = new SQLiteConnection("Data Source=" + dbFile))
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = "SELECT ISHTYPE, COUNT FROM MAXITEM";
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Convert accepts whatever integer type the provider returns; a
                                // value out of range for ushort or uint throws OverflowException.
                                SetMax(maxIshTypeItemNumber, Convert.ToUInt16(reader.GetValue(0), CultureInfo.InvariantCulture), Convert.ToUInt32(reader.GetValue(1), CultureInfo.InvariantCulture));
                            }
                        }
                        // The same command is reused for the second query, after the first reader
                        // has been disposed.
                        command.CommandText = "SELECT ISHTYPE, ISHID, DATA FROM ISHDATA";
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // DATA is cast straight to byte[], so each row needs a blob in
                                // that column.
                                ishDataList.Add(new IshUpgradeUtility.IshData(Convert.ToUInt16(reader.GetValue(0), CultureInfo.InvariantCulture),
                                    Convert.ToUInt16(reader.GetValue(1), CultureInfo.InvariantCulture), (byte[])reader.GetValue(2)));
                            }
                        }
                    }
                }
            }
            finally
            {
                File.Delete(dbFile);
            }
            CountItems(ishDataList, maxIshTypeItemNumber);
            return ishDataList;
        }

        private static void Execute(IDbConnection connection, string sql, params object[] values)
        {
            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    var parameter = command.CreateParameter();
                    parameter.ParameterName = "@p" + i.ToString(CultureInfo.InvariantCulture);
                    parameter.Value = values[i];
                    command.Parameters.Add(parameter);
                }
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes the blocks of the given codeplug partitions into the XML update images of the PBA.
        /// The structure file is not needed: the radio's codeplug already has the target layout, so
        /// items are matched by type and id.
        /// </summary>
        public void SyncCodeplugDataIntoUpdateImage(PbaObject pba, IList<byte> partitionsToSync, UpdateStructureFile structureFile)
        {
            // One dictionary serves every image in this sync. A count read from one image can
            // therefore raise the count written for the same type in a later image.
            var maxIshTypeItemNumber = new Dictionary<ushort, uint>();
            SyncBlocksIntoImages(pba, partitionsToSync,
                image => LoadXML2ISHDATA(image.fileData, maxIshTypeItemNumber),
                (image, list) => image.fileData = WriteISHDATA2XML(list, image.FileType, maxIshTypeItemNumber));
        }

        /// <summary>
        /// Each item of a codeplug update image that a block of the given partitions has (same type
        /// and id) takes that block's data; other items stay as they are.
        /// </summary>
        public void SyncBlocksIntoImages(PbaObject pba, IList<byte> partitionsToSync,
            Func<RadioImage, List<IshUpgradeUtility.IshData>> read, Action<RadioImage, List<IshUpgradeUtility.IshData>> write)
        {
            // A later block with the same key overwrites an earlier one, so when two synced
            // partitions share a key, the last one read wins.
            var blocks = new Dictionary<uint, IshUpgradeUtility.IshData>();
            // Only partitions whose id is in partitionsToSync contribute blocks; an empty list
            // matches nothing and leaves every image unchanged.
            foreach (var partition in pba.CodeplugData.DataPartitions.Where(p => partitionsToSync.Contains(p.PartitionID)))
            {
                foreach (var ishData in partition.DataBlocks.Select(ToIshData))
                {
                    blocks[Key(ishData)] = ishData;
                }
            }

            // Skips images whose file type is not a codeplug type and images with no data.
            foreach (var image in pba.UpdateData.MemoryImages.Where(i => IsCodeplugImageType(i.FileType) && i.fileData != null))
            {
                var ishDataList = read(image);
                bool changed = false;
                for (int i = 0; i < ishDataList.Count; i++)
                {
                    // A match replaces the item whatever its byte length; unmatched items keep
                    // their data and position.
                    if (blocks.TryGetValue(Key(ishDataList[i]), out IshUpgradeUtility.IshData block))
                    {
                        ishDataList[i] = block;
                        changed = true;
                    }
                }
                // Images with no matched item are not rewritten, so their bytes stay exactly as
                // loaded.
                if (changed)
                {
                    write(image, ishDataList);
                }
            }
        }

        /// <summary>
        /// Type in the upper 16 bits and id in the lower 16: type 0x0012 with id 0x0034 gives
        /// 0x00120034, so each type and id pair has its own key.
        /// </summary>
        internal static uint Key(IshUpgradeUtility.IshData ishData)
        {
            return ((uint)ishData.IshType << 16) | ishData.IshId;
        }
    }
}
