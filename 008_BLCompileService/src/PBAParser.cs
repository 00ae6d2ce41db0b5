/*
 * Extracts field values either from a PBA object's ISH block collection or from a raw block array.
 * The first ReadField unpacks one field through Unpacker from each block of a type, or from one
 * instance, and returns one CPFieldData per block it processed. The second copies the field's raw
 * bytes into a ValidationField clone per block. The third unpacks a field from a caller-supplied
 * block, rebased by its offset. All of them take layout, endianness and flags from FieldParameters
 * and signal boundary violations with OverflowException, except where the first overload tolerates
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Compile.Core.Interface;
using BL.Compile.Core.Ish;
using BL.Compile.Core.Ish.Collections;
using BL.Compile.Core.Ish.Fields;
using BL.Compile.Core.Ish.Layouts;
using BL.Compile.Interface;
using BL.Compile.Metadata.Service;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using BL.Compile.Definitions;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using IshItem = Pritatro.Common.Communication.CommonUtil.IshItem;
using Pritatro.Common.LegacyCustomException;

namespace BL.Compile.Service
{
    class PBAParser
    {
        /// <summary>
        /// Passed as BlkID to process every block of the type instead of a single instance.
        /// </summary>
        internal const int PARSE_ALL_INSTANCES = -1;
        /// <summary>
        /// Blocks of this type skip the boundary check, and a 35-byte block of this type copies
        /// UPL_ENTRY_SIZE bytes.
        /// </summary>
        private const int USER_PREF_LIST_ENTRY_ISH_TYPE = 902;
        private const int UPL_ENTRY_SIZE = 32;
        //Routine to read a CP field and return its value
        public static List<ICPFieldData> ReadField(PbaObject pba, FieldParameters fieldParam)
        {
            // Builds a fresh Unpacker for each call from the endianness, the layout standard and
            // the metadata singleton.
            var unpacker = new Unpacker(fieldParam.IsBigEndian, fieldParam.cpLayoutStd, CompileMetadataServiceSingleton.Instance);
            var fdr = new List<ICPFieldData>();
            CPFieldData blkFdr = null;

            int blkType = fieldParam.BlkType;
            int blkId = fieldParam.BlkID;
            int fieldOffset = fieldParam.FieldLayout.Offset;
            // Layout size is in bytes. For example, Size 4 gives 32 bits.
            int fieldBitsize = fieldParam.FieldLayout.Size * 8;
            var codeplugData = pba.GetCodeplugInIshItemCollection();

            foreach (KeyValuePair<IshHeader, IshItem> item in codeplugData)
            {
                if (item.Key.IshType == blkType)
                {
                    // With a specific id, every other instance is skipped and the loop breaks
                    // after the first successful unpack. With PARSE_ALL_INSTANCES, every block of
                    // the type adds an entry.
                    if (blkId != PARSE_ALL_INSTANCES)
                    {
                        if (item.Key.IshID != blkId) continue;
                    }

                    // The entry is added before the range checks, so a block that ends in the
                    // warning branch below leaves an entry whose Value was never set.
                    blkFdr = new CPFieldData();
                    fdr.Add(blkFdr);
                    int blEfDt = item.Value.Data.Length;
                    // Throws when the block is shorter than offset plus field bytes, unless the
                    // block is the exempt list-entry type or the codeplug is legacy. For example,
                    // a 10-byte block with offset 8 and Size 4 gives 10 < 12, so it throws.
                    if (item.Key.IshType != USER_PREF_LIST_ENTRY_ISH_TYPE &&  // Multi-profile feature: single UPL entry size= 35 and un-aligned
                        (blEfDt < fieldOffset + fieldBitsize / 8) &&
                        // for legacy cp, the field will be detected out of block boundary as their compiler will make all blocks in default size, so want to accept the behavior
                        fieldParam.IsLegacyCodeplug == false)
                    {
                    
                        throw new System.OverflowException("exceed the block boundary");
                    }
                    int fdSE = fieldOffset;

                    // An ISH indicator byte comes before the field data and shifts the start by
                    // one.
                    if (fieldParam.ContainISHIndicator)
                    {
                        fdSE++;
                    }

                    // Rounds bits up to whole bytes. For example, 12 bits give 1 byte with
                    // remainder 4, so the count becomes 2.
                    int fdhsSEs = fieldBitsize / 8;
                    if ((fieldBitsize % 8) != 0)
                    {
                        fdhsSEs++;
                    }

                    int data2Valid = item.Value.Data.Length;
                    // The last two bytes are a checksum and do not count when deciding whether the
                    // field start lies inside the data.
                    if (fieldParam.ContainChecksum)
                    {
                        data2Valid = data2Valid - 2;
                    }
                    if (fdSE < data2Valid)
                    {
                        if (item.Key.IshType == USER_PREF_LIST_ENTRY_ISH_TYPE) // skip the last 2 added bytes
                        {
                            // Only 35-byte blocks of this type are cut to 32 bytes; other lengths
                            // keep the computed size.
                            if (item.Value.Data.Length == 35)
                                fdhsSEs = UPL_ENTRY_SIZE;
                        }

                        byte[] ishFieldValue = new byte[fdhsSEs];
                        System.Array.Copy(item.Value.Data, fdSE, ishFieldValue, 0, fdhsSEs);
                        FieldCollection fds;
                        if(fieldParam.ListLetData.Key)
                        {
                            fds= unpacker.UnpackFieldsFromListLetEntry(item.Value, fieldParam.FieldLayout, fieldParam.ListLetData.Value);
                        }
                        else
                        {
                            fds = unpacker.UnpackFieldsFromCompositeBlock(item.Value, fieldParam.FieldLayout, fieldParam.ContainISHIndicator);
                        }
                        
                        // An empty result means the layout could not be read, and it is reported
                        // as CONFIGURATION_VALUE_INCORRECT with the field name. Otherwise only the
                        // first unpacked field supplies the value.
                        if (!fds.Any())
                        {
                            throw new LegacyCommonException(
                                CommonErrorCode.CONFIGURATION_VALUE_INCORRECT,
                                FormattableString.Invariant($"cannot unpack the field: {fieldParam?.FieldLayout?.Name}"));
                        }

                        blkFdr.Value = (fds[0] as IFieldValue).FieldValue;
                        if (blkId != PARSE_ALL_INSTANCES) // single block case
                        {
                            break;
                        }
                    }
                    else
                    {
                        // An out-of-range start is only logged and not thrown; non-legacy
                        // codeplugs get a second, more specific warning.
                        Loger.Warn("Out of range when extract field value from pba", fieldParam.FieldLayout?.Name);
                        if (!fieldParam.IsLegacyCodeplug)
                        {
                            Loger.Warn("Out of Range for non-legacy codeplug", fieldParam.FieldLayout?.Name);
                        }
                    }
                }
            }
            return fdr;
        }

        /// <summary>
        /// Returns one ValidationField per block of the type, with no id filter. It also writes
        /// BlockType into validationFieldBase itself, so the caller's object is changed as well as
        /// the clones.
        /// </summary>
        public static List<ValidationField> ReadField(PbaObject pba, ValidationField validationFieldBase, FieldParameters fieldParam)
        {
            List<ValidationField> validationResult = new List<ValidationField>();
            var unpacker = new Unpacker(fieldParam.IsBigEndian, fieldParam.cpLayoutStd, CompileMetadataServiceSingleton.Instance);
            int blkType = fieldParam.BlkType;
            validationFieldBase.BlockType = (UInt16)blkType;
            int fieldOffset;
            int fieldBitsize;
            // It comes from PBA if custom create cp is handled.
            if (validationFieldBase.LengthInBits == 0)
            {
                fieldOffset = fieldParam.FieldLayout.Offset;
                fieldBitsize = fieldParam.FieldLayout.Size * 8;
            }
            else // It comes from customized cp writers.
            {
                // For example, OffsetInBits 16 and LengthInBits 12 give byte offset 2 and 12 bits.
                fieldOffset = Convert.ToInt32(validationFieldBase.OffsetInBits / 8);
                fieldBitsize = Convert.ToInt32(validationFieldBase.LengthInBits);
            }

            var codeplugData = pba.GetCodeplugInIshItemCollection();
            var codeplugDataWithID = codeplugData.Where(ishitem => ishitem.Key.IshType == blkType);
            foreach (KeyValuePair<IshHeader, IshItem> item in codeplugDataWithID)
            {
                ValidationField subValidationField = new ValidationField(validationFieldBase);
                subValidationField.BlockID = item.Key.IshID;
                subValidationField.PartitionID = item.Key.PartitionNumber;

                // Unlike the first overload, this check has no type or legacy exemption. For
                // example, a 3-byte block with offset 2 and 16 bits gives 3 < 4 and throws.
                if ((item.Value.Data.Length < fieldOffset + fieldBitsize / 8))
                {
                    throw new System.OverflowException("exceed the block boundary");
                }

                int offset = fieldOffset;
                // Increase the ISH for portable baseline radio product KRK10(SCOUT) only.
                if (fieldParam.ProductFamily == ProductFamily.SCOUT)
                {
                    offset++;
                    // The clone's bit offset moves with the skipped byte, so it keeps describing
                    // the bytes that are copied; the base object is not shifted.
                    subValidationField.OffsetInBits = subValidationField.OffsetInBits + 8;
                }

                // Rounds up to whole bytes. For example, 12 bits give 2 bytes.
                int size = fieldBitsize / 8;
                if ((fieldBitsize % 8) != 0)
                {
                    size++;
                }
                subValidationField.Content = new byte[size];
                // Copies raw bytes with no unpacking. Array.Copy throws ArgumentException if
                // offset plus size runs past the data.
                Array.Copy(item.Value.Data, offset, subValidationField.Content, 0, size);
                validationResult.Add(subValidationField);
            }

            return validationResult;
        }

        /// <summary>
        /// Routine to read CP field by its block content only, which is often used by CPL proto of value field type, in  SPC decompile for example
        /// </summary>
        public static CPFieldData ReadField(byte[] block, int Blockoffset, FieldParameters fieldParam)
        {
            // The layout offset is absolute, and Blockoffset is where the supplied block starts
            // within the full layout.
            CPFieldData fdr = new CPFieldData();

            int fdSE = fieldParam.FieldLayout.Offset;
            int fieldBitsize = fieldParam.FieldLayout.Size * 8;
            // For example, a 6-byte block at Blockoffset 4 holds layout bytes 4 through 9. A field
            // at offset 8 with Size 2 needs 10 bytes, and 6 + 4 = 10 is not less than 10, so the
            // check passes.
            if ((block.Length + Blockoffset) < fdSE + fieldBitsize / 8)
            {
                throw new System.OverflowException("exceed the block boundary");
            }
            // For that example the index is 8 − 4 = 4, moved one further for the product family
            // checked below. A negative index means the field starts before the block, and it is
            // rejected.
            var index = (fdSE - Blockoffset);
            if (fieldParam.ProductFamily == ProductFamily.SCOUT)
            {
                index++;
            }
            if (index < 0)
            {
                throw new OverflowException("the  index is not right");
            }
            // Wraps the bytes in an IshItem so the composite unpacker can read them; Blockoffset
            // is passed along with the ISH indicator flag.
            IshItem item = new IshItem() { Data = block };

            FieldCollection fds = new Unpacker(fieldParam.IsBigEndian, fieldParam.cpLayoutStd, CompileMetadataServiceSingleton.Instance).
                                  UnpackFieldsFromCompositeBlock(item, fieldParam.FieldLayout, fieldParam.ContainISHIndicator, Blockoffset);

            // Reports an unreadable field the same way as the PBA overload, and otherwise takes
            // the first unpacked value.
            if (!fds.Any())
            {
                throw new LegacyCommonException(
                        CommonErrorCode.CONFIGURATION_VALUE_INCORRECT,
                        FormattableString.Invariant($"cannot unpack the field: {fieldParam?.FieldLayout?.Name}"));
            }

            fdr.Value = (fds[0] as IFieldValue).FieldValue;
            return fdr;
        }

    }
}
