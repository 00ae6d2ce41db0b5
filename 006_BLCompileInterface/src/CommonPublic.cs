using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using BL.Core.Interface;
using Pritatro.Common.CommonLib;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Compile.Interface
{
    using BL.Utility;
    using Pritatro.Common.CommonLib;

    /// <summary>
    /// Compile related Utility function set
    /// </summary>
    public static class CompileUtility
    {
        /// <summary>
        /// need to migrate them from EntityModel.CompileUtility
        /// </summary>
        public const string Default_Virtual_CP_DUMMY_CHOICE = "__ID_DUMMY_CHOICE__";
        /// <summary>
        /// Must match the -2 in Default_Virtual_CP_RefField_Lov.__ID_DUMMY_CHOICE__. Change both
        /// together.
        /// </summary>
        public const int Default_Virtual_CP_DUMMY_CHOICE_INDEX = -2;
        public const string Default_Virtual_CP_LOV = "Default_Virtual_CP_RefField_Lov";

        /// <summary>
        /// The separator of version string.
        /// </summary>
        private const string VersionSeperator = ".";

        /// <summary>
        /// Path separator.
        /// </summary>
        public const string PathSeparator = "/";

        /// <summary>
        /// RASKEY_SIZE_IN_BYTES
        /// </summary>
        private const int RASKEY_SIZE_IN_BYTES = 7;

        /// <summary>
        /// Remove all indices from BL path!
        /// Valid Input: "A/B[0]/C[1]/D[2]"
        /// return "A/B/C/D"
        /// </summary>
        public static string RemoveIndex(string path)
        {
            // Only numeric indices are removed, and a "[%d]" placeholder stays. "A[%d]/B[2]" gives
            // "A[%d]/B".
            return Regex.Replace(path, @"\[\d+\]", "");
        }

        /// <summary>
        /// get index of a BL path, the index is included in format "[]"
        /// </summary>
        public static int GetIndex(string path)
        {
            // Expects one index, at the end: "A/B[3]" gives 3. With no index the remainder is
            // empty and Convert.ToInt32 throws FormatException.
            string pathWithoutIndex = RemoveIndex(path);
            return Convert.ToInt32(path.Replace(pathWithoutIndex, "").Replace("[", "").Replace("]", "")
                , CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Remove special index from BL path
        /// </summary>
        public static string RemoveSpecialIndex(string path, string pattern)
        {
            // Indices are stripped before pattern runs, so pattern never sees "[n]" text. pattern
            // is a regular expression, not a literal.
            return Regex.Replace(RemoveIndex(path), @pattern, "");
        }

        /// <summary>
        /// pattern is a regular expression applied to the path as given, indices included.
        /// </summary>
        public static string ReplaceSpecialIndex(this string path, string pattern, string replacement)
        {
            return Regex.Replace(path, @pattern, replacement);
        }

        /// <summary>
        /// the time when push recset and parent recset doesn't know own parent's index, in this situation, we just use filler to handle
        /// and finally use this method to give it a valid index
        /// </summary>
        public static string ReplaceLastIndex(string rsName, int parentIndex)
        {
            // Replaces whatever sits inside the last brackets: "A[%d]/B[%d]" with 4 gives
            // "A[%d]/B[4]". Without a ']' Substring gets a negative start and throws
            // ArgumentOutOfRangeException.
            int lastPartIndexBeginIndex = rsName.LastIndexOf("[", StringComparison.Ordinal) + 1;
            int lastPartIndexEndIndex = rsName.LastIndexOf("]", StringComparison.Ordinal);
            string head = rsName.Substring(0, lastPartIndexBeginIndex);
            string tail = rsName.Substring(lastPartIndexEndIndex, rsName.Length - lastPartIndexEndIndex);
            return head + parentIndex.ToString() + tail;
        }

        public static Queue<string> BreakBLPathForDefRecset(string rsPath)
        {
            // Only "[%d]" placeholders are dropped, so numeric indices stay inside the parts.
            // "A[%d]/B" queues "A" then "B", and an empty path queues one empty string.
            rsPath = rsPath.Replace("[%d]", "");
            var paths = rsPath.Split(new[] { '/' });
            var queue = new Queue<string>();
            foreach (var item in paths)
            {
                queue.Enqueue(item);
            }

            return queue;
        }

        public static string GetRecSetNameFromFullPath(string path)
        {
            // Text after the last '/', or the whole path when there is none. "A/B[2]/C[0]" gives
            // "C[0]".
            var reIndex = path.LastIndexOf("/", StringComparison.Ordinal) + 1;
            return path.Substring(reIndex, path.Length - reIndex);
        }

        /// <summary>
        /// to avoid these code messing around (you know what I mean) use this method to get index from full name
        /// </summary>
        public static int GetParentIndexByFullName(string path)
        {
            // Reads the last bracketed value: "A[1]/B[7]" gives 7 and "A/B[%d]" gives 0. Without a
            // ']' Substring throws ArgumentOutOfRangeException.
            int fstBeginIndex = path.LastIndexOf("[", StringComparison.Ordinal) + 1;
            int secEndIndex = path.LastIndexOf("]", StringComparison.Ordinal);
            string index = path.Substring(fstBeginIndex, secEndIndex - fstBeginIndex);
            if (index == "%d")
            {
                return 0;
            }

            return Convert.ToInt32(index, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// see: http://stackoverflow.com/questions/894263/identify-if-a-string-is-a-number
        /// use this to determine a string is a recordset name (contains recordset index) or field name (contains no basic ascii character, not sure about utf-8)
        /// </summary>
        public static bool IsNumeric(object expression)
        {
            // Null is not numeric. NumberStyles.Any with invariant culture also accepts signs,
            // exponents, thousands separators, parentheses and the invariant currency sign, so
            // "1,000" and "(5)" both count.
            if (expression == null)
            {
                return false;
            }

            double retNum;
            return Double.TryParse(Convert.ToString(expression, CultureInfo.InvariantCulture), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out retNum);
        }

        /// <summary>
        /// Remove last index from BL path!
        /// </summary>
        public static string RemoveLastIndex(this string path)
        {
            // Only a trailing numeric index is removed: "A[1]/B[2]" gives "A[1]/B", and a trailing
            // "[%d]" is kept.
            return Regex.Replace(path, @"\[\d+\]$", "");
        }

        /// <summary>
        /// Add last index to the BL path!
        /// </summary>
        public static string AddLastIndex(this string path, int index)
        {
            // Does not check for an existing index, so "A[1]" with 2 gives "A[1][2]".
            return path + "[" + index + "]";
        }

        /// <summary>
        /// Combine the front and back BL path!
        /// </summary>
        public static string CombineBLPath(this string head, string tail)
        {
            // No separator handling: "A/" and "B" give "A//B".
            return head + PathSeparator + tail;
        }

        public static bool IsRecsetInStructure(this IRecSet recset)
        {
            // recset must not be null.
            return IsRecsetInStructure(recset.FullName);
        }

        /// <summary>
        /// True for a record set nested in a record of another set.
        /// </summary>
        public static bool IsEmbeddedRecSet(this IRecSet recset)
        {
            return recset.RecSetType == SetType.EmbeddedSet;
        }

        /// <summary>
        /// A path counts as in structure only while it still holds a "[%d]" placeholder. Numeric
        /// indices alone do not count.
        /// </summary>
        public static bool IsRecsetInStructure(string fullName)
        {
            return fullName.Contains("[%d]");
        }
        public static string AppendBLPathSeperator(string path)
        {
            return path + PathSeparator;
        }

        public static string[] TrimSpaceForStringArray(this string[] arr)
        {
            return TrimStringArray(arr, ' ');
        }

        /// <summary>
        /// Trims only ch, at both ends, and leaves inner occurrences. Returns a new array. A null
        /// element throws NullReferenceException.
        /// </summary>
        public static string[] TrimStringArray(string[] array, char ch)
        {
            var ret = new string[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                ret[i] = array[i].TrimStart(ch);
                ret[i] = ret[i].TrimEnd(ch);
            }

            return ret;
        }

        /// <summary>
        /// Big-endian uppercase hex without leading zeros, keeping at least one digit. 255 gives
        /// "FF", 0x1000 gives "1000", and 0 gives "0". Reverse undoes the little-endian order of
        /// GetBytes.
        /// </summary>
        public static string ToHexString(this UInt64 value)
        {
            string ret = BitConverter.ToString(Enumerable.Reverse(BitConverter.GetBytes(value)).ToArray()).Replace("-", "");
            while (ret.Length > 1 && ret.Substring(0, 1) == "0")
            {
                ret = ret.Substring(1);
            }
            return ret;
        }

        /// <summary>
        /// A universal zero padding method, to format string to meet the EE requirement 
        /// </summary>
        public static string PadLeftWithZero(string str, int totalLen)
        {
            // Never truncates: a string at or over totalLen comes back unchanged.
            if (str.Length < totalLen)
            {
                return str.PadLeft(totalLen, '0');
            }
            return str;
        }

        /// <summary>
        /// A universal left-pad method, to format string to meet the EE requirement 
        /// </summary>
        public static string PadLeftWithChar(string str, int totalLen, char pChar)
        {
            // Same rule as PadLeftWithZero, with any pad character.
            if (str.Length < totalLen)
            {
                return str.PadLeft(totalLen, pChar);
            }
            return str;
        }


        /// <summary>
        /// Sets the BL value first. SetupBLReference throws on a missing UUID before CPValue is
        /// touched, so a failed call leaves CPValue as it was. Only ResolveStatus and ReferRecord
        /// are set on the new ReferenceValue.
        /// </summary>
        public static void SetupCompileReference(IRefField refFld, IRecord refRecord)
        {
            SetupBLReference(refFld, refRecord);
            refFld.CPValue = new ReferenceValue { ResolveStatus = ResolvedStatus.Resolved, ReferRecord = refRecord };
        }

        /// <summary>
        /// A null or empty UUID both throw ArgumentNullException. refRecord.Parent must be
        /// non-null, because its Name is stored together with the UUID.
        /// </summary>
        public static void SetupBLReference(IRefField refFld, IRecord refRecord)
        {
            var uuuid = refRecord.UUID;
            if (string.IsNullOrEmpty(uuuid))
            {
                throw new ArgumentNullException("refRecord", "invalid UUID");
            }

            refFld.ForceSetValue(refRecord.Parent.Name, uuuid);
        }

        /// <summary>
        /// algorithm to generate hash value of radio version tag, this value used by CPS only. 
        /// </summary>
        /// <param name="guiValue">gui value</param>
        /// <returns>hash value</returns>
        public static UInt64 GetHashValue(string guiValue)
        {
            // MD5, UTF-8 and the 7-byte length together fix every hash value. Changing any of them
            // changes the hash for the same version tag.
            UInt64 result = 0;
            using (System.Security.Cryptography.MD5 oMd5 = System.Security.Cryptography.MD5.Create())
            {
                var guiValueEncodeByUtf8 = Encoding.UTF8.GetBytes(guiValue);
                byte[] hashMd5 = oMd5.ComputeHash(guiValueEncodeByUtf8);
                byte[] inputbytes = new byte[RASKEY_SIZE_IN_BYTES + 1];
                // Hash bytes 0..6 go to positions 1..7 and position 0 stays zero, so the value
                // fits in 56 bits.
                Array.Copy(hashMd5, 0, inputbytes, 1, RASKEY_SIZE_IN_BYTES);

                // The low 5 bits of hash byte 6, taken before the reversal.
                byte checkByte = inputbytes[inputbytes.Length - 1];
                checkByte = (byte)(checkByte & ((0x1 << 5) - 1)); //11111

                // Reversing on little-endian hosts makes ToUInt64 read the buffer as big-endian on
                // any host.
                if (BitConverter.IsLittleEndian)
                {
                    Array.Reverse(inputbytes);
                }

                result = BitConverter.ToUInt64(inputbytes, 0);
                // Example: hash bytes 01 02 03 04 05 06 20 give 0x01020304050620. The low 5 bits
                // of 0x20 are 0, so the result is 0x01020304050622. After the +2 the low 5 bits
                // are never all 0 or all 1, and the value stays below 2^56, so it cannot overflow.
                if ((checkByte == 0) || (checkByte == 31))
                {
                    result += 2;
                }
            }

            return result;
        }

        /// <summary>
        /// Get CP version fromPBA file.
        /// Since the CPVersion in help.info may contains errors, need to double check it based on the CPVersion length
        /// </summary>
        public static string GetPbaCPVersion(this PbaObject pba)
        {
            // A version with a '.' is returned as read. Otherwise, if RemoveVersionTag leaves
            // "010203", this builds "01.02.03", and an odd length keeps a short last group
            // ("12345" gives "12.34.5"). If nothing is left, Remove(-1) throws
            // ArgumentOutOfRangeException.
            string cpVersion = pba.CodeplugData.CPVersion;
            if (!cpVersion.Contains(VersionSeperator))
            {
                cpVersion = cpVersion.RemoveVersionTag();
                var rets= BreakStringByLength(cpVersion, 2);
                cpVersion = string.Empty;
                foreach (var s in rets)
                {
                    cpVersion += s + VersionSeperator;
                }
                cpVersion =cpVersion.Remove(cpVersion.Length - 1);
            }
            return cpVersion;
        }

        /// <summary>
        /// Ceiling division sizes the array, so the last chunk may be shorter. Chunks start null
        /// and concatenation treats null as empty. "abcde" with 2 gives "ab", "cd", "e". An empty
        /// string gives an empty array, and length 0 throws DivideByZeroException.
        /// </summary>
        private static string[] BreakStringByLength(string str, int length)
        {
            int ret = str.Length / length;
            if (str.Length % length != 0)
            {
                ret++;
            }
            string[] cpvs = new string[ret];
            for (int i = 0; i < str.Length; i++)
            {
                cpvs[i / length] += str[i];
            }
            return cpvs;
        }

    }
}

namespace BL.Compile.Interface
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Pritatro.CommonCPS.Server.EntityModel;
    using Pritatro.Common.Communication;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.Common.Communication.CommonUtil;
    using Pritatro.Common.Communication.Pba;

    /// <summary>
    /// This context will be passed to write target as arguments
    /// </summary>
    public class CpsContextForWriteTarget : ContextForWriteTarget
    {
        /// <summary>
        /// the package file list
        /// </summary>
        public Dictionary<PackageType, List<string>> PackageFileList { get; set; }

        /// <summary>
        /// It will pass pba, codeplug as well as device info
        /// This ctor only use by external library invoking
        /// </summary>
        /// <param name="packageFileList">the file want to write</param>
        /// <param name="currentPba">the pba which on device, EE need this argument to check package validation and distance check</param>
        /// <param name="currentCodeplug">the codeplug which stored on device, will be used when doing upgrade</param>
        /// <param name="targetDoc">IBLDocument</param>
        /// <param name="targetCodeplug">Codeplug</param>
        /// <param name="radio">the radio</param>
        /// <param name="deviceInfo">device info</param>
        public CpsContextForWriteTarget(PbaObject currentPba,
            Codeplug currentCodeplug,
            IBLDocument targetDoc,
            Codeplug targetCodeplug,
            Radio radio, 
            DeviceInfo deviceInfo,
            Dictionary<PackageType,List<string>> packageFileList) : base(currentPba,currentCodeplug,targetDoc,targetCodeplug,radio,deviceInfo)
        {
            // The base constructor leaves TargetPba, the historical PBA and IsRecoverJob at
            // null/false.
            PackageFileList = packageFileList;
        }
    }
}

namespace BL.Compile.Interface
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Pritatro.CommonCPS.Server.EntityModel;
    using Pritatro.Common.Communication;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.Common.Communication.CommonUtil;
    using Pritatro.Common.Communication.Pba;

    /// <summary>
    /// This context will be passed to write target as arguments
    /// </summary>
    public class ContextForWriteTarget
    {
        /// <summary>
        /// the current pba which is on the device, CPS will need it to check encryption mismatch.
        /// </summary>
        public PbaObject CurrentPba { get; set; }

        /// <summary>
        /// current codeplug which is represent what is in the device now
        /// </summary>
        public Codeplug CurrentCodeplug { get; set; }

        /// <summary>
        /// for non CP radio
        /// </summary>
        public Radio CurrentRadio { get; set; }
        
        /// <summary>
        /// new target codeplug 
        /// </summary>
        public Codeplug TargetCodeplug { get; set; }

        /// <summary>
        /// Target document to write
        /// </summary>
        public IBLDocument TargetDoc { get; set; }

        /// <summary>
        /// Target device info , which contain board version, upgrade counter, etc 
        /// </summary>
        public DeviceInfo TargetDeviceInfo { get; set; }

        /// <summary>
        /// Target pba which is prepared by PEE
        /// </summary>
        internal PbaObject HistoricalPba_ForRestoreJob { get; set; }

        /// <summary>
        /// Target pba which is prepared by PEE
        /// </summary>
        internal PbaObject TargetPba { get; set; }
        /// <summary>
        /// Set only by the constructor that takes isRecoverJob; every other path leaves it false.
        /// </summary>
        internal bool IsRecoverJob { get; set; }

        /// <summary>
        /// normally this is prepared for CPS to write 
        /// It will pass pba, codeplug as well as device info
        /// This ctor only use by external library invoking
        /// </summary>
        /// <param name="currentPba">the pba which on device, EE need this argument to check package validation and distance check</param>
        /// <param name="currentCodeplug">the codeplug which stored on device, will be used when doing upgrade</param>
        /// <param name="historicalPba">the pba which to restore</param>
        /// <param name="targetPba">target PBA</param>
        /// <param name="targetCodeplug">Codeplug</param>
        /// <param name="deviceInfo">device info</param>
        public ContextForWriteTarget(PbaObject currentPba,
            Codeplug currentCodeplug,
            PbaObject targetPba,
            PbaObject historicalPba,
            Codeplug targetCodeplug,
            DeviceInfo deviceInfo)
            :this()
        {
            // Both PBA constructors take two PbaObject arguments, targetPba before historicalPba
            // here, so swapping them still compiles. TargetDoc and CurrentRadio stay null.
            this.CurrentPba = currentPba;
            this.CurrentCodeplug = currentCodeplug;
            this.HistoricalPba_ForRestoreJob = historicalPba;
            this.TargetPba = targetPba;
            this.TargetCodeplug = targetCodeplug;
            this.TargetDeviceInfo = deviceInfo;
        }

        /// <summary>
        /// normally this is prepared for EE to write from file
        /// </summary>
        public ContextForWriteTarget(PbaObject currentPba,
            Codeplug currentCodeplug,
            PbaObject targetPba,
            Codeplug targetCodeplug,
            DeviceInfo deviceInfo,
            bool isRecoverJob)
            : this()
        {
            // No historical PBA, document or radio is given, so those stay null.
            this.CurrentPba = currentPba;
            this.CurrentCodeplug = currentCodeplug;
            this.TargetPba = targetPba;
            this.TargetCodeplug = targetCodeplug;
            this.TargetDeviceInfo = deviceInfo;
            this.IsRecoverJob = isRecoverJob;
        }
        
        /// <summary>
        /// It will pass pba, codeplug as well as device info
        /// This ctor only use by external library invoking
        /// </summary>
        /// <param name="currentPba">the pba which on device, EE need this argument to check package validation and distance check</param>
        /// <param name="currentCodeplug">the codeplug which stored on device, will be used when doing upgrade</param>
        /// <param name="targetDoc">IBLDocument</param>
        /// <param name="targetCodeplug">Codeplug</param>
        /// <param name="radio">the radio</param>
        /// <param name="deviceInfo">device info</param>
        public ContextForWriteTarget(PbaObject currentPba,
            Codeplug currentCodeplug,
            IBLDocument targetDoc,
            Codeplug targetCodeplug,
            Radio radio, 
            DeviceInfo deviceInfo)
            : this()
        {
            // No target or historical PBA is given, so those stay null and IsRecoverJob stays
            // false.
            this.CurrentPba = currentPba;
            this.CurrentCodeplug = currentCodeplug;
            this.CurrentRadio = radio;
            this.TargetCodeplug = targetCodeplug;
            this.TargetDoc = targetDoc;
            this.TargetDeviceInfo = deviceInfo;
        }


        /// <summary>
        /// Runs before each public constructor body. Members the chosen constructor does not assign
        /// keep these null/false values.
        /// </summary>
        private ContextForWriteTarget()
        {
            this.TargetPba = null;
            this.TargetDeviceInfo = null;
            this.TargetDoc = null;
            this.IsRecoverJob = false;
        }
    }
}




namespace BL.Compile.Interface
{
    using System;
    using System.Collections.Generic;
    using Pritatro.Common.Communication.Pba;
    using Pritatro.CommonCPS.Server.EntityModel;
    using Pritatro.Common.Communication.CommonUtil;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// For CPImport, the information needed in the entity pba for writing data into the document
    /// </summary>
    public class ValidationInformation
    {
        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// BlockType
        /// </summary>
        public int BlockType { get; set; }
        /// <summary>
        /// bypass the missing
        /// </summary>
        public bool BypassMissing { get; set; }
        /// <summary>
        ///(true for field exist and false for blocktype exist)
        /// </summary>
        public bool isField { get; set; }
        /// <summary>
        /// Offsets and length are counted in bits, not bytes.
        /// </summary>
        public uint OffsetInBits { get; set; }
        public uint LengthInBits { get; set; }
        public uint LastOffsetInBits { get; set; }
    }

    /// <summary>
    /// hold information for field and block after validate! To avoid duplicated work for import-pba or import-xml!
    /// </summary>
    public class ValidationFieldsItem
    {
        public string Name { get; set; }
        public List<ValidationField> validationFieldList { get; set; }
    }
}


namespace BL.Compile.Interface
{
    /// <summary>
    /// Don't want to introduce data member attribute
    /// </summary>
    [Serializable]
    public static class Default_Virtual_CP_RefField_Lov
    {
        /// <summary>
        /// Class and field names equal CompileUtility.Default_Virtual_CP_LOV and
        /// Default_Virtual_CP_DUMMY_CHOICE, and -2 equals its index. This is a mutable static
        /// shared by every reader.
        /// </summary>
        public static KeyValuePair<string, int?> __ID_DUMMY_CHOICE__ = new KeyValuePair<string, int?>("__ID_DUMMY_CHOICE__", -2);
    }
}
