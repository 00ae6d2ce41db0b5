/*
 * Writes an XML trace of a partition as it is packed, as nested Partition, Item, Data, Header,
 * Structure, Area and ListEntry elements that hold field elements. A stack of WriteStateContext
 * values records each open element's state, absolute offset and end method. A Start call checks
 * that the current state is an allowed parent, writes the element with its offset relative to the
 * enclosing one and pushes a context. An End call checks the state, closes the element, pops and
 * checks the parent's state. Field methods write leaf elements without pushing. A failed check
 * sets an error flag and throws, and Close then refuses to finish.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

using Pritatro.Common.LegacyCustomException;
using BL.Compile.Core.Utility;

namespace BL.Compile.Core.Ish.Loggers
{
    public class PartitionLogger : IPartitionLogger
    {
        private XmlWriter writer;
        private delegate void WriteEndElementDelegate();
        /// <summary>
        /// The constructors push a Start context with offset 0 and no end delegate at the bottom;
        /// the top entry is the element currently open.
        /// </summary>
        private Stack<WriteStateContext> contextStack;
        /// <summary>
        /// closed turns a second Close into a no-op; error is set by a failed state check and makes
        /// Close throw.
        /// </summary>
        private bool closed;
        private bool error;
        /// <summary>
        /// States in which a field element may be written: inside a header, item data, an area, a
        /// list entry or a composite field.
        /// </summary>
        private WriteState[] validWriteStatesForFields;

        public PartitionLogger(String fileName) : this(fileName, null)
        {

        }

        /// <summary>
        /// The writer and the Start context must both exist before any write call; with null
        /// settings the defaults from CreateDefaultSettings are used.
        /// </summary>
        public PartitionLogger(String fileName, XmlWriterSettings settings)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            CreateWriter(fileName, settings);

            CreateStack();

            InitValidWriteStatesForFieldsArray();
        }

        public PartitionLogger(Stream output)
            : this(output, null)
        {

        }

        public PartitionLogger(Stream output, XmlWriterSettings settings)
        {
            if (output == null)
            {
                throw new ArgumentNullException("output");
            }

            CreateWriter(output, settings);

            CreateStack();

            InitValidWriteStatesForFieldsArray();
        }

        /// <summary>
        /// Reads the state of the top context; once Close has emptied the stack, Stack.Peek throws
        /// InvalidOperationException.
        /// </summary>
        public WriteState WriteState
        {
            get
            {
                return contextStack.Peek().WriteState;
            }
        }

        public void WriteStartPartition(string name, long offset, int id)
        {
            // A partition can only be started when nothing else is open, that is in the Start
            // state.
            ValidateExpectedWriteState(WriteState.Start);

            WriteStartElement("Partition", name, offset, WriteEndPartition, WriteState.Partition, WriteState.Start);

            writer.WriteStartAttribute("id");
            writer.WriteValue(id);
            writer.WriteEndAttribute();
        }

        public void WriteEndPartition()
        {
            // Ending a partition requires the state after the pop to be Start again, so another
            // partition may follow.
            WriteEndElement(WriteState.Partition, WriteState.Start);
        }

        public void WriteStartItem(string name, long offset, int size)
        {
            // Items are allowed only directly inside a partition.
            WriteStartElement("Item", name, offset, WriteEndItem, WriteState.Item, WriteState.Partition);

            writer.WriteStartAttribute("size");
            writer.WriteValue(size);
            writer.WriteEndAttribute();
        }

        public void WriteEndItem()
        {
            WriteEndElement(WriteState.Item, WriteState.Partition);
        }


        public void WriteStartItemData(long offset, int size)
        {
            WriteStartElement("Data", null, offset, WriteEndItemData, WriteState.ItemData, WriteState.Item);

            writer.WriteStartAttribute("size");
            writer.WriteValue(size);
            writer.WriteEndAttribute();
        }

        public void WriteEndItemData()
        {
            WriteEndElement(WriteState.ItemData, WriteState.Item);
        }

        public void WriteStartHeader(long offset, int size)
        {
            // A header may sit inside an item or inside a structure, and after it ends the state
            // must be back to one of those two.
            WriteStartElement("Header", null, offset, WriteEndHeader, WriteState.Header, WriteState.Item, WriteState.Structure);

            writer.WriteStartAttribute("size");
            writer.WriteValue(size);
            writer.WriteEndAttribute();
        }

        public void WriteEndHeader()
        {
            WriteEndElement(WriteState.Header, WriteState.Item, WriteState.Structure);
        }

        public void WriteStartStructure(string name, long offset, int size, string type)
        {
            // Structures are allowed only inside item data.
            WriteStartElement("Structure", null, offset, WriteEndStructure, WriteState.Structure, WriteState.ItemData);

            writer.WriteStartAttribute("size");
            writer.WriteValue(size);
            writer.WriteEndAttribute();

            writer.WriteAttributeString("type", type);
        }

        public void WriteEndStructure()
        {
            WriteEndElement(WriteState.Structure, WriteState.ItemData);
        }

        public void WriteStartArea(string name, long offset)
        {
            // Areas are allowed only inside a structure.
            WriteStartElement("Area", name, offset, WriteEndArea, WriteState.Area, WriteState.Structure);
        }

        public void WriteEndArea()
        {
            WriteEndElement(WriteState.Area, WriteState.Structure);
        }

        public void WriteStartListEntry(long offset)
        {
            // List entries are allowed only inside an area.
            WriteStartElement("ListEntry", null, offset, WriteEndListEntry, WriteState.ListEntry, WriteState.Area);
        }

        public void WriteEndListEntry()
        {
            WriteEndElement(WriteState.ListEntry, WriteState.Area);
        }

        /// <summary>
        /// The element is named after the value's type, Boolean, with a size of one byte; the mask
        /// byte becomes two hex digits and the value is written as true or false.
        /// </summary>
        public void WriteBooleanField(string name, long offset, bool value, int bit, byte mask)
        {
            ValidateOffset(offset);
            ValidateExpectedWriteState(validWriteStatesForFields);

            WriteStateContext context = contextStack.Peek();

            WriteStartFieldElement(value.GetType().Name, name, offset, 1);
            writer.WriteStartAttribute("bit");
            writer.WriteValue(bit);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("mask");
            byte[] data = GetBytesForPrimitiveType(mask, mask.GetType());
            writer.WriteBinHex(data, 0, data.Length);
            writer.WriteEndAttribute();
            writer.WriteValue(value);
            WriteEndFieldElement();
        }

        /// <summary>
        /// Only the eight integer types pass; anything else, such as a boxed float, throws. The
        /// size attribute is the primitive size, 4 for an Int32.
        /// </summary>
        public void WriteIntegerField(string name, long offset, object value)
        {
            Type type = value.GetType();

            if (!IsIntegerType(type))
            {
                throw new InvalidOperationException();
            }

            WriteStartFieldElement(type.Name, name, offset, GetPrimitiveTypeSize(type));
            writer.WriteValue(value);
            WriteEndFieldElement();
        }

        /// <summary>
        /// Value and mask both must be integers; the mask is written as hex bytes in BitConverter
        /// order, so an Int32 mask 0xFF appears as FF000000 on a little-endian machine.
        /// </summary>
        public void WriteIntegerField(string name, long offset, object value, int bitOffset, int bits, object mask)
        {
            Type type = value.GetType();

            if (!IsIntegerType(type))
            {
                throw new InvalidOperationException();
            }

            Type maskType = mask.GetType();

            if (!IsIntegerType(maskType))
            {
                throw new InvalidOperationException();
            }

            WriteStartFieldElement(type.Name, name, offset, GetPrimitiveTypeSize(type));
            writer.WriteStartAttribute("mask");
            byte[] data = GetBytesForPrimitiveType(mask, maskType);
            writer.WriteBinHex(data, 0, data.Length);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("bitOffset");
            writer.WriteValue(bitOffset);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("bits");
            writer.WriteValue(bits);
            writer.WriteEndAttribute();
            writer.WriteValue(value);
            WriteEndFieldElement();
        }

        /// <summary>
        /// Supplying a terminator means a left-justified string; the overload without one records
        /// right justification and passes no terminator.
        /// </summary>
        public void WriteStringField(string name, long offset, int size, string encoding, char terminator, string value)
        {
            WriteStringField(name, offset, size, encoding, "left", terminator, value);
        }

        public void WriteStringField(string name, long offset, int size, string encoding, string value)
        {
            WriteStringField(name, offset, size, encoding, "right", null, value);
        }

        private void WriteStringField(string name, long offset, int size, string encoding, string justification, char? terminator, string value)
        {
            WriteStartFieldElement(value.GetType().Name, name, offset, size);
            writer.WriteAttributeString("encoding", encoding);
            writer.WriteStartAttribute("chars");
            writer.WriteValue(value.Length);
            writer.WriteEndAttribute();
            writer.WriteAttributeString("justification", justification);

            // Only left-justified strings carry a terminator attribute, so terminator.Value is
            // read only on the path where a terminator was supplied.
            if (justification == "left")
            {
                // A NUL terminator is written as the two characters backslash and zero, since the
                // NUL character cannot appear in XML.
                if (terminator.Value == '\0')
                {
                    writer.WriteAttributeString("terminator", @"\0");
                }
                else
                {
                    writer.WriteAttributeString("terminator", string.Format(CultureInfo.InvariantCulture, "{0}", terminator.Value));
                }
            }
            // Embedded NUL characters are escaped the same way; the chars attribute above holds
            // the unescaped length.
            writer.WriteString(value.Replace("\0", @"\0"));
            WriteEndFieldElement();
        }

        public void WriteCharField(string name, long offset, string encoding, char value, byte[] data, int index, int count)
        {
            WriteStartFieldElement(value.GetType().Name, name, offset, count);
            writer.WriteAttributeString("encoding", encoding);
            writer.WriteValue(value);
            WriteEndFieldElement();
        }

        /// <summary>
        /// Logs a character held in one nibble by writing the hex digit of the chosen half of data,
        /// so 0x3C gives 3 for the upper nibble and C for the lower.
        /// </summary>
        public void WriteCharField(string name, long offset, string encoding, char value, byte data, bool upperNibble)
        {
            WriteStartFieldElement("Char", name, offset, 1);
            writer.WriteAttributeString("encoding", encoding);
            writer.WriteStartAttribute("nibble");
            writer.WriteValue(upperNibble ? "upper" : "lower");
            writer.WriteEndAttribute();
            writer.WriteValue(GetBinHexValue(data, upperNibble));

            WriteEndFieldElement();
        }

        public void WriteItemReferenceField(string name, long offset, object type, object id)
        {
            Type typeObjType = type.GetType();
            if (!IsIntegerType(typeObjType))
            {
                throw new InvalidOperationException();
            }

            Type idType = id.GetType();
            if (!IsIntegerType(idType))
            {
                throw new InvalidOperationException();
            }

            int typeSize = GetPrimitiveTypeSize(typeObjType);
            int idSize = GetPrimitiveTypeSize(idType);

            // The reference becomes a composite element holding two integer fields; it is pushed
            // without an end delegate, ended below, and may appear wherever a field may.
            WriteStartElement("IshItemName", name, offset, null, WriteState.CompositeField, validWriteStatesForFields);
            writer.WriteStartAttribute("size");
            // The size is the sum of both integer sizes, so a UInt16 type and a UInt32 id give 6,
            // and the id is logged 2 bytes after the type.
            writer.WriteValue(typeSize + idSize);
            writer.WriteEndAttribute();

            WriteIntegerField("Type", offset, type);
            WriteIntegerField("Id", offset + typeSize, id);

            WriteEndElement(WriteState.CompositeField, validWriteStatesForFields);

        }

        public void WriteIPAddressField(string name, long offset, string addressType, byte[] data, int index, int count)
        {
            WriteStartFieldElement("IPAddress", name, offset, count);
            writer.WriteAttributeString("type", addressType);
            writer.WriteBinHex(data, index, count);
            WriteEndFieldElement();
        }

        public void WriteByteArrayField(string name, long offset, byte[] array)
        {
            WriteStartFieldElement("ByteArray", name, offset, array.Length);
            writer.WriteBinHex(array, 0, array.Length);
            WriteEndFieldElement();
        }

        /// <summary>
        /// Writes the pad byte as a hex pair once per byte, so size 3 with pad byte 0 gives 000000;
        /// the type attribute reads Byte.
        /// </summary>
        public void WritePaddingField(long offset, int size, byte padByte)
        {
            WriteStartFieldElement("Array", "Padding", offset, size);
            writer.WriteAttributeString("type", padByte.GetType().Name);
            writer.WriteStartAttribute("count");
            writer.WriteValue(size);
            writer.WriteEndAttribute();
            string paddingValue = GetBinHexValue(padByte);

            for (int i = 0; i < size; i++)
            {
                writer.WriteString(paddingValue);
            }

            WriteEndFieldElement();
        }



        /// <summary>
        /// Picks one hex digit: value &gt;&gt; 4 for the upper nibble, value &amp; 15 for the
        /// lower.
        /// </summary>
        private char GetBinHexValue(byte value, bool upperNibble)
        {
            if (upperNibble)
            {
                return "0123456789ABCDEF"[(value >> 4)];
            }

            return "0123456789ABCDEF"[(value & 15)];
        }

        /// <summary>
        /// Two hex digits with the upper nibble first, so 0x2F gives 2F.
        /// </summary>
        private string GetBinHexValue(byte value)
        {
            return String.Format(CultureInfo.InvariantCulture, "{0}{1}", GetBinHexValue(value, true), GetBinHexValue(value, false));
        }

        /// <summary>
        /// Flushes, then pops contexts until the stack is empty, calling the top context's end
        /// delegate first where one is set, and closes the XmlWriter; afterwards the empty stack
        /// makes WriteState and further writes throw.
        /// </summary>
        public void Close()
        {
            if (closed)
            {
                return;
            }

            // closed stays false on this path, so every Close after a state error throws again.
            if (error)
            {
                throw new InvalidOperationException();
            }

            writer.Flush();

            while (contextStack.Any())
            {
                if (contextStack.Peek().WriteEndElement != null)
                {
                    contextStack.Peek().WriteEndElement();
                }

                contextStack.Pop();
            }
            closed = true;

            writer.Close();
        }




        /// <summary>
        /// Byte size per type code; Char counts 2 bytes as one UTF-16 unit, and any type not listed
        /// gives 0.
        /// </summary>
        private int GetPrimitiveTypeSize(TypeCode typeCode)
        {
            switch (typeCode)
            {
                case TypeCode.Byte:
                    return 1;
                case TypeCode.SByte:
                    return 1;
                case TypeCode.Int16:
                    return 2;
                case TypeCode.UInt16:
                    return 2;
                case TypeCode.Int32:
                    return 4;
                case TypeCode.UInt32:
                    return 4;
                case TypeCode.Int64:
                    return 8;
                case TypeCode.UInt64:
                    return 8;
                case TypeCode.Char:
                    return 2;
                case TypeCode.Single:
                    return 4;
                case TypeCode.Double:
                    return 8;
                case TypeCode.Boolean:
                    return 1;
                default:
                    return 0;
            }
        }

        private int GetPrimitiveTypeSize(Type typeObj)
        {
            TypeCode typeCode = Type.GetTypeCode(typeObj);

            return GetPrimitiveTypeSize(typeCode);
        }

        private bool IsIntegerType(Type typeObj)
        {
            TypeCode typeCode;

            return IsIntegerType(typeObj, out typeCode);
        }

        /// <summary>
        /// True only for the eight signed and unsigned integer types; Boolean, Char and floating
        /// types are rejected.
        /// </summary>
        private bool IsIntegerType(Type typeObj, out TypeCode typeCode)
        {
            typeCode = Type.GetTypeCode(typeObj);

            switch (typeCode)
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Turns a boxed integer or boolean into bytes in BitConverter order for hex output; each
        /// unboxing cast needs value to be exactly the type valueType names, and unlisted types
        /// throw ProgramFault with the type code.
        /// </summary>
        private byte[] GetBytesForPrimitiveType(object value, Type valueType)
        {
            byte[] data;
            TypeCode typeCode = Type.GetTypeCode(valueType);

            switch (typeCode)
            {
                case TypeCode.Boolean:
                    data = BitConverter.GetBytes((bool)value);
                    break;
                case TypeCode.Byte:
                    data = new byte[] { (byte)value }; break;
                case TypeCode.SByte:
                    data = BitConverter.GetBytes((sbyte)value);
                    break;
                case TypeCode.Int16:
                    data = BitConverter.GetBytes((Int16)value);
                    break;
                case TypeCode.UInt16:
                    data = BitConverter.GetBytes((UInt16)value);
                    break;
                case TypeCode.Int32:
                    data = BitConverter.GetBytes((Int32)value);
                    break;
                case TypeCode.UInt32:
                    data = BitConverter.GetBytes((UInt32)value);
                    break;
                case TypeCode.Int64:
                    data = BitConverter.GetBytes((Int64)value);
                    break;
                case TypeCode.UInt64:
                    data = BitConverter.GetBytes((UInt64)value);
                    break;
                default:
                    data = null;
                    throw new LegacyCommonException(CommonErrorCode.ProgramFault, string.Format(CultureInfo.InvariantCulture, "Type Code: {0}", typeCode));
            }

            return data;
        }

        private void InitValidWriteStatesForFieldsArray()
        {
            validWriteStatesForFields = new WriteState[] { WriteState.Header, WriteState.ItemData, WriteState.Area, WriteState.ListEntry, WriteState.CompositeField };
        }

        /// <summary>
        /// UTF-8 with a declaration and indentation; CloseOutput false leaves a caller-supplied
        /// stream open after Close.
        /// </summary>
        private XmlWriterSettings CreateDefaultSettings()
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = Encoding.UTF8;
            settings.OmitXmlDeclaration = false;
            settings.Indent = true;
            settings.CloseOutput = false;

            return settings;
        }

        private void CreateStack()
        {
            contextStack = new Stack<WriteStateContext>();
            WriteStateContext context = new WriteStateContext(WriteState.Start);
            contextStack.Push(context);
        }

        private void CreateWriter(Stream output, XmlWriterSettings settings)
        {
            if (settings != null)
            {
                writer = XmlWriter.Create(output, settings);
                return;
            }
            writer = XmlWriter.Create(output, CreateDefaultSettings());
        }

        private void CreateWriter(string fileName, XmlWriterSettings settings)
        {
            if (settings != null)
            {
                writer = XmlWriter.Create(fileName, settings);
                return;
            }
            writer = XmlWriter.Create(fileName, CreateDefaultSettings());
        }



        /// <summary>
        /// A mismatch sets error before throwing, which later blocks Close.
        /// </summary>
        private void ValidateExpectedWriteState(WriteState validState)
        {
            if (WriteState != validState)
            {
                error = true;
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Passes if the current state equals any listed state; an empty list always fails.
        /// </summary>
        private void ValidateExpectedWriteState(params WriteState[] validStates)
        {
            WriteState currentState = WriteState;
            foreach (WriteState state in validStates)
            {
                if (currentState == state)
                {
                    return;
                }
            }

            error = true;
            throw new InvalidOperationException();
        }

        private void ValidateOffset(long offset)
        {
        }

        /// <summary>
        /// The offset attribute is relative to the enclosing element, so an item at absolute 100 in
        /// a partition at 0 gets 100, and a structure at 108 inside data at 104 gets 4. The new
        /// context keeps the absolute offset for its children, and a null name becomes an empty
        /// name attribute.
        /// </summary>
        private void WriteStartElement(string element, string name, long offset, WriteEndElementDelegate writeEndElementDelegate, WriteState newState, params WriteState[] validStates)
        {
            ValidateOffset(offset);
            ValidateExpectedWriteState(validStates);

            WriteStateContext context = contextStack.Peek();

            writer.WriteStartElement(element);
            if (name != null)
            {
                writer.WriteAttributeString("name", name);
            }
            else
            {
                writer.WriteAttributeString("name", string.Empty);
            }
            writer.WriteStartAttribute("offset");
            writer.WriteValue(offset - context.Offset);
            writer.WriteEndAttribute();

            WriteStateContext newContext = new WriteStateContext(newState, offset, writeEndElementDelegate);
            contextStack.Push(newContext);
        }

        /// <summary>
        /// The state is checked before the pop and again after it, so ending an element that is not
        /// the innermost one, or whose parent is not among validWriteStatesAfterPop, throws.
        /// </summary>
        private void WriteEndElement(WriteState currentWriteState, params WriteState[] validWriteStatesAfterPop)
        {
            ValidateExpectedWriteState(currentWriteState);

            writer.WriteFullEndElement();
            contextStack.Pop();

            ValidateExpectedWriteState(validWriteStatesAfterPop);
        }

        /// <summary>
        /// Field elements omit the name attribute when name is null, always carry offset and size,
        /// and push no context, so their offsets are relative to the enclosing element.
        /// </summary>
        private void WriteStartFieldElement(string element, string name, long offset, int size)
        {
            ValidateOffset(offset);
            ValidateExpectedWriteState(validWriteStatesForFields);

            WriteStateContext context = contextStack.Peek();

            writer.WriteStartElement(element);
            if (name != null)
            {
                writer.WriteAttributeString("name", name);
            }
            writer.WriteStartAttribute("offset");
            writer.WriteValue(offset - context.Offset);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("size");
            writer.WriteValue(size);
            writer.WriteEndAttribute();
        }

        private void WriteEndFieldElement()
        {
            ValidateExpectedWriteState(validWriteStatesForFields);

            writer.WriteFullEndElement();
        }

        /// <summary>
        /// Read-only record of one open element: its state, its absolute start offset and the
        /// delegate that ends it, which is null for Start and for composite fields.
        /// </summary>
        struct WriteStateContext
        {
            public WriteStateContext(WriteState writeState)
                : this(writeState, 0)
            {

            }

            public WriteStateContext(WriteState writeState, long offset)
                : this(writeState, offset, null)
            {

            }

            public WriteStateContext(WriteState writeState, long offset, WriteEndElementDelegate writeEndElement)
            {
                WriteState = writeState;
                Offset = offset;
                WriteEndElement = writeEndElement;
            }

            public WriteState WriteState
            {
                get;
            }

            public long Offset
            {
                get;
            }

            public WriteEndElementDelegate WriteEndElement
            {
                get;
            }
        }









    }
}
