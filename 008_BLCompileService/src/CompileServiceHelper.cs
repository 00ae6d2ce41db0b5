/*
 * Builds a codeplug from a binary file by splitting its bytes at every "PARTITION" marker, and
 * writes byte buffers or a hex dump of partition images to disk. It also wraps document mode
 * switches, product family version lookups, set lookups and the fixup runs for packing, unpacking
 * and compile validation. Each fixup entry point first stamps the operation type onto the shared
 * FixupService, and ExecuteOperationLogic then hands that type to the executor. Packing runs the
 * internal construct-mode fixup before the operation logic. LockDocument and UnlockDocument begin
 * and end one edit restriction on top sets.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

using BL.Compile.Core.Ish;
using BL.Compile.Core.Ish.Layouts;

using BL.Compile.Definitions;

using BL.Compile.Engine;

using BL.Compile.Interface;

using BL.Compile.Metadata;

using BL.Compile.Service.BLVisitors;
using BL.Compile.Service.Fixup;
using BL.Constructor.ModelTiering;

using BL.Constructor.Service;
using BL.Core.Interface;
using BL.Core.Service;
using BL.Utility;
using SyvaTro;

using LegacyCommonErrorCode = Pritatro.Common.LegacyCustomException.CommonErrorCode;
using Codeplug = BL.Compile.Core.Ish.Codeplug;

namespace BL.Compile.Service
{
    /// <summary>
    /// Stateless helpers; every member is static, so calls share nothing but the objects passed in.
    /// </summary>
    internal static class CompileServiceHelper
    {
        #region ishData to codeplug

        internal static Codeplug GetCodePlugforByteArrayFile(string sFilePath, bool encrypt)
        {
            Codeplug ishCodeplug = null;
            Codeplug tempCodeplug = null;

            // A null path returns null without opening any file.
            if (sFilePath != null)
            {
                try
                {
                    // tempCodeplug stays set until all partitions are added, so the finally block
                    // disposes it only when reading or splitting throws.
                    tempCodeplug = new Codeplug(CPLayout_Standard.StandardV2);

                    byte[] burnFileData = new byte[0];

                    using (FileStream fs = (new FileStream(sFilePath, FileMode.Open, FileAccess.Read)))
                    using (BinaryReader binRead = new BinaryReader(fs, Encoding.UTF8))
                    {
                        // The stream is rewound after this read so ReadBytes starts at byte 0 and
                        // takes the whole file.
                        binRead.Read();
                        binRead.BaseStream.Position = 0;
                        burnFileData = binRead.ReadBytes((int)binRead.BaseStream.Length);
                    }

                    // The marker is the 9 ASCII bytes of "PARTITION"; each match offset starts one
                    // partition.
                    var partitionMarker = (new ASCIIEncoding()).GetBytes("PARTITION");
                    List<int> indexList = IndexOf(burnFileData, partitionMarker);

                    // Bytes before the first marker go to no partition, and a file with no marker
                    // yields a codeplug with no partitions.
                    GetPartitions(indexList, burnFileData, partitionMarker, tempCodeplug);

                    // Ownership passes to the return value; clearing tempCodeplug stops the
                    // finally block from disposing it.
                    ishCodeplug = tempCodeplug;
                    tempCodeplug = null;
                }
                finally
                {
                    if (tempCodeplug != null)
                    {
                        tempCodeplug.Dispose();
                    }
                }
            }

            return ishCodeplug;
        }

        /// <summary>
        /// This function retrieve all the partitions from Raw byte Array and sets them in the CodePlug.
        /// </summary>
        private static void GetPartitions(List<int> indexList, byte[] allPartDataArr, byte[] partStrArr, Codeplug tempCodeplug)
        {
            // Offsets come from IndexOf in ascending order, so each partition runs from its marker
            // to the next marker, and the last one to the end of the data.
            for (int currentIndex = 0; currentIndex < indexList.Count; currentIndex++)
            {
                byte[] partition = null;

                if (currentIndex < (indexList.Count - 1))
                {
                    // Example: markers at 0 and 100 in 250 bytes give partitions of 100 and 150
                    // bytes, leaving 86 and 136 data bytes after the 14-byte header.
                    partition = new byte[indexList[currentIndex + 1] - indexList[currentIndex]];
                    Array.Copy(allPartDataArr, indexList[currentIndex], partition, 0, partition.Length);
                }
                else
                {
                    partition = new byte[allPartDataArr.Length - indexList[currentIndex]];
                    Array.Copy(allPartDataArr, indexList[currentIndex], partition, 0, partition.Length);
                }

                // The first 14 bytes of a partition, marker included, are header; a partition
                // shorter than that makes Array.Copy throw.
                byte[] partMetaData = new byte[14];
                Array.Copy(partition, partMetaData, partMetaData.Length);

                // The type byte sits right after the marker, at index 9 for "PARTITION", and the
                // stored value is one less than the PartitionType value.
                PartitionType partitionType = (PartitionType)(partMetaData[partStrArr.Length] + 1);
                AccessRights accessRights = AccessRights.Normal;

                // Codeplug partitions are loaded read-only; every other type gets Normal access.
                if (partitionType == PartitionType.Codeplug)
                {
                    accessRights = AccessRights.ReadOnly;
                }

                int actualDataSize = partition.Length - partMetaData.Length;

                Partition tempPart = null;
                Partition ishPartition = null;
                try
                {
                    tempPart = new Partition(partitionType, accessRights, actualDataSize);
                    byte[] tempArr = new byte[actualDataSize];
                    // Only the bytes after the header become the partition image.
                    Array.Copy(partition, partMetaData.Length, tempArr, 0, actualDataSize);

                    ByteBufferStream ss = new ByteBufferStream(tempArr, 0, actualDataSize, true, true);
                    tempPart.Image = ss;

                    // Same hand-off as in the caller: tempPart is cleared once built, so the
                    // finally block disposes it only on failure.
                    ishPartition = tempPart;
                    tempPart = null;
                }
                finally
                {
                    if (tempPart != null)
                    {
                        tempPart.Dispose();
                    }
                }

                tempCodeplug.Partitions.Add(ishPartition);
            }
        }

        internal static List<int> IndexOf(byte[] srcBytes, byte[] searchBytes)
        {
            List<int> list = new List<int>();

            // Null or empty input, or a pattern longer than the source, gives an empty list rather
            // than an exception.
            if (srcBytes == null)
                return list;
            if (searchBytes == null)
                return list;
            if (srcBytes.Length == 0)
                return list;
            if (searchBytes.Length == 0)
                return list;
            if (srcBytes.Length < searchBytes.Length)
                return list;

            // Offsets are added in ascending order, and the scan moves on one byte after a match,
            // so overlapping matches are also listed.
            for (int i = 0; i < srcBytes.Length - searchBytes.Length; i++)
            {
                if (srcBytes[i] == searchBytes[0])
                {
                    // A one-byte pattern returns the empty list at its first matching byte.
                    if (searchBytes.Length == 1)
                        return list;

                    bool bFound = true;

                    // Byte 0 already matched, so the inner loop compares from index 1 and stops at
                    // the first mismatch.
                    for (int j = 1; j < searchBytes.Length; j++)
                    {
                        if (srcBytes[i + j] != searchBytes[j])
                        {
                            bFound = false;
                            break;
                        }
                    }

                    if (bFound)
                    {
                        list.Add(i);
                    }
                }
            }

            return list;
        }

        #endregion

        public static void WriteFile(byte[] writeBuffer, string filePath, bool encrypt, System.IO.FileMode fileMode)
        {
            FileStream fs = null;
            try
            {
                // fileMode decides whether an existing file is created, truncated or appended to.
                fs = new FileStream(filePath, fileMode, FileAccess.Write);
                using (BinaryWriter binWrite = new BinaryWriter(fs, Encoding.UTF8))
                {
                    // The BinaryWriter now owns the stream and closes it on dispose; fs stays set
                    // only if building the writer throws, so the finally block closes it then.
                    fs = null;
                    // When encrypt is set and the mode is not Append, the buffer is written
                    // encrypted; an append gets the raw bytes.
                    if (!encrypt || fileMode == FileMode.Append)
                    {
                        binWrite.Write(writeBuffer);
                    }
                    else
                    {
                        // Encryption covers the whole buffer at once and is written in place of
                        // the plain bytes.
                        binWrite.Write(new TornevanEncryptDecrypt().Encrypt(writeBuffer));
                    }
                }
            }
            finally
            {
                if (fs != null)
                {
                    fs.Dispose();
                }
            }
        }

        internal static void PrintByteStreamData(Codeplug codeplug)
        {
            FileStream fs = null;
            try
            {
                // The dump goes to ByteStream.txt in the current working directory, replacing any
                // earlier dump.
                if (File.Exists("ByteStream.txt"))
                {
                    File.Delete("ByteStream.txt");
                }

                fs = File.Create("ByteStream.txt");
                using (StreamWriter writer = new StreamWriter(fs))
                {
                    // Same ownership hand-off as in WriteFile: the StreamWriter closes the stream
                    // from here on.
                    fs = null;
                    foreach (Partition p in codeplug.Partitions)
                    {
                        WritePartition(p, writer);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure is printed to the console and swallowed, so callers never see an
                // exception from the dump.
                Console.WriteLine(e.Message);
            }
            finally
            {
                if (fs != null)
                {
                    fs.Dispose();
                }
            }
        }

        /// <summary>
        /// Writes each image byte in hex on its own line, with a separator and the block name and
        /// type wherever a new block header starts.
        /// </summary>
        private static void WritePartition(Partition partition, StreamWriter writer)
        {
            byte[] imgBuffer = partition.Image.GetBuffer();

            // Each block has a 6-byte header: a big-endian type in bytes 0 and 1, and a big-endian
            // data length in bytes 4 and 5, followed by that many data bytes.
            int headerSize = 6;
            int msbLsbOffset = headerSize - 2;
            int headerStartOffset = headerSize - 2;

            writer.WriteLine("//////////////////////////////////////////////////");
            // The first block's type is read from the first two image bytes and looked up in the
            // partition layouts.
            int currentType = (imgBuffer[0] << 8) | imgBuffer[1];
            StructureLayout currentBlockLayout = partition.Layouts.Find(currentType);
            writer.WriteLine("Block Name: {0}, ISH Type {1}", currentBlockLayout.Name, currentType);

            for (int imgByteIndex = 0; imgByteIndex < partition.Image.Length; imgByteIndex++)
            {
                writer.WriteLine(string.Format("0x{0:X}", imgBuffer[imgByteIndex]));

                // At a length field, both offsets move on. With length 10 at index 4, the
                // header-end marker becomes 15 and the next length field 20.
                if (imgByteIndex == msbLsbOffset)
                {
                    // Reading imgByteIndex + 1 needs the length field's second byte inside the
                    // buffer.
                    int msbLsbValue = (imgBuffer[imgByteIndex] << 8) | imgBuffer[imgByteIndex + 1];
                    headerStartOffset += (msbLsbValue + 1);
                    msbLsbOffset += (msbLsbValue + headerSize);
                }

                // At the last data byte of a block (15 in the example) the marker moves to the
                // next block's last header byte (20), and the next type is read from the two
                // following bytes (16 and 17).
                if (imgByteIndex == headerStartOffset)
                {
                    headerStartOffset += headerSize - 1;

                    // When the next header would pass the end of the image, no separator or block
                    // name is written for it.
                    if (headerStartOffset > partition.Image.Length)
                    {
                        continue;
                    }

                    writer.WriteLine("///////////////////////////////////////////////");
                    writer.WriteLine("");

                    int nextType = (imgBuffer[imgByteIndex + 1] << 8) | imgBuffer[imgByteIndex + 2];
                    StructureLayout nextBlockLayout = partition.Layouts.Find(nextType);

                    // A type with no layout is still printed, without a name.
                    if (nextBlockLayout == null)
                    {
                        writer.WriteLine("Block Name: ISH Type {0}", nextType);
                    }
                    else
                    {
                        writer.WriteLine("Block Name: {0}, ISH Type {1}", nextBlockLayout.Name, nextType);
                    }
                }

                // Every byte line is followed by a blank line.
                writer.WriteLine("");
            }
        }

        internal static void SwitchDocToConstructMode(IBLDocument doc)
        {
            DocumentFactorySingleTon.Factory.BeginConstructDocument(doc);
        }

        internal static void SwitchUnpackedDocToEditModeWithFullConstraints(IBLDocument doc)
        {
            // The constraint level must be set before the document enters edit mode; the
            // Constraints test category gets UnitTestOnly instead of Full.
            if (GlobalConst.TestCategories == TestCategory.Constraints)
            {
                DocumentFactorySingleTon.Factory.SetConstaintLevel(ConstraintLevel.UnitTestOnly, doc);
            }
            else
            {
                DocumentFactorySingleTon.Factory.SetConstaintLevel(ConstraintLevel.Full, doc);
            }

            DocumentFactorySingleTon.Factory.BeginEditUnpackedDocument(doc);
        }

        internal static string GetMinimalSupportedVersion(ProductFamily productFamily)
        {
            try
            {
                // Supported versions are taken in the order the map returns them: First gives the
                // minimal version here, Last the latest in GetLatestSupportedVersion.
                var supportVersion = Helper.PFVersionMap.Instance.GetSupportedVersions(productFamily);

                // A product family with no versions, or a null list, throws UnsopportProductFamily
                // carrying the family name.
                if (supportVersion == null || !supportVersion.Any())
                {
                    throw new LegacyCommonException(LegacyCommonErrorCode.UnsopportProductFamily, productFamily.ToString());
                }

                return supportVersion.First().ToString();
            }
            catch (CommonException)
            {
                // CommonException passes through unchanged; any other exception is wrapped as
                // SystemError with the original as its cause.
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(LegacyCommonErrorCode.SystemError, ex);
            }
        }

        internal static string GetLatestSupportedVersion(ProductFamily productFamily)
        {
            try
            {
                var supportVersion = Helper.PFVersionMap.Instance.GetSupportedVersions(productFamily);

                if (supportVersion == null || !supportVersion.Any())
                {
                    throw new LegacyCommonException(LegacyCommonErrorCode.UnsopportProductFamily, productFamily.ToString());
                }

                // Same checks and exception handling as GetMinimalSupportedVersion; only the
                // chosen end of the list differs.
                return supportVersion.Last().ToString();
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(LegacyCommonErrorCode.SystemError, ex);
            }
        }

        /// <summary>
        /// Execute packing fixup. Called when operate a pack. Include two steps: 
        /// 1. Execute the internal packing fixup in "Construct" mode. 
        /// 2. Execute packing fixup logic.
        /// </summary>
        internal static void ExecutePackingFixup(IBLDocument doc, Helper.FixupService msgSender)
        {
            // The type is set before the internal fixup runs, so msgSender already reports Packing
            // while construct-mode fixups execute.
            msgSender.OperationLogicType = OperationLogicType.Packing;
            ExecuteInternalPackingFixupInConstructMode(doc, msgSender);

            ExecuteOperationLogic(doc, msgSender);
        }

        /// <summary>
        /// Execute packing after fixup logic.
        /// </summary>
        internal static void ExecutePackingAfterFixup(IBLDocument doc, Helper.FixupService msgSender)
        {
            // execute the fixups after packing. 
            msgSender.OperationLogicType = OperationLogicType.PackingAfter;
            ExecuteOperationLogic(doc, msgSender);
        }

        internal static void ExecuteUnpackingFixup(IBLDocument doc, Helper.FixupService msgSender)
        {
            // Each of these entry points sets the operation type that ExecuteOperationLogic passes
            // on, so the type must be set before that call.
            msgSender.OperationLogicType = OperationLogicType.Unpacking;
            ExecuteOperationLogic(doc, msgSender);
        }

        internal static void ExecutePreUnpackingFixup(IBLDocument doc, Helper.FixupService msgSender)
        {
            msgSender.OperationLogicType = OperationLogicType.PreUnpacking;
            ExecuteOperationLogic(doc, msgSender);
        }

        internal static void ExecuteCompileValidator(IBLDocument doc, Helper.FixupService msgSender)
        {
            msgSender.OperationLogicType = OperationLogicType.CompileValidator;
            ExecuteOperationLogic(doc, msgSender);
        }

        /// <summary>
        /// generates MvoEntry for given document doc.
        /// </summary>
        /// <param name="doc"> Given BL Document </param>
        internal static MVOEntry GenerateMVOEntryFromBLDocument(IBLDocument doc)
        {
            // The MVO handler is chosen by the document's converted product line, and that handler
            // builds the entry.
            return MVOHandlerFactory.Instance().GetMvoHanlder(doc.ProductLine.Convert()).GetMVOEntryFromBLDocument(doc);
        }

        private static void ExecuteOperationLogic(IBLDocument doc, Helper.FixupService msgSender)
        {
            try
            {
                // The executor gets the operation type read from msgSender, along with msgSender
                // itself for messages.
                Callback.OperationLogicExecutor.Instance.ExecuteCompileLogicForBLDocument(doc, msgSender.OperationLogicType, msgSender);
            }
            catch (Exception ex)
            {
                // Failures are logged and sent as an Error message instead of rethrown, so the
                // calling fixup sequence carries on after a failed step.
                Loger.Error(ex, msgSender?.OperationLogicType.ToString());
                var errorMsg = string.Format(CultureInfo.InvariantCulture, "{0} exception: {1}", msgSender?.OperationLogicType.ToString(), ex);
                msgSender?.SendMessage(null, MessageLevel.Error, errorMsg);
            }
        }

        internal static SetExistenceType FindSetByName(this IBLDocument doc, string name)
        {
            // The visitor is disposed when the lookup ends, whatever the result.
            using (var finder = new FindRecsetByNameVisitor(name))
            {
                // Only the document structure is walked to collect sets with the given name.
                doc.Root.AcceptStructureOnly(finder);

                if (!finder.FoundRecSets.Any())
                {
                    return SetExistenceType.NotExist;
                }

                // More than one set with the name throws RuntimeFailure, with the count and name
                // in the message.
                if (finder.FoundRecSets.Count > 1)
                {
                    throw new LegacyCommonException(LegacyCommonErrorCode.RuntimeFailure,
                        FormattableString.Invariant(
                            $"duplicate set name in doc {finder.FoundRecSets.Count} > 1. Name={name}"));
                }

                // An embedded set reports EmbeddedSet; every other set type reports TopSet.
                return finder.FoundRecSets[0].RecSetType == SetType.EmbeddedSet ? SetExistenceType.EmbeddedSet : SetExistenceType.TopSet;
            }
        }

        /// <summary>
        /// An empty list is passed to BeginRestrictEditOnTopSets; UnlockDocument ends the
        /// restriction through EndRestrictEditOnTopSets.
        /// </summary>
        internal static void LockDocument(this IBLDocument doc)
        {
            (doc as IBLDocumentInternal).BeginRestrictEditOnTopSets(new List<string>());
        }

        internal static void UnlockDocument(this IBLDocument doc)
        {
            (doc as IBLDocumentInternal).EndRestrictEditOnTopSets();
        }

        internal static void ExecuteInternalUnpackingFixupInEditMode(IBLDocument doc, Helper.FixupService msgSender)
        {
            // Runs the unpacking internal fixup through its shared instance in edit mode, unlike
            // the packing counterpart, which runs in construct mode.
            UnpackInternalFixup.Instance.ExecuteInEditMode(doc, msgSender);
        }

        private static void ExecuteInternalPackingFixupInConstructMode(IBLDocument doc, Helper.FixupService msgSender)
        {
            PackInternalFixup.Instance.ExecuteInConstructMode(doc, msgSender);
        }
    }
}
