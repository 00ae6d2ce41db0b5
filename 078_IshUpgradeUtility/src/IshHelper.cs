using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace IshUpgradeUtility
{
    /// <summary>
    /// Provides ISH manipulation capabilities for radio codeplug files (SREC format).
    /// This class wraps native IshController functionality for reading and writing radio configuration data.
    /// </summary>
    public class IshHelper : IIshHelper, IDisposable
    {
        private nint _ishUnmanageMemory;

        /// <summary>
        /// Initializes a new instance of the <see cref="IshHelper"/> class.
        /// </summary>
        public IshHelper()
        {
            Ish = IntPtr.Zero;
            _ishUnmanageMemory = IntPtr.Zero;
        }

        /// <summary>
        /// Gets or sets the ISH handle pointer.
        /// </summary>
        public nint Ish { get; set; }

        /// <summary>
        /// Reads the serial number data from the radio SREC file.
        /// </summary>
        /// <returns>An <see cref="ArrayList"/> containing two ASCII strings: the serial number and cypher serial number.</returns>
        public ArrayList ReadSerialNumber()
        {
            // Requires a handle opened by ProcessPartition and a codeplug loaded by
            // PutFileIntoIsh, because the data comes from block 0x1010, ID 0.
            var block = new Block
            {
                FieldList = [],
                UpdatedFields = [],
                HasBeenUpdated = false,
                IshId = 0,
                IshIdHasBeenUsed = false,
                Name = "Radio Security Information Composite Data Block",
            };

            int fieldIndex = 0;
            byte hexByteValue;
            Field tmpField;
            var serialNumber = new StringBuilder();
            var cypherSerialNumber = new StringBuilder();

            // The block must hold at least 94 bytes, since bytes 84 to 93 are read below; a
            // shorter block throws IndexOutOfRangeException.
            byte[] data = GetIshDataArray();

            // Create field definitions for serial numbers
            for (int j = 0; j < 10; j++)
            {
                tmpField = CreateTmpSnField();
                // Serial number field names get two-digit suffixes, "01" to "10", while the cypher
                // field names below use "1" to "10".
                string idFormatted = (j + 1).ToString(CultureInfo.InvariantCulture).PadLeft(2, '0');
                tmpField.Name = new StringBuilder(tmpField.Name).Append(" ").Append(idFormatted).ToString();
                block.FieldList.Add(tmpField);
            }

            // The cypher fields must be added after the serial number fields, because fieldIndex
            // carries on from 10 in the second parsing loop.
            for (int j = 0; j < 10; j++)
            {
                tmpField = CreateTmpCypherSnField();
                string idFormatted = (j + 1).ToString(CultureInfo.InvariantCulture);
                tmpField.Name = new StringBuilder(tmpField.Name).Append(" ").Append(idFormatted).ToString();
                block.FieldList.Add(tmpField);
            }

            // Parse serial number (first 10 bytes)
            for (int i = 0; i < 10; i++)
            {
                tmpField = block.FieldList[fieldIndex];
                hexByteValue = data[i];
                tmpField.FieldValue = hexByteValue.ToString("X2", CultureInfo.InvariantCulture);
                // Writing the field back keeps the new value even if Field is a value type.
                block.FieldList[fieldIndex] = tmpField;

                // Each byte becomes one character with the same code, so 0x41 stores FieldValue
                // "41" and appends "A".
                char asciiChar = (char)hexByteValue;
                string asciiCharString = asciiChar.ToString(NumberFormatInfo.InvariantInfo);
                serialNumber.Append(asciiCharString);
                fieldIndex++;
            }

            // Parse cypher serial number (bytes 84-93)
            for (int i = 84; i < 94; i++)
            {
                tmpField = block.FieldList[fieldIndex];
                hexByteValue = data[i];
                tmpField.FieldValue = hexByteValue.ToString("X2", CultureInfo.InvariantCulture);
                block.FieldList[fieldIndex] = tmpField;

                char asciiChar = (char)hexByteValue;
                string asciiCharString = asciiChar.ToString(NumberFormatInfo.InvariantInfo);
                cypherSerialNumber.Append(asciiCharString);
                fieldIndex++;
            }

            return new ArrayList(2)
            {
                serialNumber.ToString(),
                cypherSerialNumber.ToString(),
            };
        }

        /// <summary>
        /// Processes a partition in the ISH structure and retrieves its memory address range.
        /// </summary>
        /// <param name="psdtFile">Path to the PSDT file.</param>
        /// <param name="memoryPartStart">Output parameter for partition memory start address.</param>
        /// <param name="memoryPartEnd">Output parameter for partition memory end address.</param>
        /// <param name="partName">Name of the partition to process.</param>
        /// <exception cref="OutOfMemoryException">Thrown when the ISH structure cannot be opened.</exception>
        public void ProcessPartition(string psdtFile, out ulong memoryPartStart, out ulong memoryPartEnd, string partName)
        {
            // Any handle left from an earlier call is closed first, so each call works on one
            // fresh structure.
            if (Ish != IntPtr.Zero)
            {
                IshController.Close_Ish(Ish);
                Ish = IntPtr.Zero;
            }

            Ish = IshController.OpenIsh();
            if (Ish == IntPtr.Zero)
            {
                throw new OutOfMemoryException("OpenIsh() failed.");
            }

            _ishUnmanageMemory = IshController.GetMemory();

            // The same base address, 0x0C000000, must be passed to every call that lays out or
            // reads the partition, so that they agree on addresses.
            IshController.PutPSDTInMemory(Ish, psdtFile, 0x0C000000u);

            ulong partStartOut = 0;
            ulong partEndOut = 0;
            // With a null callback this call only yields the partition's start and end addresses.
            IshController.read_partition(Ish, null, out partStartOut, out partEndOut, partName, 0x0C000000ul);

            memoryPartStart = partStartOut;
            memoryPartEnd = partEndOut;
        }

        /// <summary>
        /// Loads an SREC file into the ISH memory structure.
        /// </summary>
        /// <param name="partitionFilePath">Path to the partition file (SREC format).</param>
        /// <param name="partitionName">Name of the partition within the file.</param>
        /// <param name="srcIshVersion">Source ISH version number for the file.</param>
        public void PutFileIntoIsh(string partitionFilePath, string partitionName, int srcIshVersion)
        {
            IshController.PutCodeplugInMemory(Ish, partitionFilePath, partitionName, srcIshVersion);
        }

        /// <summary>
        /// Loads SREC file content and converts it to a list of <see cref="IshData"/> objects.
        /// Each <see cref="IshData"/> object represents a data block in the ISH structure.
        /// </summary>
        /// <param name="partitionName">Name of the partition to read from the SREC file.</param>
        /// <param name="partitionFilePath">Path to the partition file (SREC format).</param>
        /// <param name="psdtFilePath">Path to the PSDT file containing structure definitions.</param>
        /// <param name="srcIshVersion">Source ISH version of the file.</param>
        /// <returns>A list of <see cref="IshData"/> objects containing ISH type, ID, and data bytes.</returns>
        /// <exception cref="Exception">Thrown when ISH read operations fail.</exception>
        public List<IshData> LoadSrec2IshData(string partitionName, string partitionFilePath, string psdtFilePath, int srcIshVersion)
        {
            var ishDataList = new List<IshData>();
            var lstIshTypeList = new List<ushort>();

            ProcessPartition(psdtFilePath, out ulong partStartOut, out ulong partEndOut, partitionName);

            IshController.PutCodeplugInMemory(Ish, partitionFilePath, partitionName, srcIshVersion);

            void AddIshItemDelegate(ushort ishType)
            {
                lstIshTypeList.Add(ishType);
            }

            // This second pass lists every block in the partition and overwrites the range taken
            // by ProcessPartition.
            IshController.read_partition(Ish, new DAddIshItemInfo(AddIshItemDelegate), out partStartOut, out partEndOut, partitionName, 0x0C000000ul);

            nint ptrIshData;
            var lengthIshData = (ulong)0;
            // The callback reports values in pairs, a block type followed by its ID, so the loop
            // steps by two; an odd count would make the read at i + 1 throw.
            for (int i = 0; i < lstIshTypeList.Count; i += 2)
            {
                ushort type = lstIshTypeList[i];
                ushort id = lstIshTypeList[i + 1];

                if (!IshController.ReadISH(Ish, type, id, out ptrIshData, out lengthIshData))
                {
                    throw new Exception("ReadISH() failed");
                }

                var data = new byte[lengthIshData];
                // The block is copied into a managed array so the returned list keeps its bytes
                // after the handle is closed or reopened by a later ProcessPartition call.
                Marshal.Copy(ptrIshData, data, 0, (int)lengthIshData);
                ishDataList.Add(new IshData(type, id, data));
            }

            return ishDataList;
        }

        /// <summary>
        /// Writes ISH data to a new SREC file.
        /// Creates a fresh ISH structure within the new file.
        /// </summary>
        /// <param name="ishdataList">List of ISH data blocks to write.</param>
        /// <param name="partitionName">Name of the partition to write in the output file.</param>
        /// <param name="partitionFile">Path to the output partition SREC file.</param>
        /// <param name="newPsdt">Path to the PSDT file.</param>
        /// <param name="targetIshVersion">Target ISH version number for the file.</param>
        /// <exception cref="Exception">Thrown when ISH write operations fail.</exception>
        public void Write2Srec(List<IshData> ishdataList, string partitionName, string partitionFile, string newPsdt, int targetIshVersion)
        {
            // This opens a new handle laid out by the target PSDT, which drops whatever was loaded
            // before.
            ProcessPartition(newPsdt, out ulong partStartOut, out _, partitionName);

            // The target version is stamped at the partition start before erasing and building
            // headers, so those steps see the new structure.
            IshController.SetBlockISHVersion(Ish, partStartOut, 0x0C000000ul, targetIshVersion);

            IshController.EraseCodeplugVirtualMemory(Ish);
            IshController.BuildDefaultISHHeaders(Ish);

            for (int i = 0; i < ishdataList.Count; i++)
            {
                var ishData = ishdataList[i];
                ulong lengthIshData = (ulong)ishData.IshDataBytes.Length;
                // Each block is staged byte by byte into the shared buffer from GetMemory, sized
                // first to the block's length, and then written from that buffer.
                IshController.initByteToWrite(_ishUnmanageMemory, lengthIshData);
                for (int j = 0; j < ishData.IshDataBytes.Length; j++)
                {
                    byte data = ishData.IshDataBytes[j];
                    IshController.copyByteToBuff(_ishUnmanageMemory, ref data, j);
                }

                // Blocks are written in list order, and any failure stops the file from being
                // written.
                if (!IshController.WriteISH(Ish, _ishUnmanageMemory, ishData.IshType, ishData.IshId, lengthIshData))
                {
                    throw new Exception("WriteISH() failed");
                }
            }

            IshController.WriteIshToSrec(Ish, partitionFile, partitionName);

            // The handle is closed after writing, so ReadSerialNumber needs the structure loaded
            // again first.
            if (Ish != IntPtr.Zero)
            {
                IshController.Close_Ish(Ish);
                Ish = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Retrieves the ISH data array from the loaded codeplug in memory.
        /// </summary>
        /// <returns>A byte array containing the ISH data.</returns>
        /// <exception cref="Exception">Thrown when ISH read operation fails.</exception>
        private byte[] GetIshDataArray()
        {
            nint pnt;
            ulong length;
            if (!IshController.ReadISH(Ish, 0x1010, 0, out pnt, out length))
            {
                throw new Exception("ReadISH() failed");
            }

            // Convert.ToInt32 throws OverflowException for lengths above int.MaxValue instead of
            // wrapping to a negative size.
            int commandLength = Convert.ToInt32(length);
            var array = new byte[commandLength];
            Marshal.Copy(pnt, array, 0, commandLength);
            return array;
        }

        /// <summary>
        /// Creates a temporary Cypher Unit Serial Number field definition with metadata.
        /// </summary>
        /// <returns>A configured <see cref="Field"/> object for cypher unit serial number data.</returns>
        private Field CreateTmpCypherSnField()
        {
            return new Field
            {
                BitLength = "8",
                CanPreserve = "PRESERVE_YES",
                FieldValue = "30",
                GroupName = "\\Cypher Unit Serial Number",
                Name = "Cypher Unit Serial Number Character",
                MinValue = "30",
                MaxValue = "5A",
            };
        }

        /// <summary>
        /// Creates a temporary Serial Number field definition with metadata.
        /// </summary>
        /// <returns>A configured <see cref="Field"/> object for serial number data.</returns>
        private Field CreateTmpSnField()
        {
            return new Field
            {
                BitLength = "8",
                CanPreserve = "PRESERVE_YES",
                FieldValue = "30",
                GroupName = "\\Serial Number",
                Name = "Serial Number Character",
                MinValue = "30",
                MaxValue = "5A",
            };
        }

        /// <summary>
        /// Releases all resources used by the <see cref="IshHelper"/> instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="IshHelper"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Ish is cleared after closing, so a second Dispose or the finalizer does not close it
            // again.
            if (Ish != IntPtr.Zero)
            {
                IshController.Close_Ish(Ish);
            }

            Ish = IntPtr.Zero;
            _ishUnmanageMemory = IntPtr.Zero;
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="IshHelper"/> class.
        /// </summary>
        ~IshHelper()
        {
            Dispose(false);
        }
    }
}
