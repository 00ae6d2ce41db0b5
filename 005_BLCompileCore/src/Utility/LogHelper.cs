/*
 * Every logging call passes through a LogHelper instance and reaches the partition logger only
 * while LogEnabled is true. Each Log method forwards its arguments unchanged to the matching Write
 * method of the IPartitionLogger it is given. Start and end calls come in pairs that callers must
 * nest: partition, structure, header, item, item data, data areas and list entries. A start must
 * be matched by its end in reverse order. GetItemStructureIndicatorName is the one member not
 * gated by the flag; it turns an item structure kind into a display label.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using BL.Compile.Core.Ish;
using BL.Compile.Core.Ish.Layouts;
using BL.Compile.Core.Ish.Loggers;
using Pritatro.Common.LegacyCustomException;

namespace BL.Compile.Core.Utility
{
    /// <summary>
    /// Holds no logger of its own, so one instance can serve any number of IPartitionLogger targets
    /// passed per call.
    /// </summary>
    public class LogHelper
    {
        /// <summary>
        /// Shared switch for every Log method on this instance; setting it false turns each of them
        /// into a no-op without touching the caller's flow.
        /// </summary>
        internal bool LogEnabled = true;

        // Add Logging Methods
        internal void LogBooleanField(IPartitionLogger logger, string name, long offset, bool value, int bit, byte mask)
        {
            // The logger is only dereferenced inside the flag check, so a null logger is tolerated
            // while logging is disabled but throws NullReferenceException once it is enabled; the
            // same holds for every method below.
            if (LogEnabled)
            {
                logger.WriteBooleanField(name, offset, value, bit, mask);
            }
        }

        /// <summary>
        /// This overload describes a character decoded from a byte range, given by data, index and
        /// count.
        /// </summary>
        internal void LogCharField(IPartitionLogger logger, string name, long offset, string encoding, char value, byte[] data, int index, int count)
        {
            if (LogEnabled)
            {
                logger.WriteCharField(name, offset, encoding, value, data, index, count);
            }
        }

        /// <summary>
        /// This overload describes a character held in one nibble of a single byte, and upperNibble
        /// says which half it came from.
        /// </summary>
        internal void LogCharField(IPartitionLogger logger, string name, long offset, string encoding, char value, byte data, bool upperNibble)
        {
            if (LogEnabled)
            {
                logger.WriteCharField(name, offset, encoding, value, data, upperNibble);
            }
        }

        internal void LogIntegerField(IPartitionLogger logger, string name, long offset, object value)
        {
            if (LogEnabled)
            {
                logger.WriteIntegerField(name, offset, value);
            }
        }

        /// <summary>
        /// Bit-field variant: bitOffset, bits and mask locate the integer inside its containing
        /// bytes, and value and mask stay object so any integer width can be passed.
        /// </summary>
        internal void LogIntegerField(IPartitionLogger logger, string name, long offset, object value, int bitOffset, int bits, object mask)
        {
            if (LogEnabled)
            {
                logger.WriteIntegerField(name, offset, value, bitOffset, bits, mask);
            }
        }

        internal void LogIPAddressField(IPartitionLogger logger, string name, long offset, string addressType, byte[] data, int index, int count)
        {
            if (LogEnabled)
            {
                logger.WriteIPAddressField(name, offset, addressType, data, index, count);
            }
        }

        internal void LogItemReferenceField(IPartitionLogger logger, string name, long offset, object type, object id)
        {
            if (LogEnabled)
            {
                logger.WriteItemReferenceField(name, offset, type, id);
            }
        }

        /// <summary>
        /// Layout and encoding are read only when logging is enabled, so either may be null while
        /// it is disabled.
        /// </summary>
        internal void LogStringField(IPartitionLogger logger, string name, long offset, Encoding encoding, StringFieldLayout layout, string value)
        {
            if (LogEnabled)
            {
                // Only left-justified strings are logged with their terminator, and every other
                // justification goes to the overload without one.
                if (layout.Justification == FieldJustification.Left)
                {
                    logger.WriteStringField(name, offset, layout.Size, encoding.EncodingName, layout.Terminator, value);
                }
                else
                {
                    logger.WriteStringField(name, offset, layout.Size, encoding.EncodingName, value);
                }
            }
        }

        /// <summary>
        /// Padding has no name, so only its position, length and fill byte are recorded.
        /// </summary>
        internal void LogPaddingField(IPartitionLogger logger, long offset, int size, byte padByte)
        {
            if (LogEnabled)
            {
                logger.WritePaddingField(offset, size, padByte);
            }
        }

        internal void LogByteArrayField(IPartitionLogger logger, string name, long offset, byte[] value)
        {
            if (LogEnabled)
            {
                logger.WriteByteArrayField(name, offset, value);
            }
        }

        /// <summary>
        /// The label string is the only thing that tells the three data-area kinds apart in the
        /// log, because all three start methods call the same WriteStartArea.
        /// </summary>
        internal void LogStartCompositeDataArea(IPartitionLogger logger, long offset)
        {
            if (LogEnabled)
            {
                logger.WriteStartArea("Composite Data Area", offset);
            }
        }

        /// <summary>
        /// All three end-data-area methods send the identical WriteEndArea, so whichever area was
        /// opened most recently is the one that gets closed.
        /// </summary>
        internal void LogEndCompositeDataArea(IPartitionLogger logger)
        {
            if (LogEnabled)
            {
                logger.WriteEndArea();
            }
        }

        internal void LogStartListHeaderDataArea(IPartitionLogger logger, long offset)
        {
            if (LogEnabled)
            {
                logger.WriteStartArea("Header Data Area", offset);
            }
        }

        internal void LogEndListHeaderDataArea(IPartitionLogger logger)
        {
            if (LogEnabled)
            {
                logger.WriteEndArea();
            }
        }

        internal void LogStartListEntriesDataArea(IPartitionLogger logger, long offset)
        {
            if (LogEnabled)
            {
                logger.WriteStartArea("List Entries Data Area", offset);
            }
        }

        internal void LogEndListEntriesDataArea(IPartitionLogger logger)
        {
            if (LogEnabled)
            {
                logger.WriteEndArea();
            }
        }

        /// <summary>
        /// Opens a header section of the given byte size starting at offset; it must be closed by
        /// LogEndHeader.
        /// </summary>
        internal void LogStartHeader(IPartitionLogger logger, long offset, int size)
        {
            if (LogEnabled)
            {
                logger.WriteStartHeader(offset, size);
            }
        }

        internal void LogEndHeader(IPartitionLogger logger)
        {
            if (LogEnabled)
            {
                logger.WriteEndHeader();
            }
        }

        /// <summary>
        /// Opens an item section that is expected to contain LogStartItemData/LogEndItemData and is
        /// closed by LogEndItem.
        /// </summary>
        internal void LogStartItem(IPartitionLogger logger, string name, long offset, int size)
        {
            if (LogEnabled)
            {
                logger.WriteStartItem(name, offset, size);
            }
        }

        internal void LogEndItem(IPartitionLogger logger)
        {
            if (LogEnabled)
            {
                logger.WriteEndItem();
            }
        }

        internal void LogStartItemData(IPartitionLogger logger, long offset, int size)
        {
            if (LogEnabled)
            {
                logger.WriteStartItemData(offset, size);
            }
        }

        internal void LogEndItemData(IPartitionLogger logger)
        {
            if (LogEnabled)
            {
                logger.WriteEndItemData();
            }
        }

        internal void LogStartListEntry(IPartitionLogger logger, long offset)
        {
            if (LogEnabled)
            {
                logger.WriteStartListEntry(offset);
            }
        }

        internal void LogEndListEntry(IPartitionLogger logger)
        {
            if (LogEnabled)
            {
                logger.WriteEndListEntry();
            }
        }

        /// <summary>
        /// Outermost section of the log; structures and items are expected to be written between
        /// this call and LogEndPartition.
        /// </summary>
        internal void LogStartPartition(IPartitionLogger logger, string name, long offset, int id)
        {
            if (LogEnabled)
            {
                logger.WriteStartPartition(name, offset, id);
            }
        }

        internal void LogEndPartition(IPartitionLogger logger)
        {
            if (LogEnabled)
            {
                logger.WriteEndPartition();
            }
        }

        /// <summary>
        /// The type string is passed through as given, for example a label produced by
        /// GetItemStructureIndicatorName.
        /// </summary>
        internal void LogStartStructure(IPartitionLogger logger, string name, long offset, int size, string type)
        {
            if (LogEnabled)
            {
                logger.WriteStartStructure(name, offset, size, type);
            }
        }

        internal void LogEndStructure(IPartitionLogger logger)
        {
            if (LogEnabled)
            {
                logger.WriteEndStructure();
            }
        }

        /// <summary>
        /// Maps the three supported structure kinds to fixed labels; for example ListListlet yields
        /// "Extensible List Listlet".
        /// </summary>
        internal string GetItemStructureIndicatorName(ItemStructureType structureType)
        {
            string name;

            switch (structureType)
            {
                case ItemStructureType.Composite:
                    name = "Composite";
                    break;
                case ItemStructureType.ListHeader:
                    name = "Extensible List Header";
                    break;
                case ItemStructureType.ListListlet:
                    name = "Extensible List Listlet";
                    break;
                default:
                    // Any other value, including an undefined numeric cast of the enum, is
                    // rejected, and the value is formatted with the invariant culture so the
                    // message text does not depend on the machine's locale.
                    throw new LegacyCommonException(CommonErrorCode.InvalidArgument, string.Format(CultureInfo.InvariantCulture, "Strcuture Type: {0}", structureType));
            }

            return name;
        }
    }
}
