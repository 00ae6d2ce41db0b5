/*
 * Looks up the maximum record count defined for one record-set name or for a pool of names. Both
 * public lookups wrap their input in a RecSetMaxDefItem and compare it with each definition's name
 * set using SetEquals, so order is ignored but membership must be identical. With no match, a
 * LegacyCommonException naming the requested set is thrown.
 */
using System;
using System.Collections.Generic;
using Pritatro.Common.LegacyCustomException;
using System.Linq;
using System.Runtime.Serialization;
using System.Globalization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// This class for RecSet DB max limitation definition.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RecSetMaxLimitation : SerializableClass<RecSetMaxLimitation>
    {
        public RecSetMaxLimitation()
        {
            RecSetMaxDef = new HashSet<RecSetMaxDefItem>();
        }

        /// <summary>
        /// Items use reference equality, so two definitions with the same names can coexist; the
        /// lookup returns whichever enumerates first.
        /// </summary>
        [DataMember]
        public HashSet<RecSetMaxDefItem> RecSetMaxDef { get; set; }

        public int GetMaxNum(string OneRecSetName)
        {
            // A single name matches only a definition whose set holds exactly that one name, not a
            // pool that contains it.
            var setOfRecSetName = new RecSetMaxDefItem() { MultipleRecSetNames = new HashSet<string>() { OneRecSetName } };
            return GetMaxNum(setOfRecSetName);
        }

        public int GetMaxNumOfPool(HashSet<string> MultRecSetNames)
        {
            var setOfRecSetName = new RecSetMaxDefItem() { MultipleRecSetNames = MultRecSetNames };
            return GetMaxNum(setOfRecSetName);
        }

        private int GetMaxNum(RecSetMaxDefItem MaxDefItem)
        {
            var _RecSetMaxDefItem = RecSetMaxDef.FirstOrDefault(item => item.MultipleRecSetNames.SetEquals(MaxDefItem.MultipleRecSetNames));
            if (_RecSetMaxDefItem != null)
            {
                return _RecSetMaxDefItem.MaxNum;
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.BLL_LimationNumDefNotFound, string.Format(CultureInfo.InvariantCulture, "There is no MaxNum definition for NameSet '{0}'", MaxDefItem));
            }
        }
    }

    [Serializable]
    [DataContract]
    public class RecSetMaxDefItem
    {
        [DataMember]
        public HashSet<string> MultipleRecSetNames { get; set; }
        [DataMember]
        public int MaxNum { get; set; }

        /// <summary>
        /// Prefixes every name with a bar, so names A and B give "|A|B" in set enumeration order;
        /// an empty set gives an empty string.
        /// </summary>
        public override string ToString()
        {
            string output = string.Empty;
            string splitor = "|" ;
            foreach (string item in this.MultipleRecSetNames)
            {
                output = output + splitor + item;
            }
            return output;
        }
    }

    public static class RecSetMaxConst
    {
        public const string ASTRO25TrunkingSystem = "ASTRO25TrunkingSystem";
        public const string CommonTypeIITrunkingSystem = "CommonTypeIITrunkingSystem";
        public const string ConventionalSystem = "ConventionalSystem";
        public const string ASTRODataProfile = "DataProfiles";
        /// <summary>
        /// One stored instance shared by every caller, so adding to it changes this pool
        /// everywhere.
        /// </summary>
        public static HashSet<string> ASTROTrunkingRadioSystemsPool { get; } = new HashSet<string>() { ASTRO25TrunkingSystem, CommonTypeIITrunkingSystem};

    }
}
