//***************************************************************************************

//  Value Converter for BL Fields.

using System;
using System.Linq;
using System.Text;
using System.Globalization;
using System.Security.Cryptography;


using BL.Core.Interface;
using BL.Operations.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Compile.Service.Interface;

using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

using Pritatro.CommonCPS.Server.CommonDBConstants;
using CommonProductLineDatabase = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// Individual zone sub menu item's Manual Selection zone reference value converter
    /// </summary>
    [BLValueConverter("ScanListItems", "SP_CNVPERCOMP_Zone", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.PRODUCT_SEC, "")]
    public class ZoneRefConverter_Pheonix : UnpackOnlyConverter
    {
        /// <summary>
        /// Turns off the inherited checkCPValueForUnpack flag before any unpack runs.
        /// ChannelRefConverter_Pheonix below does not touch this flag and keeps its inherited
        /// value.
        /// </summary>
        public ZoneRefConverter_Pheonix()
        {
            checkCPValueForUnpack = false;
        }

        #region BLValueConverter Implement

        /// <summary>
        /// Rebuilds the zone reference from the stored zone number in the sibling
        /// SCANLSTELL_SLENZONE field. The stored number is a 1-based index into the top-level Zone
        /// record set, and 0 means no selection. For example, 3 selects zoneSet[2].
        /// ZoneRefConverter_Pheonix_ForPack performs the reverse step.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            //get ref field referenced ScanListItem
            IRefField refField = base.ConvertTo<IRefField>(dlField);
            //access its siblings
            IIntegerField zoneField = refField.GetSibling("SCANLSTELL_SLENZONE") as IIntegerField;
            IIntegerField channelField = refField.GetSibling("SCANLSTELL_SLENCHAN") as IIntegerField;
            // Convert.ToInt32 with invariant formatting accepts a boxed integer or a numeric
            // string. A non-numeric value throws here.
            int zoneFieldCPValue = Convert.ToInt32(zoneField.CPValue, NumberFormatInfo.InvariantInfo);
            int channelFieldCPValue = Convert.ToInt32(channelField.CPValue, NumberFormatInfo.InvariantInfo);

            // A stored 0 has no record to point at, so the field takes the NONE list key and no
            // Zone record set lookup happens.
            if (zoneFieldCPValue == 0)
            {
                //none selected
                refField.Value = SP_CNVPERCOMP_Lov.NONE.Key;
                return;
            }

            //Not none, so we have to convert cp value to BL value
            IRecSet zoneSet = dlField.GetRecSetOfTopLevel("Zone");
            // Only counts above the set size are rejected here. Any value from 1 to Count passes,
            // and the subtraction below turns it into a 0-based index.
            if (zoneSet.Count() < zoneFieldCPValue)
            {
                throw new Exception("out of range: " + zoneField.FullName);
            }

            CompileUtility.SetupBLReference(refField, zoneSet[zoneFieldCPValue - 1]);
        }
        #endregion
    }

    /// <summary>
    /// Individual sub-menu zone item's manual selection reference value converter
    /// </summary>
    [BLValueConverter("ScanListItems", "SP_CNVPERCOMP", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.PRODUCT_SEC, "")]
    public class ChannelRefConverter_Pheonix : UnpackOnlyConverter
    {
        #region BLValueConverter Implement
        /// <summary>
        /// Rebuilds a two-level reference: the zone number picks a Zone record, and the channel
        /// number picks an entry in that zone's ZoneItems set. Both numbers are 1-based. For
        /// example, zone 2 and channel 5 resolve to zoneSet[1].ZoneItems[4].
        /// </summary>
        public override void UnPack(IField dlField)
        {
            //get ref field referenced ScanListItem
            IRefField refField = base.ConvertTo<IRefField>(dlField);
            //access its siblings
            IIntegerField zoneField = refField.GetSibling("SCANLSTELL_SLENZONE") as IIntegerField;
            IIntegerField channelField = refField.GetSibling("SCANLSTELL_SLENCHAN") as IIntegerField;
            int zoneFieldCPValue = Convert.ToInt32(zoneField.CPValue, NumberFormatInfo.InvariantInfo);
            int channelFieldCPValue = Convert.ToInt32(channelField.CPValue, NumberFormatInfo.InvariantInfo);
            // Either number being 0 yields NONE, because a channel cannot be resolved without a
            // zone and a zone alone is not a channel reference.
            if (zoneFieldCPValue == 0 || channelFieldCPValue == 0)
            {
                //none selected
                refField.Value = SP_CNVPERCOMP_Lov.NONE.Key;
                return;
            }

            //Not none, so we have to convert cp value to BL value
            IRecSet zoneSet = dlField.GetRecSetOfTopLevel("Zone");
            if (zoneSet.Count() < zoneFieldCPValue)
            {
                throw new Exception("out of range: " + zoneField.FullName);
            }

            // The channel set is scoped to the chosen zone's record. The channel number is
            // therefore checked against that zone's ZoneItems count, not against a global channel
            // list.
            IRecSet channelSet = zoneSet[zoneFieldCPValue - 1].GetRecSetFromSelf("ZoneItems");
            if (channelSet.Count() < channelFieldCPValue)
            {
                throw new Exception("out of range: " + channelField.FullName);
            }

            CompileUtility.SetupBLReference(refField, channelSet[channelFieldCPValue - 1]);
        }
        #endregion
    }

    /// <summary>
    /// Scanlist MMR1 zone reference value converter(For Pack)
    /// </summary>
    [BLValueConverter("ScanListItems", "SCANLSTELL_SLENZONE", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.PRODUCT_SEC, "")]
    public class ZoneRefConverter_Pheonix_ForPack : PackOnlyConverter
    {
        #region BLValueConverter Implement
        /// <summary>
        /// Writes the zone number that ZoneRefConverter_Pheonix reads back. The number comes from
        /// the record selected in the sibling reference field SP_CNVPERCOMP_Zone.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IIntegerField cpField = base.ConvertTo<IIntegerField>(dlField);
            IRefField blField = dlField.GetSibling("SP_CNVPERCOMP_Zone") as IRefField;

            // A prepend value is a list entry that is not a real record, such as NONE. It is
            // stored as 0, which matches the 0 check in the unpack converter.
            if (blField.IsCurValuePrependValue == true)
            {
                cpField.CPValue = 0;
                return;
            }

            // Adding 1 turns the 0-based record number into the 1-based stored index. For example,
            // RecNum 2 is stored as 3, and the unpack converter maps 3 back to zoneSet[2].
            cpField.CPValue = blField.SelRecord.RecNum + 1;
        }
        #endregion
    }

    /// <summary>
    /// Scanlist MMR1 channel reference value converter(For Pack)
    /// </summary>
    [BLValueConverter("ScanListItems", "SCANLSTELL_SLENCHAN", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.PRODUCT_SEC, "")]
    public class ChannelRefConverter_Pheonix_ForPack : PackOnlyConverter
    {
        #region BLValueConverter Implement
        /// <summary>
        /// Writes the channel number from the record selected in the sibling SP_CNVPERCOMP. It
        /// follows the same 0-for-prepend and RecNum + 1 rules as the zone pack converter, so
        /// ChannelRefConverter_Pheonix can index ZoneItems with it.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IIntegerField cpField = base.ConvertTo<IIntegerField>(dlField);
            IRefField blField = dlField.GetSibling("SP_CNVPERCOMP") as IRefField;

            if (blField.IsCurValuePrependValue == true)
            {
                cpField.CPValue = 0;
                return;
            }

            cpField.CPValue = blField.SelRecord.RecNum + 1;
        }
        #endregion
    }

    /// <summary>
    /// MDC Signalling PTT ID Designated Channel reference value converter(For Pack)
    /// </summary>
    [BLValueConverter("ScanItems", "SP_DSGTXMEM", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ASTROTETRA1, "")]
    public class TXDesignatedChannelRefConverter : ChannelRefConverter
    {
        #region BLValueConverter Implement
        /// <summary>
        /// Packing adds nothing to ChannelRefConverter. Only unpacking has special handling.
        /// </summary>
        public override void Pack(IField dlField)
        {
            base.Pack(dlField);
        }

        /// <summary>
        /// Adds one case to the inherited unpack. If the stored reference carries the LASTACTIVECH
        /// type and the sibling scan list type is CONVVOTESCAN, the field shows LASTVOTEDCHANNEL
        /// instead. Every other case falls through to base.UnPack.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            //get ref field referenced ScanListItem
            IRefField refField = base.ConvertTo<IRefField>(dlField);
            // The cast assumes the CP value is a ReferenceValue. Its IshItemName.Type holds the
            // special-entry code that is compared below.
            int index = (refField.CPValue as ReferenceValue).IshItemName.Type;
            if (index == SP_DSGTXMEM_CustomRangeLov.LASTACTIVECH.Value)
            {
                IListField scanListType = dlField.GetSibling("SP_SCLSTTYPE") as IListField;
                // The scan list type's stored integer is mapped back to its list key through the
                // field's value choice map, so the comparison uses keys rather than raw stored
                // numbers.
                if (scanListType.ValueChoiceMap.FindStringValueByCPValue(Convert.ToInt32(scanListType.CPValue, NumberFormatInfo.InvariantInfo)) == SP_SCLSTTYPE_Lov.CONVVOTESCAN.Key)
                {
                    refField.Value = SP_DSGTXMEM_CustomRangeLov.LASTVOTEDCHANNEL.Key;
                    return;
                }
            }

            base.UnPack(dlField);
        }
        #endregion
    }

    #region PTT ID 2: Manual, Last heard PTT ID, 1: Manuel reference value converter

    /// <summary>
    /// Converts priority-member references for scan items and digital RX group lists. The BL entry
    /// whose prepend code is 65535 gets a dedicated stored reference instead of going through
    /// normal reference packing.
    /// </summary>
    [BLValueConverter("ScanItems", "SP_PR1MEM", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CAPACITYPLUS, "")]
    [BLValueConverter("ScanItems", "SP_PR2MEM", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CAPACITYPLUS, "")]
    [BLValueConverter("DigitalRXGroupList", "RXTG_FIRSTPRIORITYMEMBERITEM", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ASTROTETRA1, "")]
    [BLValueConverter("DigitalRXGroupList", "RXTG_SECONDPRIORITYMEMBERITEM", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ASTROTETRA1, "")]
    public class SP_PR1MEMRefConverter : BLRefFieldConverter
    {
        /// <summary>
        /// This is the prepend-list code that Pack compares against the string value the field
        /// currently holds.
        /// </summary>
        private const int Special_Prepend_Value = 65535;

        #region BLValueConverter Implement
        public override void Pack(IField dlField)
        {
            IRefField refField = base.ConvertTo<IRefField>(dlField);
            // The field's current string value is looked up in its prepend key list. Only an entry
            // whose code equals Special_Prepend_Value takes the special path.
            if (refField.PrependKeyValueList.FindCPValueByStringValue(refField.Value) == Special_Prepend_Value)
            {
                // The special entry is stored as a reference whose item name is built from
                // uint.MaxValue and whose status is NoResolution. The base Pack is skipped, so no
                // record lookup happens for it.
                refField.CPValue = new ReferenceValue
                {
                    IshItemName = new IshItemName(uint.MaxValue),
                    ResolveStatus = ResolvedStatus.NoResolution
                };
                return;
            }
            base.Pack(dlField);
        }

        /// <summary>
        /// Unpacking has no special case, so a stored reference always goes through the base
        /// converter.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            base.UnPack(dlField);
        }
        #endregion
    }

    #endregion 2: Manual, Last heard PTT ID, 1: Manuel reference value converter

    #region ConcateWithAdjacentFields

    /// <summary>
    /// Packs one field by splitting a delimited string held in another field and storing one
    /// segment. It is the pack-side counterpart of ConcatWith_UnpackOnlyConverter. The generic T
    /// selects how the segment is parsed: int, decimal or plain string.
    /// </summary>
    public abstract class ConcatWith_PackOnlyConverter<T> : PackOnlyConverter where T : IField
    {
        /// <summary>
        /// Field is the name of the source string field. Separator splits its value, Index picks
        /// the segment, and SetName, when not null, names a top-level record set whose first record
        /// holds the source field.
        /// </summary>
        string Field;
        char Separator;
        int Index;
        string SetName;

        public ConcatWith_PackOnlyConverter(string field, char separator, int index, string setName = null)
        {
            Field = field;
            Separator = separator;
            Index = index;
            SetName = setName;
        }

        public override void Pack(IField dlField)
        {
            IStrField strField;
            if (SetName != null)
            {
                // With SetName given, the source is a child of record 0 of that set instead of a
                // sibling of the target field. A missing or non-string child raises the error
                // below.
                strField = dlField.GetRecSetOfTopLevel(SetName)[0].GetChild(Field) as IStrField;
                if (strField == null)
                {
                    throw new Exception(string.Format(CultureInfo.InvariantCulture, "Pack Error: Field [{0}] is not contained in set [{1}]: ", dlField.FullName, SetName));
                }
            }
            else
            {
                strField = dlField.GetSibling(Field) as IStrField;
            }

            T targetField = base.ConvertTo<T>(dlField);

            // The separator must appear at least once, even when Index is 0. A value with a single
            // segment is therefore rejected instead of being used whole.
            if (!strField.Value.Contains<char>(Separator))
            {
                throw new Exception(string.Format(CultureInfo.InvariantCulture, @"[{0}] Cannot parse source field ({1}, {2}, '{3}') value '{4}'.", dlField.FullName, Field, Index, Separator, strField.Value));
            }
            // For example, with the value "12.5,3", separator ',' and index 1, the split gives
            // ["12.5","3"], so "3" is stored.
            string[] values = strField.Value.Split(Separator);
            // Rejects an index past the last segment. For example, index 2 on "12.5,3" fails here
            // with the same message as a missing separator.
            if (values == null || values.Length <= Index)
            {
                throw new Exception(string.Format(CultureInfo.InvariantCulture, @"[{0}] Cannot parse source field ({1}, {2}, '{3}') value '{4}'.", dlField.FullName, Field, Index, Separator, strField.Value));
            }
            // The type test runs on the declared T and not on the runtime field. A subclass
            // declared with a string-like field type therefore stores the raw segment text.
            if (typeof(T) == typeof(IIntegerField))
            {
                targetField.CPValue = Convert.ToInt32(values[Index], NumberFormatInfo.InvariantInfo);
            }
            else if (typeof(T) == typeof(IDecimalField))
            {
                targetField.CPValue = Convert.ToDecimal(values[Index], NumberFormatInfo.InvariantInfo);
            }
            else
            {
                targetField.CPValue = values[Index];
            }
        }
    }

    /// <summary>
    /// Builds a string field by joining the stored values of several other fields with a separator.
    /// ConcatWith_PackOnlyConverter can split that joined string back apart by index.
    /// </summary>
    public abstract class ConcatWith_UnpackOnlyConverter<T> : UnpackOnlyConverter where T : IField
    {
        /// <summary>
        /// Children lists the source field names. When ReferSet is true, Children[0] is instead the
        /// name of a top-level record set whose first record holds the remaining fields.
        /// </summary>
        string[] Children;
        char Separator;
        bool ReferSet;

        public ConcatWith_UnpackOnlyConverter(char separator, params string[] fields)
        {
            Separator = separator;
            Children = fields;
            ReferSet = false;
        }

        /// <summary>
        /// Use this overload when the source fields live in record 0 of a set rather than beside
        /// the target field.
        /// </summary>
        public ConcatWith_UnpackOnlyConverter(char separator, bool referSet, params string[] fields)
        {
            Separator = separator;
            Children = fields;
            ReferSet = referSet;
        }

        public override void UnPack(IField dlField)
        {
            IStrField blField = base.ConvertTo<IStrField>(dlField);

            StringBuilder strBuilder = new StringBuilder();
            T node;
            int startIndex = 0;
            if (ReferSet)
            {
                // Skipping index 0 keeps the set name out of the output. The set name is used only
                // to locate the record.
                startIndex = 1;
            }

            for (int i = startIndex; i < Children.Length; i++)
            {
                if (ReferSet)
                {
                    // The set is looked up again for every child. A child missing from record 0
                    // throws with the set name in the message.
                    node = (T)(object)dlField.GetRecSetOfTopLevel(Children[0])[0].GetChild(Children[i]);
                    if (node == null)
                    {
                        throw new Exception(string.Format(CultureInfo.InvariantCulture, "Unpack Error: Field [{0}] is not contained in set [{1}]: ", dlField.FullName, Children[0]));
                    }
                }
                else
                {
                    node = (T)(object)dlField.GetSibling(Children[i]);
                }

                // Integer and decimal parts use invariant formatting, so a decimal joins as "12.5"
                // in every culture and splits back cleanly on pack.
                if (typeof(T) == typeof(IIntegerField))
                {
                    int chPart = Convert.ToInt32(node.CPValue, NumberFormatInfo.InvariantInfo);
                    strBuilder.Append(chPart.ToString(NumberFormatInfo.InvariantInfo));
                }
                else if (typeof(T) == typeof(IDecimalField))
                {
                    decimal decPart = Convert.ToDecimal(node.CPValue, NumberFormatInfo.InvariantInfo);
                    strBuilder.Append(decPart.ToString(NumberFormatInfo.InvariantInfo));
                }
                else
                {
                    strBuilder.Append(node.CPValue.ToString());
                }

                // The separator goes between parts and never after the last one. For example,
                // children A and B holding 3 and 7 with ':' produce "3:7".
                if (i < Children.Length - 1)
                {
                    strBuilder.Append(Separator);
                }
            }

            blField.Value = strBuilder.ToString();
        }
    }
    #endregion ConcateWithAdjacentFields

    #region PASSWORD_HASH

    /// <summary>
    /// CPS Lock Password: Pack / Unpack by defined HASH algorithm
    /// </summary>
    [BLValueConverter("GeneralSettings", "RC_CURRENTCODEPLUGPASSWORDHASH", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.APEX, "13.01.00")]
    [BLValueConverter("GeneralSettings", "RC_CURRENTCODEPLUGPASSWORDHASH", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.SUPERNOVA, "14.00.00")]
    [BLValueConverter("GeneralSettings", "RC_CURRENTCODEPLUGPASSWORDHASH", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ASTROPMR_PORTABLE, "06.01.00")]
    public class PASSWORD_HASH_Converter : AbstractBLValueConverter
    {
        
        #region BLValueConverter Implement

        /// <summary>
        /// Stores the lock password as a 60-byte hash record. For the listed product lines the
        /// password field is ignored and an empty password is used, so the stored record becomes
        /// all 0xFF bytes. Otherwise the sibling RC_CPPASSWORD text is hashed.
        /// </summary>
        public override void Pack(IField dlField)
        {
            string CPPassword;

            //Currently we don't support set/change/clear cpps password from Apex and Supernova.
            //The field was set as readonly field, so its value will always be default "All-F".
            if (dlField.Document.ProductLine == CommonProductLineDatabase.SUPERNOVA ||
                dlField.Document.ProductLine == CommonProductLineDatabase.ASTROPMR_IsTAC ||
                dlField.Document.ProductLine == CommonProductLineDatabase.APEX)
            {
                CPPassword = String.Empty;
            }
            else
            {
                CPPassword = (dlField.GetSibling("RC_CPPASSWORD") as IStrField).Value;
            }


            string hashPassword = String.Empty;
            // 120 'F' characters are 60 bytes of 0xFF once converted, which is the same length as
            // a real hash record.
            if (CPPassword == String.Empty)
            {
                //for Cloning situation, any values in CP match hash password in BL area will be invalid, so we need to change the pack value as All-F.
                hashPassword = new String('F', 120);
            }
            else
            {
                // ComputeHash draws a fresh random salt on each call, so packing the same password
                // twice yields different stored bytes.
                hashPassword = ComputeHash(CPPassword);
            }

            //Translate and set into cp value
            byte[] bytearray = CvtHashData2ByteArray(hashPassword, ARRAY_LENGTH);
            // The byte array is wrapped in a MemoryStream inside a ByteArrayValue. UnPack reads it
            // back with ToArray.
            dlField.CPValue = new ByteArrayValue() { Data = new System.IO.MemoryStream(bytearray) };
        }

        /// <summary>
        /// Shows the stored bytes as an uppercase hex string, two characters per byte. The password
        /// itself cannot be recovered, only the salted hash record.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            //get raw data in byte array
            IStrField strField = base.ConvertTo<IStrField>(dlField);
            byte[] cpData = (dlField.CPValue as ByteArrayValue).Data.ToArray();

            strField.Value = CvtByteArray2Str(cpData);
        }

        /// <summary>
        /// Renders each byte as two uppercase hex digits with no separators. For example, { 0x0A,
        /// 0xFF } becomes "0AFF". A null array gives an empty string.
        /// </summary>
        public String CvtByteArray2Str(Byte[] dataArray)
        {
            StringBuilder strBuilder = new StringBuilder();

            if (dataArray != null)
            {
                for (int index = 0; index < dataArray.Length; index++)
                {
                    strBuilder.Append(dataArray[index].ToString("X2", NumberFormatInfo.InvariantInfo));
                }
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// Parses a hex string into exactly length bytes. Strings that are too short are padded
        /// with '0' on the left, and longer ones are cut to their first 2*length characters. For
        /// example, "ABC" with length 2 becomes "0ABC", giving { 0x0A, 0xBC }.
        /// </summary>
        public byte[] CvtHashData2ByteArray(String str, int length)
        {
            // Empty input throws instead of producing a zero-filled array. A length of 0 passes
            // this check and returns an empty array.
            if (String.IsNullOrEmpty(str) || length < 0)
            {
                throw new Exception("Argument Null");
            }

            byte[] dataArray = new byte[length];

            int newLength = 2 * length;
            if (str.Length < newLength)
            {
                str = str.PadLeft(newLength, '0');
            }
            else if (str.Length > newLength)
            {
                str = str.Substring(0, newLength);
            }
            for (int i = 0; i < length; i++)
            {
                // Convert.ToByte with base 16 throws FormatException on any pair that is not hex.
                dataArray[i] = Convert.ToByte(str.Substring(i * 2, 2), 16);
            }

            return dataArray;
        }

        /*************************************************************************************************
         * Hashed value structure (Hash algorithm:1):
         * 4-byte version (big endian), 24-byte random salt, 32-byte SHA-256 of salt + UTF-8 input.
         *************************************************************************************************/
        private const uint HASH_ALGORITHM_1 = 1;
        private const uint HASH_SALT_LENGTH = 24;
        /// <summary>
        /// 4 version bytes + 24 salt bytes + 32 SHA-256 bytes = 60 bytes, which is 120 hex
        /// characters.
        /// </summary>
        private const int ARRAY_LENGTH = 60;

        /// <summary>
        /// Returns the salted hash record as uppercase hex. Passing a salt makes the output
        /// repeatable for the same input, and omitting it uses fresh random bytes. Any algorithm
        /// value other than 1 throws.
        /// </summary>
        public String ComputeHash(String input, byte[] salt = null, uint algorithm = HASH_ALGORITHM_1)
        {
            if (String.IsNullOrEmpty(input))
            {
                throw new Exception("Argument Null");
            }

            byte[] ret = null;
            
            switch (algorithm)
            {
                case HASH_ALGORITHM_1:
                    {
                        // BitConverter writes in machine order, so the bytes are reversed on
                        // little-endian hosts. Version 1 then always appears as 00 00 00 01.
                        byte[] version = BitConverter.GetBytes(HASH_ALGORITHM_1);
                        if (BitConverter.IsLittleEndian)
                        {
                            Array.Reverse(version);
                        }

                        if (salt == null)
                        {
                            salt = ComputeSalt(HASH_SALT_LENGTH);
                        }

                        byte[] hashResult = ComputeSHA256Hash(input, salt);

                        // The order is version, then salt, then digest. This order lets a reader
                        // find the salt at byte offset 4 to verify a password.
                        ret = version.Concat<byte>(salt).Concat<byte>(hashResult).ToArray();

                        break;
                    }
                default:
                    {
                        throw new Exception("Invalid HASH ALGORITHM");
                    }
            }

            StringBuilder HashStringBuilder = new StringBuilder();

            for (int index = 0; index < ret.Length; index++)
            {
                HashStringBuilder.Append(ret[index].ToString("X2", NumberFormatInfo.InvariantInfo));
            }

            return HashStringBuilder.ToString();
        }

        /// <summary>
        /// Fills the buffer with bytes from the cryptographic random number provider. The provider
        /// is disposed right after use.
        /// </summary>
        private byte[] ComputeSalt(uint length = HASH_SALT_LENGTH)
        {
            byte[] data = new byte[length];
            using (RNGCryptoServiceProvider rnd = new RNGCryptoServiceProvider())
            {
                rnd.GetBytes(data);
            }
            return data;
        }

        private byte[] ComputeSHA256Hash(String input, byte[] salt)
        {
            // The salt comes before the UTF-8 password bytes, so the digest is SHA-256(salt ‖
            // password).
            byte[] temp = salt.Concat<byte>(System.Text.Encoding.UTF8.GetBytes(input)).ToArray();

            byte[] hash = null;
            
            //Using Sha256
            using (System.Security.Cryptography.SHA256 hashAlgoSha256 = System.Security.Cryptography.SHA256.Create())
            {
                hash = hashAlgoSha256.ComputeHash(temp);
            }
            
            return hash;
        }
        #endregion
    }

    #endregion PASSWORD_HASH

    #region ConcatedBytesString2Integer

    /// <summary>
    /// Packs one integer field from a hex string held in a sibling field. Each byte takes two hex
    /// characters, and Index selects which byte. It is the pack-side partner of
    /// ConcatedBytesString2Integer_UnpackOnlyConverter.
    /// </summary>
    public abstract class ConcatedBytesString2Integer_PackOnlyConverter : PackOnlyConverter
    {
        string Field;
        int Index;

        public ConcatedBytesString2Integer_PackOnlyConverter(string field, int index)
        {
            Field = field;
            Index = index;
        }

        public override void Pack(IField dlField)
        {
            IStrField srcField = dlField.GetSibling(Field) as IStrField;

            IIntegerField targetField = base.ConvertTo<IIntegerField>(dlField);

            // Right-padding with '0' ensures the selected pair exists. For example, "A1B" with
            // Index 1 pads to "A1B0", takes "B0" and stores 176. Index 2 on the same string reads
            // "00" and stores 0.
            string chPart = srcField.Value.PadRight((Index + 1) * 2, '0').Substring((Index) * 2, 2);

            targetField.CPValue = Convert.ToInt32(chPart, 16);
        }
    }

    /// <summary>
    /// Builds a hex string from several sibling integer fields, one byte per field, in the order
    /// the field names are given.
    /// </summary>
    public abstract class ConcatedBytesString2Integer_UnpackOnlyConverter : UnpackOnlyConverter
    {
        string[] sources;

        public ConcatedBytesString2Integer_UnpackOnlyConverter(params string[] fields)
        {
            sources = fields;
        }

        public override void UnPack(IField dlField)
        {
            IStrField blField = base.ConvertTo<IStrField>(dlField);

            StringBuilder strBuilder = new StringBuilder();
            for (int i = 0; i < sources.Length; i++)
            {
                // BitConverter.GetBytes(...).First() takes the first byte in machine order. On
                // little-endian hosts that is the lowest byte, so 0x1A2 contributes "A2" and
                // higher bytes are dropped.
                string chPart = (BitConverter.GetBytes((ulong)(dlField.GetSibling(sources[i]) as IIntegerField).CPValue)).First<Byte>().ToString("X2", NumberFormatInfo.InvariantInfo);
                strBuilder.Append(chPart);
            }

            blField.Value = strBuilder.ToString();
        }
    }
    #endregion ConcatedBytesString2Integer

    #region DTMP Levels

    #region Normal Mobile DTMP Level Converter
    /// <summary>
    /// Normal Mobile DTMP Level value converter
    /// </summary>
    [BLValueConverter("PhoneSystems", "DTPSYS_DTMFTLEV", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ASTROMOBILE, "")]
    public class DTPSYS_DTMFTLEV_Converter : ExpressionConverter
    {
        #region Constructor
        /// <summary>
        /// GUI2CP adds 15 and CP2GUI subtracts 15, so the two are exact inverses. For example, a
        /// displayed 0 is stored as 15, and a stored 20 is shown as 5.
        /// </summary>
        public DTPSYS_DTMFTLEV_Converter()
        {
            this.GUI2CP = delegate(int value)
            {
                return value + 15;
            };
            this.CP2GUI = delegate(int value)
            {
                return value - 15;
            };
        }
        #endregion
    }
    #endregion

    #region Repeater DTMP Level Converter
    /// <summary>
    /// Repeater DTMP Level value converter
    /// </summary>
    [BLValueConverter("PhoneSystem", "DTPSYS_DTMFTLEV", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.WAVE_PWB, "")]
    public class DTPSYS_DTMFTLEV_Repeater_Converter : ExpressionConverter
    {
        #region Constructor
        /// <summary>
        /// Same scheme as the mobile level converter, but with an offset of 10. For example, a
        /// displayed -3 is stored as 7.
        /// </summary>
        public DTPSYS_DTMFTLEV_Repeater_Converter()
        {
            this.GUI2CP = delegate(int value)
            {
                return value + 10;
            };
            this.CP2GUI = delegate(int value)
            {
                return value - 10;
            };
        }
        #endregion
    }
    #endregion
    #endregion DTMP Levels

    #region DTMP Access Codes

    /// <summary>
    /// Manual Access Code value converter
    /// </summary>
    [BLValueConverter("PhoneSystems", "DTPSYS_PACODECON", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CAPACITYPLUS, "")]
    public class DTPSYS_PACODECON_Converter : PhoneSystems_ConverterBase
    {
        #region BLValueConverter Implement
        /// <summary>
        /// Hands the sibling access-code string to ConSetter, which sets this field's stored value
        /// from it.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IStrField ainputField = dlField.GetSibling("DTMFCLELL_ACCCODE") as IStrField;
            ConSetter(dlField, ainputField);
        }

        public override void UnPack(IField dlField)
        {
            // The stored value is cast straight to bool, so it must already be a boxed bool. Any
            // other type throws InvalidCastException.
            IBoolField bBlField = base.ConvertTo<IBoolField>(dlField);
            bBlField.Value = (bool)(dlField.CPValue);
        }
        #endregion
    }

    /// <summary>
    /// Manual Deaccess Code value converter
    /// </summary>
    [BLValueConverter("PhoneSystems", "DTPSYS_PDACODECON", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CAPACITYPLUS, "")]
    public class DTPSYS_PDACODECON_Converter : PhoneSystems_ConverterBase
    {
        #region BLValueConverter Implement
        /// <summary>
        /// Same as the access-code converter, but the deaccess code is read from the sibling
        /// DTMFCLELL_DEACCCODE.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IStrField ainputField = dlField.GetSibling("DTMFCLELL_DEACCCODE") as IStrField;
            ConSetter(dlField, ainputField);
        }

        public override void UnPack(IField dlField)
        {
            IBoolField bBlField = base.ConvertTo<IBoolField>(dlField);
            bBlField.Value = (bool)(dlField.CPValue);
        }
        #endregion
    }
    #endregion DTMP Access Codes

    #region MDC Duration Persist

    [BLValueConverter("MDCSystems", "MDCSYS_RMDUR", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ASTROPMR_PORTABLE, "")]
    [BLValueConverter("MDCSystems", "MDCSYS_EMGRMDUR", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ASTROPMR_PORTABLE, "")]
    [BLValueConverter("MDCSystems", "MDCSYS_EMHOTMICRXDUR", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ASTROPMR_PORTABLE, "")]
    [BLValueConverter("MDCSystems", "MDCSYS_EMHOTMICTXDUR", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ASTROPMR_PORTABLE, "")]
    [BLValueConverter("DMR3EmergencySystems", "DMR3ESCB_EMERGENCYHOTMICRXDURATION", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ASTROTETRA1, "")]
    [BLValueConverter("DMR3EmergencySystems", "DMR3ESCB_EMERGENCYHOTMICTXDURATION", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ASTROTETRA1, "")]
    public class Duration_Converter : ExpressionConverter
    {
        #region Constructor
        /// <summary>
        /// Displayed durations are multiples of 10, stored as (value / 10) - 1. For example, 30 is
        /// stored as 2 and shown back as (2 + 1) * 10 = 30. Integer division drops remainders, so
        /// 35 is also stored as 2 and comes back as 30.
        /// </summary>
        public Duration_Converter()
        {
            this.GUI2CP = delegate(int value)
            {
                return Convert.ToInt32((value / 10) - 1);
            };
            this.CP2GUI = delegate(int value)
            {
                return (value + 1) * 10;
            };
        }
        #endregion
    }
    #endregion MDC Duration

    #region CWT Retries Persist
    [BLValueConverter("CommonTrunkingWide", "TrkWideAdvancedFullSpectrumControlChannelScanTimersec_A8162", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.PRODUCT_SEC, "")]
    public class EXCHANGE4_0_Converter : ExpressionConverter
    {
        #region Constructor
        /// <summary>
        /// Swaps the display value 4 with the stored value 0, and all other values pass through
        /// unchanged. A displayed 4 is stored as 0, and a stored 0 is shown as 4. A displayed 0 is
        /// also stored as 0, so it comes back as 4.
        /// </summary>
        public EXCHANGE4_0_Converter()
        {
            this.GUI2CP = delegate(int value)
            {
                return value != 4 ? value : 0;
            };
            this.CP2GUI = delegate(int value)
            {
                return value != 0 ? value : 4;
            };
        }
        #endregion
    }
    #endregion CWT Retries Persist
    
    #region GPS Coordinate
    [BLValueConverter("Network", "GPS_LOCATIONREPEATERLATITUDE", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ASTROPMR_PORTABLE, "")]
    [BLValueConverter("Network", "GPS_LOCATIONREPEATERLONGITUDE", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ASTROPMR_PORTABLE, "")]
    public class GPS_COORDINATES_100_Converter : AbstractBLValueConverter
    {
        #region BLValueConverter Implement
        /// <summary>
        /// Stores coordinates in hundredths as a 16-bit two's-complement value. Non-negative values
        /// are truncated by the long cast, so 12.345 becomes 1234.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IDecimalField blField = base.ConvertTo<IDecimalField>(dlField);
            if (blField.Value >= Convert.ToDecimal(0.0))
            {
                //positive or zero
                dlField.CPValue = (long)(blField.Value * 100);
            }
            else
            {
                //negative
                dlField.CPValue = 65536 + Convert.ToInt64(blField.Value * 100);
            }
        }

        public override void UnPack(IField dlField)
        {
            IDecimalField blField = base.ConvertTo<IDecimalField>(dlField);
            // Values from 0 up to Max * 100 are read as positive. Anything above that is treated
            // as a wrapped negative. For example, 64302 gives (64302 - 65536) / 100 = -12.34.
            int packedValue = Convert.ToInt32(blField.CPValue, NumberFormatInfo.InvariantInfo);
            if (packedValue >= 0 && packedValue <= blField.Max * 100)
            {
                //positive or zero
                blField.Value = Convert.ToDecimal(packedValue / 100.0);
            }
            else
            {
                //negative
                blField.Value = Convert.ToDecimal((packedValue - 65536) / 100.0);
            }
        }
        #endregion
    }

    [BLValueConverter("DMR3Sites", "SLIST_GPSLATITUDE", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)1536, "")]
    [BLValueConverter("DMR3Sites", "SLIST_GPSLONGITUDE", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)1536, "")]
    public class GPS_COORDINATES_1000000_Converter : PackOnlyConverter
    {
        #region BLValueConverter Implement
        /// <summary>
        /// Same scheme as the hundredths converter, but scaled by 1,000,000 and wrapped at 2^32.
        /// For example, -1.5 becomes -1500000 and is stored as 4293467296. This converter only
        /// packs, so stored values are never read back here.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IDecimalField blField = base.ConvertTo<IDecimalField>(dlField);
            if (blField.Value >= Convert.ToDecimal(0.0))
            {
                //positive or zero
                dlField.CPValue = (long)(blField.Value * 1000000);
            }
            else
            {
                //negative
                dlField.CPValue = 4294967296 + Convert.ToInt64(blField.Value * 1000000);
            }
        }
        #endregion
    }
    #endregion GPS Coordinate

}
