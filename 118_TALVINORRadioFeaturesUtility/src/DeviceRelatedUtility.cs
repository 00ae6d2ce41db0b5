/*
 * Classifies radio configurations by model family, frequency band, region and stored capability
 * flags, and works out zone and channel capacities from those answers. Most predicates read the
 * ModelType list field of a VirtualRadioModel record and test it against a set of model-type keys.
 * The static constructor loads one base set per predicate into HashCache, keyed by that
 * predicate's method name. Composite predicates union several base sets under a cache key of their
 * own. IsModelTypeWithinValueList is the single gate for every set test, and it throws when the
 * model type is the unknown key and the record's model number identifies a radio. The remaining
 * members use regexes on RS_MODELNUM, band and region comparisons, stored bool fields and record
 * lookups from an INode, and the capacity methods combine these to subtract reserved CB and
 * special-channel pools from record limits.
 */
using BL.Core.Interface;
using BL.Utility.Cache;
using Pritatro.Common.LegacyCustomException;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace TALVINOR.RadioFeatures.Utility
{
    /// <summary>
    /// Holds no instance state: the only fields are static regexes and the model-type table, and
    /// every lookup goes through the static HashCache. Any instance therefore gives the same
    /// answers once the type initializer has filled the cache.
    /// </summary>
    class DeviceRelatedUtility : IDeviceRelatedUtility
    {
        /// <summary>
        /// Matches a 12-character model number made of the literal prefix M02 and exactly nine
        /// uppercase letters or digits. Lowercase input fails because the options include no
        /// IgnoreCase. Only the string overload of IsTahitiPlus uses it.
        /// </summary>
        private static readonly Regex _regexTahitiPlus = new Regex("^M02[0-9A-Z]{9}$", RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// Matches 12 characters: H88, then five uppercase letters or digits, a literal G in the
        /// ninth position, then three more uppercase letters or digits. IsTongaCpc rejects null or
        /// empty input before this runs.
        /// </summary>
        private static readonly Regex _regexTongaCpc = new Regex("^H88[0-9A-Z]{5}G[0-9A-Z]{3}$", RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// IsNonRadio applies this pattern to RS_MODELNUM. A match exempts a record whose model
        /// type is unknown from the exception in IsModelTypeWithinValueList, so the record falls
        /// through to a plain set lookup.
        /// </summary>
        private static readonly Regex _regexNonRadio = new Regex("^(SQM)|(MNIS)|(VRC)", RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// Inside the brackets, \s is the whitespace class and ? is a literal question mark. The ^
        /// and $ anchors with + require every character, and at least one, to be an ASCII letter,
        /// digit, whitespace character or question mark. Empty aliases are rejected earlier by
        /// IsTongaAliasValid.
        /// </summary>
        private static readonly Regex _regexTongaAlias = new Regex("^[0-9a-zA-Z\\s?]+$", RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// Same shape as the Tonga CPC pattern: 12 characters starting with H11, with a literal C
        /// in the ninth position instead of G.
        /// </summary>
        private static readonly Regex _regexNilePAnalog = new Regex("^H11[0-9A-Z]{5}C[0-9A-Z]{3}$", RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// H57 followed by nine uppercase letters or digits. IsZambezi tests this against the
        /// RS_MODELNUM text, not against ModelType.
        /// </summary>
        private static readonly Regex _regexZambezi = new Regex("^H57[A-Z0-9]{9}$", RegexOptions.Compiled | RegexOptions.Singleline);

        /// <summary>
        /// Base table: each key is the nameof of a predicate method, and each value lists the
        /// ModelType keys that predicate accepts. The sets overlap, so one model type can satisfy
        /// several predicates. For example, BELIZE_LIMITED_KEYPAD_REUNION_REFRESH sits under
        /// IsBelizeLK, IsBelizeLKRefresh, IsBelizeReunion and IsBelizeLKReunion. Composite
        /// predicates name base sets by nameof, so every name used in a union must be a key here.
        /// </summary>
        private static readonly Dictionary<string, IEnumerable<string>> _modelTypesPerModels = new Dictionary<string, IEnumerable<string>>
        {
            { nameof(IsNeo), new[] { Consts.ModelType_Lov.NEO_DISPLAY_STD.Key, Consts.ModelType_Lov.NEO_CSA.Key, Consts.ModelType_Lov.NEO_CSA_REFRESH.Key } },
            { nameof(IsNeoP), new[] { Consts.ModelType_Lov.NEO_PLAIN.Key } },
            { nameof(IsMorpheus), new[] { Consts.ModelType_Lov.MORPHEUS_DISPLAY.Key } },
            { nameof(IsMorpheusP), new[] { Consts.ModelType_Lov.MORPHEUS_NUMERIC.Key } },
            { nameof(IsPhoenixNeo), new[] { Consts.ModelType_Lov.PHOENIX_NEO_DISPLAY_STD.Key, Consts.ModelType_Lov.PHOENIX_NEO_CSA.Key, Consts.ModelType_Lov.PHOENIX_NEO_CSA_REFRESH.Key } },
            { nameof(IsPhoenixNeoP), new[] { Consts.ModelType_Lov.PHOENIX_NEO_PLAIN.Key } },
            { nameof(IsPhoenixMorpheus), new[] { Consts.ModelType_Lov.PHOENIX_MORPHEUS_DISPLAY.Key } },
            { nameof(IsPhoenixMorpheusP), new[] { Consts.ModelType_Lov.PHOENIX_MORPHEUS_NUMERIC.Key } },
            {
                nameof(IsBelizeFK), new[]
                {
                    Consts.ModelType_Lov.BELIZE_DISPLAY_STD.Key, Consts.ModelType_Lov.BELIZE_DISPLAY_STD_REFRESH.Key, Consts.ModelType_Lov.BELIZE_CSA.Key,
                    Consts.ModelType_Lov.BELIZECSA_REFRESH.Key, Consts.ModelType_Lov.BELIZE_ATEX_DISPLAY.Key, Consts.ModelType_Lov.BELIZE_THREE_BUTTON_MOR_DISPLAY.Key,
                    Consts.ModelType_Lov.BELIZE_FOUR_BUTTON_MOR_DISPLAY.Key, Consts.ModelType_Lov.BELIZEINMETRO.Key, Consts.ModelType_Lov.BELIZEMSHA.Key
                }
            },
            { nameof(IsBelizeLK), new[] { Consts.ModelType_Lov.BELIZE_LIMITED_KEYPAD.Key, Consts.ModelType_Lov.BELIZE_LIMITED_KEYPAD_REFRESH.Key, Consts.ModelType_Lov.BELIZE_LIMITED_KEYPAD_REUNION_REFRESH.Key } },
            { nameof(IsBelizeLKRefresh), new[] { Consts.ModelType_Lov.BELIZE_LIMITED_KEYPAD_REFRESH.Key, Consts.ModelType_Lov.BELIZE_LIMITED_KEYPAD_REUNION_REFRESH.Key } },
            { nameof(IsBelizeLKLegacy), new[] { Consts.ModelType_Lov.BELIZE_LIMITED_KEYPAD.Key } },
            {
                nameof(IsBelizeP), new[]
                {
                    Consts.ModelType_Lov.BELIZE_PLAIN_STD.Key, Consts.ModelType_Lov.BELIZE_PLAIN_STD_REFRESH.Key, Consts.ModelType_Lov.BELIZE_REUNION.Key,
                    Consts.ModelType_Lov.BELIZE_REUNION_REFRESH.Key, Consts.ModelType_Lov.BELIZE_ATEX_PLAIN.Key, Consts.ModelType_Lov.BELIZE_THREE_BUTTON_MOR_PLAIN.Key,
                    Consts.ModelType_Lov.BELIZE_FOUR_BUTTON_MOR_PLAIN.Key
                }
            },
            { nameof(IsBelizeReunion), new[] { Consts.ModelType_Lov.BELIZE_REUNION.Key, Consts.ModelType_Lov.BELIZE_REUNION_REFRESH.Key, Consts.ModelType_Lov.BELIZE_LIMITED_KEYPAD_REUNION_REFRESH.Key } },
            { nameof(IsBelizeLKReunion), new[] { Consts.ModelType_Lov.BELIZE_LIMITED_KEYPAD_REUNION_REFRESH.Key } },
            { nameof(IsBelizeThreeButtonMOR), new[] { Consts.ModelType_Lov.BELIZE_THREE_BUTTON_MOR_DISPLAY.Key } },
            { nameof(IsBelizeFourButtonMOR), new[] { Consts.ModelType_Lov.BELIZE_FOUR_BUTTON_MOR_DISPLAY.Key } },
            { nameof(IsBelizePThreeButtonMOR), new[] { Consts.ModelType_Lov.BELIZE_THREE_BUTTON_MOR_PLAIN.Key } },
            { nameof(IsBelizePFourButtonMOR), new[] { Consts.ModelType_Lov.BELIZE_FOUR_BUTTON_MOR_PLAIN.Key } },
            { nameof(IsBelizePThreeButtonMorRefresh), new[] { Consts.ModelType_Lov.BELIZE_THREE_BUTTON_MOR_REFRESH.Key } },
            { nameof(IsTimorP), new[] { Consts.ModelType_Lov.TIMOR_PLAIN.Key } },
            { nameof(IsTimorPRefresh), new[] { Consts.ModelType_Lov.TIMOR_PLAIN_REFRESH.Key } },
            { nameof(IsTimorPCrete), new[] { Consts.ModelType_Lov.TIMOR_PLAIN_CRETE.Key, Consts.ModelType_Lov.TIMOR_PLAIN_CRETE_FOURBUTTON.Key } },
            { nameof(IsTimorPCreteStandard), new[] { Consts.ModelType_Lov.TIMOR_PLAIN_CRETE.Key } },
            { nameof(IsTimorFourButtonMOR), new[] { Consts.ModelType_Lov.TIMOR_PLAIN_CRETE_FOURBUTTON.Key } },
            { nameof(IsAndorraP), new[] { Consts.ModelType_Lov.ANDORRA_PLAIN.Key, Consts.ModelType_Lov.ANDORRA_PLAIN_REFRESH.Key } },
            { nameof(IsAndorraPRefresh), new[] { Consts.ModelType_Lov.ANDORRA_PLAIN_REFRESH.Key } },
            { nameof(IsBali), new[] { Consts.ModelType_Lov.BALI_DISPLAY.Key, Consts.ModelType_Lov.BALI_DISPLAY_REFRESH.Key } },
            { nameof(IsTahiti), new[] { Consts.ModelType_Lov.TAHITI.Key } },
            { nameof(IsTahitiPlus), new[] { Consts.ModelType_Lov.TAHITI_PLUS.Key } },
            { nameof(IsBaliP), new[] { Consts.ModelType_Lov.BALI_NUMERIC.Key, Consts.ModelType_Lov.BALI_NUMERIC_REFRESH.Key } },
            { nameof(IsTahitiP), new[] { Consts.ModelType_Lov.TAHITI_PLAIN.Key } },
            { nameof(IsAndorra), new[] { Consts.ModelType_Lov.ANDORRA_DISPLAY.Key, Consts.ModelType_Lov.ANDORRA_DISPLAY_REFRESH.Key } },
            { nameof(IsMalta), new[] { Consts.ModelType_Lov.MALTA.Key, Consts.ModelType_Lov.MALTA_REFRESH.Key } },
            { nameof(IsMaltaRefresh), new[] { Consts.ModelType_Lov.MALTA_REFRESH.Key } },
            { nameof(IsBandit), new[] { Consts.ModelType_Lov.BANDIT.Key } },
            { nameof(IsSubModelCSA), new[] { Consts.ModelType_Lov.BELIZE_CSA.Key, Consts.ModelType_Lov.BELIZECSA_REFRESH.Key, Consts.ModelType_Lov.PHOENIX_NEO_CSA.Key } },
            { nameof(IsSubModelAtex), new[] { Consts.ModelType_Lov.BELIZE_ATEX_DISPLAY.Key, Consts.ModelType_Lov.BELIZE_ATEX_PLAIN.Key } },
            { nameof(IsAndros), new[] { Consts.ModelType_Lov.ANDROS.Key } },
            { nameof(IsCypher), new[] { Consts.ModelType_Lov.CYPHER.Key } },
            { nameof(IsAbaco), new[] { Consts.ModelType_Lov.ABACO.Key } },
            { nameof(IsInagua), new[] { Consts.ModelType_Lov.INAGUA.Key } },
            { nameof(IsTonga), new[] { Consts.ModelType_Lov.TONGA_DISPLAY.Key } },
            { nameof(IsTongaP), new[] { Consts.ModelType_Lov.TONGA_PLAIN.Key } },
            { nameof(IsTongaPlus), new[] { Consts.ModelType_Lov.TONGA_PLUS.Key } },
            { nameof(IsBermuda), new[] { Consts.ModelType_Lov.BERMUDA_DISPLAY.Key } },
            { nameof(IsBermudaLK), new[] { Consts.ModelType_Lov.BERMUDA_LIMITED_KEYPAD.Key } },
            { nameof(IsBermudaP), new[] { Consts.ModelType_Lov.BERMUDA_PLAIN.Key } },
            { nameof(IsBermudaRefresh), new[] { Consts.ModelType_Lov.BERMUDA_DISPLAY_REFRESH.Key } },
            { nameof(IsBermudaLKRefresh), new[] { Consts.ModelType_Lov.BERMUDA_LIMITED_KEYPAD_REFRESH.Key } },
            { nameof(IsBermudaPRefresh), new[] { Consts.ModelType_Lov.BERMUDA_PLAIN_REFRESH.Key } },
            { nameof(IsBelizeSTD), new[] { Consts.ModelType_Lov.BELIZE_DISPLAY_STD.Key, Consts.ModelType_Lov.BELIZE_DISPLAY_STD_REFRESH.Key } },
            { nameof(IsBelizePSTD), new[] { Consts.ModelType_Lov.BELIZE_PLAIN_STD.Key, Consts.ModelType_Lov.BELIZE_PLAIN_STD_REFRESH.Key } },
            { nameof(IsMackenzie), new[] { Consts.ModelType_Lov.MACKENZIE.Key } },
            { nameof(IsRajangFK), new[] { Consts.ModelType_Lov.RAJANGFK.Key } },
            { nameof(IsRajangP), new[] { Consts.ModelType_Lov.RAJANGP.Key } },
            { nameof(IsRajang_Basic), new[] { Consts.ModelType_Lov.RAJANG_BASIC.Key } },
            { nameof(IsNileP), new[] { Consts.ModelType_Lov.NILEP.Key } },
            { nameof(IsZambeziFK), new[] { Consts.ModelType_Lov.ZAMBEZIFK.Key } },
            { nameof(IsZambeziP), new[] { Consts.ModelType_Lov.ZAMBEZIP.Key } },
            { nameof(IsDanubeD), new[] { Consts.ModelType_Lov.DANUBED.Key } },
            { nameof(IsDanubeP), new[] { Consts.ModelType_Lov.DANUBEP.Key } },
        };

        /// <summary>
        /// The type initializer runs once, before the first instance is created or a static member
        /// is used. That ordering guarantees the base sets are in HashCache before any predicate
        /// calls GetHashSet.
        /// </summary>
        static DeviceRelatedUtility()
        {
            // The whole dictionary goes in one batch. The string literals in the predicate bodies,
            // such as "IsNeo", must equal these nameof keys exactly. Renaming a method changes its
            // nameof key but not the literal in its own body.
            HashCache.InitializeBatchOfItems(_modelTypesPerModels);
        }

        /// <summary>
        /// Pattern shared by every base predicate: fetch the set stored under the method's own name
        /// and test the record's ModelType against it. For IsNeo, the set holds the Neo display
        /// standard, CSA and CSA refresh keys.
        /// </summary>
        public bool IsNeo(IRecord virtualRadioModelSet)
        {
            // GetHashSet can be called directly because the static constructor has already stored
            // this key. Composites use TryGetHashSet instead, because their sets do not exist
            // until the first union is requested.
            HashSet<string> validModels = HashCache.GetHashSet("IsNeo");
            // Any exception for an unknown model type comes from IsModelTypeWithinValueList, not
            // from this method.
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Plain counterpart of IsNeo; its set holds only NEO_PLAIN.
        /// </summary>
        public bool IsNeoP(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsNeoP");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Accepts only MORPHEUS_DISPLAY. IsMorpheusP holds the numeric key, and both feed the
        /// mobile subscriber union.
        /// </summary>
        public bool IsMorpheus(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsMorpheus");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsMorpheusP(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsMorpheusP");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// The Phoenix Neo set mirrors IsNeo: display standard, CSA and CSA refresh.
        /// IsPhoenixPortable and IsPhoenix both union it.
        /// </summary>
        public bool IsPhoenixNeo(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsPhoenixNeo");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsPhoenixNeoP(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsPhoenixNeoP");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Composite: the union of the IsPhoenixNeo and IsPhoenixNeoP sets, held under its own key.
        /// </summary>
        public bool IsPhoenixPortable(IRecord virtualRadioModelSet)
        {
            const string CacheKey = "IsPhoenixPortable";
            // On the first call TryGetHashSet misses, and HashCache is asked to union the named
            // base sets under CacheKey. Either branch's set then reaches the same membership test.
            // CacheKey is a name absent from the base table.
            var validModels = HashCache.TryGetHashSet(CacheKey, out var cachedModelTypes)
                ? cachedModelTypes
                : HashCache.UnionItemsAndGetHashSet(CacheKey, new[] { nameof(IsPhoenixNeo), nameof(IsPhoenixNeoP) });
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Accepts only PHOENIX_MORPHEUS_DISPLAY. IsPhoenix and IsDisplay both include it.
        /// </summary>
        public bool IsPhoenixMorpheus(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsPhoenixMorpheus");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsPhoenixMorpheusP(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsPhoenixMorpheusP");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Widest Belize set: display standard and its refresh, CSA and CSA refresh, ATEX display,
        /// the three- and four-button MOR display keys, BELIZEINMETRO and BELIZEMSHA. IsBelizeSTD,
        /// IsBelizeThreeButtonMOR and IsBelizeFourButtonMOR each test a subset of these keys.
        /// </summary>
        public bool IsBelizeFK(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsBelizeFK");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Covers the limited-keypad key, its refresh and the reunion refresh. IsBelizeLKLegacy
        /// takes the first of these three keys and IsBelizeLKRefresh the other two, so together
        /// they cover the same names as this set.
        /// </summary>
        public bool IsBelizeLK(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsBelizeLK");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsBelizeLKRefresh(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsBelizeLKRefresh");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsBelizeLKLegacy(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsBelizeLKLegacy");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Plain Belize keys: standard and refresh, both reunion keys, ATEX plain and the plain
        /// three- and four-button MOR keys. BELIZE_THREE_BUTTON_MOR_REFRESH is not here; among base
        /// sets only IsBelizePThreeButtonMorRefresh holds it.
        /// </summary>
        public bool IsBelizeP(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsBelizeP");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Spans both plain reunion keys and the limited-keypad reunion refresh, so it overlaps
        /// both IsBelizeP and IsBelizeLK.
        /// </summary>
        public bool IsBelizeReunion(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsBelizeReunion");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Holds just the limited-keypad reunion refresh key, which IsBelizeLK, IsBelizeLKRefresh
        /// and IsBelizeReunion also contain.
        /// </summary>
        public bool IsBelizeLKReunion(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsBelizeLKReunion");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsBelizeThreeButtonMOR(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsBelizeThreeButtonMOR");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsBelizeFourButtonMOR(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsBelizeFourButtonMOR");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsBelizePThreeButtonMOR(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsBelizePThreeButtonMOR");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsBelizePFourButtonMOR(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsBelizePFourButtonMOR");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Only base set holding BELIZE_THREE_BUTTON_MOR_REFRESH. It joins IsPortableSubscriber and
        /// IsSubModelThreeFourButtonMOR.
        /// </summary>
        public bool IsBelizePThreeButtonMorRefresh(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsBelizePThreeButtonMorRefresh");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Accepts TIMOR_PLAIN only. The refresh and Crete variants have sets of their own, and the
        /// portable and light unions name all three.
        /// </summary>
        public bool IsTimorP(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsTimorP");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsTimorPRefresh(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsTimorPRefresh");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Holds both Crete keys, standard and four-button. IsTimorPCreteStandard and
        /// IsTimorFourButtonMOR each accept one of them.
        /// </summary>
        public bool IsTimorPCrete(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsTimorPCrete");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsTimorPCreteStandard(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsTimorPCreteStandard");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsTimorFourButtonMOR(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsTimorFourButtonMOR");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Includes ANDORRA_PLAIN_REFRESH, so a model accepted by IsAndorraPRefresh is also
        /// accepted here.
        /// </summary>
        public bool IsAndorraP(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsAndorraP");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsAndorraPRefresh(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsAndorraPRefresh");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Bali display and display refresh. IsBaliLMTSYS answers through this same set.
        /// </summary>
        public bool IsBali(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsBali");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsTahiti(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsTahiti");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Record overload: decides from ModelType via the TAHITI_PLUS set.
        /// </summary>
        public bool IsTahitiPlus(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsTahitiPlus");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// String overload: tests a raw model number against _regexTahitiPlus rather than a
        /// record's ModelType, so the unknown-model check does not apply.
        /// </summary>
        public bool IsTahitiPlus(string modelNumber)
        {
            return _regexTahitiPlus.IsMatch(modelNumber);
        }

        /// <summary>
        /// Decides from the RS_MODELNUM text via _regexZambezi, unlike IsZambeziFK and IsZambeziP,
        /// which read ModelType. It never passes through IsModelTypeWithinValueList.
        /// </summary>
        public bool IsZambezi(IRecord virtualRadioModelSet)
        {
            string modelNumber = (virtualRadioModelSet.GetField("RS_MODELNUM") as IStrField).Value;
            return _regexZambezi.IsMatch(modelNumber);
        }

        public bool IsBaliP(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsBaliP");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsTahitiP(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsTahitiP");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsAndorra(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsAndorra");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Holds MALTA and MALTA_REFRESH, so IsMaltaRefresh tests a subset of it.
        /// </summary>
        public bool IsMalta(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsMalta");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsMaltaRefresh(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsMaltaRefresh");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// True when either subscriber union accepts the model. The mobile test runs first and the
        /// portable test only when it fails; either can throw for an unknown model type.
        /// </summary>
        public bool IsSubscriber(IRecord virtualRadioModelSet)
        {
            return IsMobileSubscriber(virtualRadioModelSet) || IsPortableSubscriber(virtualRadioModelSet);
        }

        /// <summary>
        /// Bandit is in neither subscriber union. It joins IsBanditOrParadiseRepeater and both
        /// flash-size repeater checks.
        /// </summary>
        public bool IsBandit(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsBandit");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Crosses families: the two Belize CSA keys and PHOENIX_NEO_CSA. The Neo CSA keys and
        /// PHOENIX_NEO_CSA_REFRESH are not in it.
        /// </summary>
        public bool IsSubModelCSA(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsSubModelCSA");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// ATEX display and ATEX plain. Both keys also sit in the IsBelizeFK and IsBelizeP sets
        /// respectively.
        /// </summary>
        public bool IsSubModelAtex(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsSubModelAtex");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsMackenzie(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsMackenzie");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsRajangFK(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsRajangFK");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsRajangP(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsRajangP");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsRajang_Basic(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsRajang_Basic");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Composite over the full-keypad, plain and basic Rajang sets.
        /// </summary>
        public bool IsRajang(IRecord virtualRadioModelSet)
        {
            const string CacheKey = "IsRajang";
            var validModels = HashCache.TryGetHashSet(CacheKey, out var cachedModelTypes)
                ? cachedModelTypes
                : HashCache.UnionItemsAndGetHashSet(CacheKey, new[] { nameof(IsRajangFK), nameof(IsRajangP), nameof(IsRajang_Basic) });
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// ModelType-based. IsAnalogNileP instead checks a model number string against
        /// _regexNilePAnalog.
        /// </summary>
        public bool IsNileP(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsNileP");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Regex-only test of the given string. Records and ModelType are not consulted.
        /// </summary>
        public bool IsAnalogNileP(string modelNumber)
        {
            return _regexNilePAnalog.IsMatch(modelNumber);
        }

        public bool IsZambeziFK(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsZambeziFK");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsZambeziP(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsZambeziP");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsDanubeD(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsDanubeD");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsDanubeP(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsDanubeP");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Union of the Cypher, Abaco, Andros and Inagua sets. Bandit is not in it, so
        /// Is32MRepeater tests IsBandit alongside it.
        /// </summary>
        public bool IsRepeater(IRecord virtualRadioModelSet)
        {
            const string CacheKey = "IsRepeater";
            var validModels = HashCache.TryGetHashSet(CacheKey, out var cachedModelTypes)
                ? cachedModelTypes
                : HashCache.UnionItemsAndGetHashSet(CacheKey, new[] { nameof(IsCypher), nameof(IsAbaco), nameof(IsAndros), nameof(IsInagua) });
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Same members as IsRepeater except that Bandit takes the place of Cypher.
        /// </summary>
        public bool IsBanditOrParadiseRepeater(IRecord virtualRadioModelSet)
        {
            const string CacheKey = "IsBanditOrParadiseRepeater";
            var validModels = HashCache.TryGetHashSet(CacheKey, out var cachedModelTypes)
                ? cachedModelTypes
                : HashCache.UnionItemsAndGetHashSet(CacheKey, new[] { nameof(IsBandit), nameof(IsAbaco), nameof(IsAndros), nameof(IsInagua) });
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsAndros(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsAndros");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsCypher(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsCypher");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsAbaco(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsAbaco");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsInagua(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsInagua");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsTonga(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsTonga");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsTongaP(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsTongaP");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Tonga display and plain only; TONGA_PLUS is outside this union and is tested by
        /// IsTongaPlus.
        /// </summary>
        public bool IsAnyTonga(IRecord virtualRadioModelSet)
        {
            const string CacheKey = "IsAnyTonga";
            var validModels = HashCache.TryGetHashSet(CacheKey, out var cachedModelTypes)
                ? cachedModelTypes
                : HashCache.UnionItemsAndGetHashSet(CacheKey, new[] { nameof(IsTonga), nameof(IsTongaP) });
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Node overload: takes the first VirtualRadioModel record at the node's top level and
        /// defers to the record overload.
        /// </summary>
        public bool IsAnyTonga(INode node)
        {
            var virtualRadioModelSet = GetVirtualRadioModelSet(node);
            return IsAnyTonga(virtualRadioModelSet);
        }

        /// <summary>
        /// Reads RS_MODELNUM through GetChildNotNull. A null or empty model number gives false
        /// before the regex runs.
        /// </summary>
        public bool IsTongaCpc(IRecord virtualRadioModelSet)
        {
            string modelNumber = virtualRadioModelSet.GetChildNotNull<IStrField>("RS_MODELNUM").Value;
            return !string.IsNullOrEmpty(modelNumber) && _regexTongaCpc.IsMatch(modelNumber);
        }

        public bool IsTongaPlus(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsTongaPlus");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsBermuda(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsBermuda");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsBermudaLK(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsBermudaLK");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsBermudaP(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsBermudaP");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsBermudaRefresh(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsBermudaRefresh");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsBermudaLKRefresh(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsBermudaLKRefresh");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsBermudaPRefresh(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsBermudaPRefresh");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Union of all six Bermuda sets: display, limited keypad and plain, each with its refresh.
        /// </summary>
        public bool IsAnyBermuda(IRecord virtualRadioModelSet)
        {
            const string CacheKey = "IsAnyBermuda";
            var validModels = HashCache.TryGetHashSet(CacheKey, out var cachedModelTypes)
                ? cachedModelTypes
                : HashCache.UnionItemsAndGetHashSet(CacheKey, new[] { nameof(IsBermuda), nameof(IsBermudaLK), nameof(IsBermudaP), nameof(IsBermudaRefresh), nameof(IsBermudaLKRefresh), nameof(IsBermudaPRefresh) });
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Belize display standard and its refresh; a subset of IsBelizeFK.
        /// </summary>
        public bool IsBelizeSTD(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsBelizeSTD");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Reads a stored bool field of the same name rather than a model-type set. IsCbZone pairs
        /// it with the EMEA region check.
        /// </summary>
        public bool IsSubModelCBZone(IRecord virtualRadioModelSet)
        {
            return GetBoolValue(virtualRadioModelSet, "IsSubModelCBZone");
        }

        /// <summary>
        /// Stored bool field, read through GetBoolValue like IsSubModelCBZone.
        /// </summary>
        public bool IsTongaASIndonesia(IRecord virtualRadioModelSet)
        {
            return GetBoolValue(virtualRadioModelSet, "IsTongaASIndonesia");
        }

        /// <summary>
        /// Answers exactly as IsBali does; no separate set or field is consulted.
        /// </summary>
        public bool IsBaliLMTSYS(IRecord virtualRadioModelSet)
        {
            return IsBali(virtualRadioModelSet);
        }

        /// <summary>
        /// Belize plain standard and its refresh; a subset of IsBelizeP.
        /// </summary>
        public bool IsBelizePSTD(IRecord virtualRadioModelSet)
        {
            HashSet<string> validModels = HashCache.GetHashSet("IsBelizePSTD");
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Union of the Belize MOR sets, display and plain, plus the plain three-button MOR refresh
        /// set.
        /// </summary>
        public bool IsSubModelThreeFourButtonMOR(IRecord virtualRadioModelSet)
        {
            const string CacheKey = "IsSubModelThreeFourButtonMOR";
            var validModels = HashCache.TryGetHashSet(CacheKey, out var cachedModelTypes)
                          ? cachedModelTypes
                          : HashCache.UnionItemsAndGetHashSet(CacheKey, new[] {
                                                                     nameof(IsBelizePFourButtonMOR), nameof(IsBelizePThreeButtonMOR), nameof(IsBelizeThreeButtonMOR),
                                                                     nameof(IsBelizeFourButtonMOR), nameof(IsBelizeFourButtonMOR), nameof(IsBelizePThreeButtonMorRefresh) });
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Union over the Timor plain variants, the Tahiti and Tahiti plain sets, Tonga display and
        /// plain, and all six Bermuda sets.
        /// </summary>
        public bool IsParadiseLight(IRecord virtualRadioModelSet)
        {
            const string CacheKey = "IsParadiseLight";
            var validModels = HashCache.TryGetHashSet(CacheKey, out var cachedModelTypes)
                ? cachedModelTypes
                : HashCache.UnionItemsAndGetHashSet(CacheKey, new[] { nameof(IsTimorP), nameof(IsTimorPRefresh), nameof(IsTimorPCrete), nameof(IsTahiti), nameof(IsTahitiP), nameof(IsTonga), nameof(IsTongaP),
                                                           nameof(IsBermuda), nameof(IsBermudaLK), nameof(IsBermudaP), nameof(IsBermudaRefresh), nameof(IsBermudaLKRefresh), nameof(IsBermudaPRefresh) });
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Largest union. Together with IsMobileSubscriber it makes up IsSubscriber. Bali, Tahiti
        /// and the Morpheus lines are in the mobile union instead.
        /// </summary>
        public bool IsPortableSubscriber(IRecord virtualRadioModelSet)
        {
            const string CacheKey = "IsPortableSubscriber";
            var validModels = HashCache.TryGetHashSet(CacheKey, out var cachedModelTypes)
                ? cachedModelTypes
                : HashCache.UnionItemsAndGetHashSet(CacheKey, new[] { nameof(IsNeo), nameof(IsNeoP), nameof(IsPhoenixNeo), nameof(IsPhoenixNeoP), nameof(IsBelizeFK), nameof(IsBelizeLK), nameof(IsBelizeP), nameof(IsAndorra), nameof(IsAndorraP), nameof(IsMalta),
                                                           nameof(IsTimorP), nameof(IsTimorPRefresh), nameof(IsTimorPCrete), nameof(IsTonga), nameof(IsTongaP), nameof(IsBermuda), nameof(IsBermudaLK), nameof(IsBermudaP), nameof(IsBermudaRefresh), nameof(IsBermudaLKRefresh), nameof(IsBermudaPRefresh),
                                                           nameof(IsTongaPlus), nameof(IsBelizePThreeButtonMorRefresh), nameof(IsMackenzie), nameof(IsRajangFK), nameof(IsRajangP), nameof(IsRajang_Basic), nameof(IsNileP), nameof(IsZambeziFK), nameof(IsZambeziP), nameof(IsDanubeD), nameof(IsDanubeP) });
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Mobile side of IsSubscriber: Morpheus and Phoenix Morpheus with their numeric variants,
        /// plus Bali, Tahiti and Tahiti Plus.
        /// </summary>
        public bool IsMobileSubscriber(IRecord virtualRadioModelSet)
        {
            const string CacheKey = "IsMobileSubscriber";
            var validModels = HashCache.TryGetHashSet(CacheKey, out var cachedModelTypes)
                            ? cachedModelTypes
                            : HashCache.UnionItemsAndGetHashSet(CacheKey, new[] { nameof(IsMorpheus), nameof(IsMorpheusP), nameof(IsPhoenixMorpheus), nameof(IsPhoenixMorpheusP),
                                                                        nameof(IsBali), nameof(IsBaliP), nameof(IsTahiti), nameof(IsTahitiP), nameof(IsTahitiPlus) });
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Display-capable union. GetSpecialChannelPoolCapacity uses it to choose 160 channels over
        /// 64.
        /// </summary>
        public bool IsDisplay(IRecord virtualRadioModelSet)
        {
            const string CacheKey = "IsDisplay";
            var validModels = HashCache.TryGetHashSet(CacheKey, out var cachedModelTypes)
                ? cachedModelTypes
                : HashCache.UnionItemsAndGetHashSet(CacheKey, new[] { nameof(IsNeo), nameof(IsMorpheus), nameof(IsPhoenixNeo), nameof(IsPhoenixMorpheus), nameof(IsBelizeFK), nameof(IsBelizeLK), nameof(IsBali),
                                                           nameof(IsAndorra), nameof(IsMalta), nameof(IsTahiti), nameof(IsTahitiPlus), nameof(IsBermuda), nameof(IsBermudaLK), nameof(IsBermudaRefresh),
                                                           nameof(IsBermudaLKRefresh), nameof(IsTonga), nameof(IsTongaPlus), nameof(IsMackenzie), nameof(IsRajangFK), nameof(IsZambeziFK), nameof(IsDanubeD) });
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Plain models that this code groups under language-pack support: Belize plain, Bali
        /// numeric, Rajang plain and Rajang basic.
        /// </summary>
        public bool NonDisplayWithLanguagePack(IRecord virtualRadioModelSet)
        {
            const string CacheKey = "NonDisplayWithLanguagePack";
            var validModels = HashCache.TryGetHashSet(CacheKey, out var cachedModelTypes)
                ? cachedModelTypes
                : HashCache.UnionItemsAndGetHashSet(CacheKey, new[] { nameof(IsBelizeP), nameof(IsBaliP), nameof(IsRajangP), nameof(IsRajang_Basic) });
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Full-keypad union: Bali, Belize FK, Malta, Tahiti, Tahiti Plus, Rajang FK and Zambezi
        /// FK.
        /// </summary>
        public bool HasFullKeypad(IRecord virtualRadioModelSet)
        {
            const string CacheKey = "HasFullKeypad";
            var validModels = HashCache.TryGetHashSet(CacheKey, out var cachedModelTypes)
                ? cachedModelTypes
                : HashCache.UnionItemsAndGetHashSet(CacheKey, new[] { nameof(IsBali), nameof(IsBelizeFK), nameof(IsMalta), nameof(IsTahiti), nameof(IsTahitiPlus), nameof(IsRajangFK), nameof(IsZambeziFK) });
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Tier A: Andorra display and plain, Tonga Plus and Nile P.
        /// </summary>
        public bool IsParadiseTierA(IRecord virtualRadioModelSet)
        {
            const string CacheKey = "IsParadiseTierA";
            var validModels = HashCache.TryGetHashSet(CacheKey, out var cachedModelTypes)
                ? cachedModelTypes
                : HashCache.UnionItemsAndGetHashSet(CacheKey, new[] { nameof(IsAndorra), nameof(IsAndorraP), nameof(IsTongaPlus), nameof(IsNileP) });
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Tier B: the Belize, Bali, Tahiti and Rajang sets.
        /// </summary>
        public bool IsParadiseTierB(IRecord virtualRadioModelSet)
        {
            const string CacheKey = "IsParadiseTierB";
            var validModels = HashCache.TryGetHashSet(CacheKey, out var cachedModelTypes)
                          ? cachedModelTypes
                          : HashCache.UnionItemsAndGetHashSet(CacheKey, new[] { nameof(IsBelizeFK), nameof(IsBelizeLK), nameof(IsBelizeP), nameof(IsBali), nameof(IsBaliP), nameof(IsTahiti), nameof(IsTahitiP), nameof(IsTahitiPlus), nameof(IsRajangFK), nameof(IsRajangP), nameof(IsRajang_Basic) });
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Paradise union that leaves out every Tahiti set, while keeping Andorra, Malta, Tonga
        /// Plus and the Rajang, Nile, Zambezi and Danube sets.
        /// </summary>
        public bool IsParadiseNonTahitiPlus(IRecord virtualRadioModelSet)
        {
            const string CacheKey = "IsParadiseNonTahitiPlus";
            var validModels = HashCache.TryGetHashSet(CacheKey, out var cachedModelTypes)
                  ? cachedModelTypes
                  : HashCache.UnionItemsAndGetHashSet(CacheKey, new[] {
                                                         nameof(IsBelizeFK), nameof(IsBelizeLK), nameof(IsBelizeP), nameof(IsBali), nameof(IsBaliP), nameof(IsAndorra), nameof(IsAndorraP), nameof(IsMalta), nameof(IsTongaPlus),
                                                         nameof(IsRajangFK), nameof(IsRajangP), nameof(IsRajang_Basic), nameof(IsNileP), nameof(IsZambeziFK), nameof(IsZambeziP), nameof(IsDanubeD), nameof(IsDanubeP) });
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// A union over a single base set, Mackenzie, kept under its own cache key.
        /// </summary>
        public bool IsParadisePrime(IRecord virtualRadioModelSet)
        {
            const string CacheKey = "IsParadisePrime";
            var validModels = HashCache.TryGetHashSet(CacheKey, out var cachedModelTypes)
                ? cachedModelTypes
                : HashCache.UnionItemsAndGetHashSet(CacheKey, new[] { nameof(IsMackenzie) });
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsParadiseTahiti(IRecord virtualRadioModelSet)
        {
            const string CacheKey = "IsParadiseTahiti";
            var validModels = HashCache.TryGetHashSet(CacheKey, out var cachedModelTypes)
                ? cachedModelTypes
                : HashCache.UnionItemsAndGetHashSet(CacheKey, new[] { nameof(IsTahiti), nameof(IsTahitiP), nameof(IsTahitiPlus) });
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Advanced channel-inhibit models. IsBasicModelForChannelInhibit lists the Bermuda and
        /// Tonga sets for the basic case.
        /// </summary>
        public bool IsAdvancedModelForChannelInhibit(IRecord virtualRadioModelSet)
        {
            const string CacheKey = "IsAdvancedModelForChannelInhibit";
            var validModels = HashCache.TryGetHashSet(CacheKey, out var cachedModelTypes)
                ? cachedModelTypes
                : HashCache.UnionItemsAndGetHashSet(CacheKey, new[] { nameof(IsBali), nameof(IsBelizeFK), nameof(IsBelizeLK), nameof(IsMalta), nameof(IsTahiti), nameof(IsTahitiPlus), nameof(IsMackenzie), nameof(IsRajangFK) });
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        public bool IsBasicModelForChannelInhibit(IRecord virtualRadioModelSet)
        {
            const string CacheKey = "IsBasicModelForChannelInhibit";
            var validModels = HashCache.TryGetHashSet(CacheKey, out var cachedModelTypes)
              ? cachedModelTypes
              : HashCache.UnionItemsAndGetHashSet(CacheKey, new[] { nameof(IsBermuda), nameof(IsBermudaLK), nameof(IsBermudaRefresh), nameof(IsBermudaLKRefresh), nameof(IsTonga) });
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// GetRadioIdentitySet and GetVirtualRadioModelSet return IRecord, so this call binds to
        /// the private record overload, not the IRecSet one.
        /// </summary>
        public bool Is32MRepeater(INode node)
        {
            return Is32MRepeater(GetRadioIdentitySet(node), GetVirtualRadioModelSet(node));
        }

        public bool Is8MRepeater(INode node)
        {
            return Is8MRepeater(GetRadioIdentitySet(node), GetVirtualRadioModelSet(node));
        }

        /// <summary>
        /// Is32MRepeater for the Radios and VirtualRadioModel sets given, read from their records.
        /// </summary>
        public bool Is32MRepeater(IRecSet radios, IRecSet virtualRadioModel)
        {
            // Only the first record of each set is examined; any further records are ignored.
            return Is32MRepeater(radios[0], virtualRadioModel[0]);
        }

        /// <summary>
        /// Is8MRepeater for the Radios and VirtualRadioModel sets given, read from their records.
        /// </summary>
        public bool Is8MRepeater(IRecSet radios, IRecSet virtualRadioModel)
        {
            return Is8MRepeater(radios[0], virtualRadioModel[0]);
        }

        /// <summary>
        /// Requires a repeater model, meaning the IsRepeater union or Bandit, and a radio whose
        /// CS_FLASH_SIZE equals the 32M key. The model test runs first, so the flash field is read
        /// only for repeater models.
        /// </summary>
        private bool Is32MRepeater(IRecord radio, IRecord model)
        {
            return (IsRepeater(model) || IsBandit(model))
                && IsExpectRepeater(radio, Consts.CS_FLASH_SIZE_Lov.FlashSize_32M.Key);
        }

        /// <summary>
        /// The 8M variant narrows the model side to Cypher or Bandit, with the same flash-size
        /// check against the 8M key.
        /// </summary>
        private bool Is8MRepeater(IRecord radio, IRecord model)
        {
            return (IsCypher(model) || IsBandit(model))
                && IsExpectRepeater(radio, Consts.CS_FLASH_SIZE_Lov.FlashSize_8M.Key);
        }

        /// <summary>
        /// Exact string comparison against one band key. A record without a Band field makes
        /// GetBand return null, so the result is false.
        /// </summary>
        public bool IsVHF(IRecord virtualRadioModelSet)
        {
            string band = GetBand(virtualRadioModelSet);
            return band == Consts.Band_Lov.BAND_VHF.Key;
        }

        public bool IsUHF(IRecord virtualRadioModelSet)
        {
            string band = GetBand(virtualRadioModelSet);
            return band == Consts.Band_Lov.BAND_UHF.Key;
        }

        /// <summary>
        /// Accepts four UHF keys: plain, B2, wide band and 480. IsUHF accepts only the first of
        /// these.
        /// </summary>
        public bool IsAllUHF(IRecord virtualRadioModelSet)
        {
            string band = GetBand(virtualRadioModelSet);
            return band == Consts.Band_Lov.BAND_UHF.Key
                || band == Consts.Band_Lov.BAND_UHFB2.Key
                || band == Consts.Band_Lov.BAND_UHFWB.Key
                || band == Consts.Band_Lov.BAND_UHF480.Key;
        }

        public bool Is800(IRecord virtualRadioModelSet)
        {
            string band = GetBand(virtualRadioModelSet);
            return band == Consts.Band_Lov.BAND_800.Key;
        }

        public bool Is900(IRecord virtualRadioModelSet)
        {
            string band = GetBand(virtualRadioModelSet);
            return band == Consts.Band_Lov.BAND_900.Key;
        }

        public bool Is8900(IRecord virtualRadioModelSet)
        {
            string band = GetBand(virtualRadioModelSet);
            return band == Consts.Band_Lov.BAND_8_900.Key;
        }

        /// <summary>
        /// The null-conditional access returns null rather than throwing when the record has no
        /// Band list field. Callers compare with ==, so null fails every band match.
        /// </summary>
        public string GetBand(IRecord virtualRadioModelSet)
        {
            return virtualRadioModelSet.GetField<IListField>("Band")?.Value;
        }

        /// <summary>
        /// Same null behaviour as GetBand, for the RS_RGNID region list field.
        /// </summary>
        public string GetRegion(IRecord virtualRadioModelSet)
        {
            return virtualRadioModelSet.GetField<IListField>("RS_RGNID")?.Value;
        }

        /// <summary>
        /// Union of the four Phoenix sets, Neo and Morpheus with their plain and numeric variants.
        /// </summary>
        public bool IsPhoenix(IRecord virtualRadioModelSet)
        {
            const string CacheKey = "IsPhoenix";
            var validModels = HashCache.TryGetHashSet(CacheKey, out var cachedModelTypes)
                ? cachedModelTypes
                : HashCache.UnionItemsAndGetHashSet(CacheKey, new[] { nameof(IsPhoenixMorpheus), nameof(IsPhoenixMorpheusP), nameof(IsPhoenixNeo), nameof(IsPhoenixNeoP) });
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// Bandit and Andros are decided from region and band: true only for the NA region on plain
        /// UHF or VHF. Example: an Andros record with region NA and band UHF gives true, but the
        /// same record on BAND_UHFB2 gives false, because the wider IsAllUHF list is not used here.
        /// Every other model reads its stored IsNA25KhzModel bool.
        /// </summary>
        public bool IsNA25KhzModel(INode node)
        {
            var virtualRadioModelSet = GetVirtualRadioModelSet(node);
            // Equals is called on the constant key, so a null region from GetRegion compares false
            // instead of throwing.
            var isNa = Consts.RS_RGNID_Lov.NA.Key.Equals(GetRegion(virtualRadioModelSet), StringComparison.Ordinal);
            var band = GetBand(virtualRadioModelSet);
            // Bandit is tested before Andros, and both tests can throw for an unknown model type
            // before the stored-field fallback is reached.
            if (IsBandit(virtualRadioModelSet))
            {
                if (isNa && (band == Consts.Band_Lov.BAND_UHF.Key || band == Consts.Band_Lov.BAND_VHF.Key))
                {
                    return true;
                }

                return false;
            }
            else if (IsAndros(virtualRadioModelSet))
            {
                if (isNa && (band == Consts.Band_Lov.BAND_UHF.Key || band == Consts.Band_Lov.BAND_VHF.Key))
                {
                    return true;
                }

                return false;
            }

            // Reached for every model that is neither Bandit nor Andros.
            return GetBoolValue(virtualRadioModelSet, "IsNA25KhzModel");
        }

        /// <summary>
        /// Null or empty aliases fail at once; otherwise the whole string must match
        /// _regexTongaAlias.
        /// </summary>
        public bool IsTongaAliasValid(string alias)
        {
            return !string.IsNullOrEmpty(alias) && _regexTongaAlias.IsMatch(alias);
        }

        /// <summary>
        /// Reads CS_FLASH_SIZE from the radio's device info through FieldValueRelatedUtil, casts it
        /// to IListField and compares its value with expect by string equality.
        /// </summary>
        private static bool IsExpectRepeater(IRecord radio, string expect)
        {
            bool res = false;
            if ((FieldValueRelatedUtil.GetDeviceInfoFieldFromRadioRecord(radio, "CS_FLASH_SIZE") as IListField).Value == expect)
            {
                res = true;
            }

            return res;
        }

        /// <summary>
        /// GetFieldNotNull&lt;IBoolField&gt; supplies the stored flag. The field name is passed in,
        /// and callers use the predicate's own name.
        /// </summary>
        private static bool GetBoolValue(IRecord virtualRadioModelSet, string field)
        {
            return virtualRadioModelSet.GetFieldNotNull<IBoolField>(field).Value;
        }

        /// <summary>
        /// Single gate for every set-based predicate. It returns whether ModelType is in
        /// applicableModelTypes, but first it throws when the type is the unknown key and the
        /// record's model number belongs to a radio.
        /// </summary>
        private static bool IsModelTypeWithinValueList(IRecord virtualRadioModelSet, HashSet<string> applicableModelTypes)
        {
            string modelType = virtualRadioModelSet.GetChildNotNull<IListField>("ModelType").Value;
            bool shouldThrow = false;
            string modelInfo = string.Empty;

            // A case-insensitive match on the unknown key starts the diagnostic path; any other
            // type goes straight to Contains.
            if (Consts.ModelType_Lov.UNKNOWN.Key.Equals(modelType, StringComparison.OrdinalIgnoreCase))
            {
                // Any failure while reading RS_MODELNUM or RS_TANAPANUM is swallowed. shouldThrow
                // then stays false and the method falls back to the set lookup.
                try
                {
                    string modelNumber = virtualRadioModelSet.GetChildNotNull<IStrField>("RS_MODELNUM").Value;
                    // Model numbers matching _regexNonRadio are exempt from the exception.
                    if (!IsNonRadio(modelNumber))
                    {
                        string tanapaNumber = virtualRadioModelSet.GetChildNotNull<IStrField>("RS_TANAPANUM").Value;
                        // Example: model number A with tanapa number B gives A_B, and an empty
                        // tanapa number gives just A. An empty model number with tanapa B gives
                        // _B, because IsNonRadio returns false for empty input.
                        modelInfo = string.IsNullOrEmpty(tanapaNumber) ? modelNumber : string.Format(CultureInfo.InvariantCulture, "{0}_{1}", modelNumber, tanapaNumber);
                        // Only when both numbers are empty does modelInfo stay empty, which
                        // suppresses the throw.
                        shouldThrow = !string.IsNullOrEmpty(modelInfo);
                    }
                }
                catch { }
            }

            // The throw sits outside the try, so the empty catch cannot swallow it.
            if (shouldThrow)
            {
                throw new LegacyCommonException((CommonErrorCode)110165, modelInfo);
            }

            // Reached for known types, and for unknown ones that were exempt, had no model
            // information or could not be read.
            return applicableModelTypes.Contains(modelType);
        }

        /// <summary>
        /// Empty or null model numbers count as radios, so they never exempt a record.
        /// </summary>
        private static bool IsNonRadio(string modelNumber)
        {
            return !string.IsNullOrEmpty(modelNumber) && _regexNonRadio.IsMatch(modelNumber);
        }

        /// <summary>
        /// Returns 160 when all160ChannelPool is set, and the original maximum of zoneItems when no
        /// model record can be found for it. Otherwise it returns 160 for display models and 64 for
        /// the rest.
        /// </summary>
        public int GetSpecialChannelPoolCapacity(IRecSet zoneItems, bool all160ChannelPool)
        {
            // The name check is ordinal and case-sensitive, and any other recset name throws
            // before the flag is considered.
            if (!"ZoneItems".Equals(zoneItems.Name, StringComparison.Ordinal))
            {
                throw new LegacyCommonException((CommonErrorCode)3, "First parameter should be ZoneItems recset.");
            }

            if (all160ChannelPool)
            {
                return 160;
            }

            // The model record comes from zoneItems through DeviceRelatedUtil, not from a record
            // supplied by the caller.
            var virtualRadioModelSet = DeviceRelatedUtil.GetVirtualRadioModelSetIfExists(zoneItems);
            if (virtualRadioModelSet is null)
            {
                // With no VirtualRadioModel record, the recset's own MaxNumOriginal is returned as
                // the capacity.
                return zoneItems.MaxNumOriginal;
            }

            // IsDisplay may throw for an unknown model type, as every set test can.
            if (IsDisplay(virtualRadioModelSet))
            {
                return 160;
            }
            else
            {
                return 64;
            }
        }

        /// <summary>
        /// Gets max capacity for all normal zone(s).
        /// </summary>
        /// <param name="zoneItems">A single instance of ZoneItems recset, its parent recset should not have any value set.</param>
        /// <param name="virtualRadioModel">A single instance of VirtualRadioModel record</param>
        /// <param name="all160ChannelPool">If true the special channel pool capacity is taken as 160.</param>
        /// <returns>The pool capacity, reduced for CB zones or by the special channel pool capacity where the model requires it.</returns>
        /// <exception cref="LegacyCommonException">LegacyCommonException</exception>
        public int AllNormalZoneMaxCapacity(IRecSet zoneItems, IRecord virtualRadioModel, bool all160ChannelPool)
        {
            if (!"ZoneItems".Equals(zoneItems.Name, StringComparison.Ordinal))
            {
                throw new LegacyCommonException((CommonErrorCode)3, "First parameter should be ZoneItems recset.");
            }

            // Starts from the pool maximum of zoneItems and subtracts reserves according to the
            // model passed in. The special pool size, however, is derived from the model found
            // through zoneItems.
            var zoneMaxCapacity = zoneItems.MaxPoolNum;
            // Called before the CB branch, so its name check and model lookup run even when the CB
            // path does not use the result.
            var channelPoolCapacity = GetSpecialChannelPoolCapacity(zoneItems, all160ChannelPool);

            // CB zones are decided from the region and the stored CB flag of virtualRadioModel.
            if (IsCbZone(virtualRadioModel))
            {
                // 80 channels are reserved for the CB pool, the same figure GetZoneChannelCapacity
                // subtracts as CbChannelPoolCapacity.
                zoneMaxCapacity -= 80;
                // Example, assuming zoneItems resolves to the same model: MaxPoolNum 1000 for an
                // Andorra display model with CB zones on gives 1000 - 80 - 160 = 760, while a CB
                // Belize model keeps 920.
                if (IsAndorra(virtualRadioModel) || IsTongaPlus(virtualRadioModel))
                {
                    zoneMaxCapacity -= channelPoolCapacity;
                }

                return zoneMaxCapacity;
            }

            // Models in IsNormalZoneCapacityAsMaxModel keep the full pool; others lose the special
            // pool. Example: Andorra without CB and with MaxPoolNum 1000 gives 1000 - 160 = 840,
            // and a Belize plain model gives 1000 - 64 = 936.
            if (IsNormalZoneCapacityAsMaxModel(virtualRadioModel))
            {
                return zoneMaxCapacity;
            }
            else
            {
                return zoneMaxCapacity - channelPoolCapacity;
            }
        }

        /// <summary>
        /// Get zone and channel capacity
        /// </summary>
        /// <param name="zoneItems">ZoneItems radioset</param>
        public (int zoneMaxNum, int channelMaxNum) GetZoneChannelCapacity(INode zoneItems)
        {
            const int CbChannelPoolCapacity = 80;

            // Both records are found from the zoneItems node through DeviceRelatedUtil.
            var radioIdentity = DeviceRelatedUtil.GetRadioIdentitySet(zoneItems);
            var virtualModels = DeviceRelatedUtil.GetVirtualRadioModelSet(zoneItems);

            // Zone and channel limits come from the radio identity record's FD_MAXZNCHQTY and
            // FD_MAXCONVPERQTY integer fields.
            var zoneMaxNum = radioIdentity.GetChildNotNull<IIntegerField>("FD_MAXZNCHQTY").Value;
            var channelMaxNum = radioIdentity.GetChildNotNull<IIntegerField>("FD_MAXCONVPERQTY").Value;
            var editableZoneCapacity = zoneMaxNum;
            var editableChannelCapacity = channelMaxNum;

            // Example: 250 zones and 3000 channels on a CB-zone model give (249, 2920). Without CB
            // zones the raw values are returned unchanged.
            if (IsCbZone(virtualModels))
            {
                editableZoneCapacity -= 1; // Reserved CB zone
                editableChannelCapacity -= CbChannelPoolCapacity;
            }

            return (editableZoneCapacity, editableChannelCapacity);
        }

        /// <summary>
        /// Check if zone model in Europe and SubModel CB zone is enabled
        /// </summary>
        /// <param name="virtualRadioModel">current virtualRadioModel</param>
        public bool IsCbZone(IRecord virtualRadioModel)
        {
            string rs_rgnid = GetRegion(virtualRadioModel);
            // Both conditions must hold: the region must equal the EMEA key ordinally, and the
            // stored IsSubModelCBZone flag must be true. The region is tested first, so the bool
            // field is read only for EMEA records.
            return Consts.RS_RGNID_Lov.EMEA.Key.Equals(rs_rgnid, StringComparison.Ordinal) && IsSubModelCBZone(virtualRadioModel);
        }

        /// <summary>
        /// Models whose normal zones keep the full pool maximum: Neo, Morpheus, Belize FK and LK,
        /// Bali, Malta and Rajang FK.
        /// </summary>
        private static bool IsNormalZoneCapacityAsMaxModel(IRecord virtualRadioModelSet)
        {
            const string CacheKey = "IsNormalZoneCapacityAsMaxModel";
            var validModels = HashCache.TryGetHashSet(CacheKey, out var cachedModelTypes)
                ? cachedModelTypes
                : HashCache.UnionItemsAndGetHashSet(CacheKey, new[] { nameof(IsNeo), nameof(IsMorpheus), nameof(IsBelizeFK), nameof(IsBelizeLK), nameof(IsBali), nameof(IsMalta), nameof(IsRajangFK) });
            return IsModelTypeWithinValueList(virtualRadioModelSet, validModels);
        }

        /// <summary>
        /// The GetFirstRecordOfTopLevel variants have no null guard. The IfExists variants below
        /// return null for a null node or a missing recset.
        /// </summary>
        public IRecord GetVirtualOptionsSet(INode node)
        {
            return node.GetFirstRecordOfTopLevel("VirtualRadioOptions");
        }

        public IRecord GetVirtualRadioModelSet(INode node)
        {
            return node.GetFirstRecordOfTopLevel("VirtualRadioModel");
        }

        public IRecord GetRadioIdentitySet(INode node)
        {
            return node.GetFirstRecordOfTopLevel("Radios");
        }

        public IRecord GetVirtualOptionsSetIfExists(INode node)
        {
            if (node == null)
            {
                return null;
            }

            // The indexer runs only when the recset exists; otherwise the null-conditional yields
            // null.
            return node.GetRecSetOfTopLevel("VirtualRadioOptions")?[0];
        }

        public IRecord GetVirtualRadioModelSetIfExists(INode node)
        {
            if (node == null)
            {
                return null;
            }

            return node.GetRecSetOfTopLevel("VirtualRadioModel")?[0];
        }

        public IRecord GetRadioIdentitySetIfExists(INode node)
        {
            if (node == null)
            {
                return null;
            }

            return node.GetRecSetOfTopLevel("Radios")?[0];
        }

        public bool GetTextMsgCapable(INode node)
        {
            // Capability flags are read from the node's Radios record with
            // IsChildBoolFieldValueTrue.
            return GetRadioIdentitySet(node).IsChildBoolFieldValueTrue("CTMSG_TXTMSGEN");
        }

        public bool GetWiFiCapable(INode node)
        {
            return GetRadioIdentitySet(node).IsChildBoolFieldValueTrue("RC_WIFICHIPPRESENT");
        }

        /// <summary>
        /// isMatrixSUB picks FD_GPSCPB over GPS_GPSBITCHK. selfRadioSet reads that flag on the node
        /// itself rather than on its Radios record.
        /// </summary>
        public bool GetGPSCapable(INode node, bool isMatrixSUB, bool selfRadioSet = false)
        {
            string gpsFlag = isMatrixSUB ? "FD_GPSCPB" : "GPS_GPSBITCHK";
            if (selfRadioSet)
            {
                return node.IsBoolFieldValueTrue(gpsFlag);
            }

            return GetRadioIdentitySet(node).IsChildBoolFieldValueTrue(gpsFlag);
        }

        /// <summary>
        /// A missing VirtualRadioOptions record means false. Otherwise the string form of CFS_GPSEN
        /// counts as enabled unless it equals the disabled key, so any other option value enables
        /// GPS.
        /// </summary>
        public bool IsGpsEnabled(INode self)
        {
            var isGpsEnabled = false;
            var virtualOptionsRecord = DeviceRelatedUtil.GetVirtualOptionsSetIfExists(self);
            if (virtualOptionsRecord != null)
            {
                var rawValue = virtualOptionsRecord.GetFieldNotNull("CFS_GPSEN").GetFieldValue().ToString();
                isGpsEnabled = rawValue != Consts.CFS_FEATURE_Lov.CFS_DISABLED.Key;
            }

            return isGpsEnabled;
        }

        public bool GetOptionBoardCapable(INode node)
        {
            return GetRadioIdentitySet(node).IsChildBoolFieldValueTrue("FD_OBCPB");
        }

        public bool Get20KhzBandwidthCapable(INode node)
        {
            return GetRadioIdentitySet(node).IsChildBoolFieldValueTrue("FD_20KHZBWCPB");
        }

        /// <summary>
        /// A null record gives false. Otherwise backhaul counts as enabled when either the IPS site
        /// flag or a backhaul link mode is set.
        /// </summary>
        public bool IsDigitalbackhaulEnabled(IRecord record)
        {
            var backhaulOverCsbk = false;
            if (record != null)
            {
                var ipsSite = record.GetField<IBoolField>("DBCB_IPSCBHSITE");
                var linkMode = record.GetField<IListField>("DBCB_BACKHAULLINKMODE");

                // ipsSite?.Value == true treats a missing field as false. The link mode counts
                // only when the field exists and its value differs ordinally from the NONE key.
                if (ipsSite?.Value == true
                    || (linkMode != null && !Consts.DBCB_BACKHAULLINKMODE_Lov.NONE.Key.Equals(linkMode.Value, StringComparison.Ordinal)))
                {
                    backhaulOverCsbk = true;
                }
            }

            return backhaulOverCsbk;
        }
    }
}
