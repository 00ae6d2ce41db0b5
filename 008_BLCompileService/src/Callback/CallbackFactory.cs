/*
 * Gives access to all callbacks for one product family. The constructor gets the family's
 * compile-logic assemblies from the RF handler service and passes them to one CallbackManager,
 * which registers and fills every callback kind. Each getter finds a callback object by its
 * delegate type and casts it to the concrete callback class. The resolver and value-resolver map
 * getters then ask that callback for a map filtered by this factory's product family and the cpVer
 * argument. The layout-modifier map instead picks, per set name, the first delegate whose
 * identifier matches.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Definitions.RFHandler;
using BL.Compile.Service.Interface.Callback;
using BL.Compile.Interface;

namespace BL.Compile.Service.Callback
{
    class CallbackFactory : ICallbackFactory
    {
        /// <summary>
        /// CPVersion holds the version given at construction. The lookup methods here ignore it and
        /// use their cpVer parameter instead.
        /// </summary>
        public string CPVersion { get; }

        readonly CallbackManager CurrentCallbackManager;

        private readonly ProductFamily productFamily;

        internal CallbackFactory(ProductFamily productFamily, string cpVersion)
        {
            this.productFamily = productFamily;
            CPVersion = cpVersion;
            // The assembly list may be null. CallbackManager then scans only its common
            // assemblies.
            var assemblies = IRFHandlerServiceFactory.Instance.GetRFHandlerService(productFamily).GetRepositoryManager()
                 .GetCompileLogicAssemlies();

            CurrentCallbackManager = new CallbackManager(productFamily, assemblies);
        }

        public ConverterCallback GetConverterCallback()
        {
            // ConverterCallback is registered under its map type, so that type is the lookup key.
            // If the callback found is not a ConverterCallback, the result is null.
            return CurrentCallbackManager.GetCallbackWithType<Dictionary<string, CallbackWithIdentifier<Type>>>() as ConverterCallback;
        }

        public OperationLogicCallback<Document> GetOperationLogicCallback<Document>()
        {
            // Returns null when no registered callback has CallbackType
            // OperationLogicFunc<Document>, or when the one found is not an
            // OperationLogicCallback<Document>.
            return CurrentCallbackManager.GetCallback<OperationLogicFunc<Document>>() as OperationLogicCallback<Document>;
        }

        public CPLayoutSettingModifierCallback GetCPLayoutSettingModifierCallback()
        {
            return CurrentCallbackManager.GetCallback<GetCPLayoutModifier>() as CPLayoutSettingModifierCallback;
        }

        public ICallback GetResolverCallback(ResolverType type)
        {
            ICallback cb;
            // Each resolver kind selects its delegate type. Any other enum value throws
            // LegacyCommonException.
            switch (type)
            {
                case ResolverType.Struct2Record:
                    cb = CurrentCallbackManager.GetCallbackWithType<FindMappedBLRecsetForCPRecord>();
                    break;
                case ResolverType.ListEntry2Record:
                    cb = CurrentCallbackManager.GetCallbackWithType<FindMappedBLRecsetForCPListEntry>();
                    break;
                case ResolverType.Record2Struct:
                    cb = CurrentCallbackManager.GetCallbackWithType<FindMappedCPStructureForBLRecord>();
                    break;
                default:
                    throw new LegacyCommonException(CommonErrorCode.INTERNAL_ERROR,
                    string.Format(CultureInfo.InvariantCulture, "Invalid resolver type: {0}", type));
            }
            return cb;
        }

        public Dictionary<string, FindMappedCPStructureForBLRecord> GetBLRecordResolverMap(string cpVer)
        {
            // The callback registered for FindMappedCPStructureForBLRecord must be a
            // BLRecordResolverCallback. Otherwise the `as` yields null and the call throws
            // NullReferenceException. The same holds for the other map getters below.
            return (CurrentCallbackManager.GetCallback<FindMappedCPStructureForBLRecord>()
                as BLRecordResolverCallback).GetCallbackMapByProVer(new CallbackIdentifier
                {
                    ProductFamily = productFamily,
                    CPVersion = cpVer
                });
        }

        public Dictionary<string, FindMappedBLRecsetForCPRecord> GetCPRecordResolverMap(string cpVer)
        {
            return (CurrentCallbackManager.GetCallback<FindMappedBLRecsetForCPRecord>()
                as CPRecordResolverCallback).GetCallbackMapByProVer(new CallbackIdentifier
                {
                    ProductFamily = productFamily,
                    CPVersion = cpVer
                });
        }

        public Dictionary<string, FindMappedBLRecsetForCPListEntry> GetCPListEntryResolverMap(string cpVer)
        {
            return (CurrentCallbackManager.GetCallback<FindMappedBLRecsetForCPListEntry>()
                 as CPListEntryResolverCallback).GetCallbackMapByProVer(new CallbackIdentifier
                 {
                     ProductFamily = productFamily,
                     CPVersion = cpVer
                 });
        }

        public ICallback GetClassifierCallback(ClassifierType type)
        {
            ICallback cb;
            // Each classifier kind selects its delegate type. Unlike GetResolverCallback, an
            // unknown kind throws ArgumentException.
            switch (type)
            {
                case ClassifierType.ForCPRecord:
                    cb = CurrentCallbackManager.GetCallbackWithType<BLRelationshipSetupForCPRecord>();
                    break;
                case ClassifierType.ForCPStructure:
                    cb = CurrentCallbackManager.GetCallbackWithType<ClassifyCPStructureByIdentifiers>();
                    break;
                case ClassifierType.ForListEntry:
                    cb = CurrentCallbackManager.GetCallbackWithType<BLRelationshipSetupForCPListEntry>();
                    break;
                default:
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "invalid classifier type: {0}", type));
            }
            return cb;
        }

        public Dictionary<string, ClassifyCPStructureByIdentifiers> GetBLRecordValueResolverMap(string cpVer)
        {
            // This map is reached through the ClassifyCPStructureByIdentifiers callback, the same
            // delegate type that ClassifierType.ForCPStructure selects.
            return (CurrentCallbackManager.GetCallback<ClassifyCPStructureByIdentifiers>()
               as BLValueResolverCallback).GetCallbackMapByProVer(new CallbackIdentifier
               {
                   ProductFamily = productFamily,
                   CPVersion = cpVer
               });
        }

        public Dictionary<string, BLRelationshipSetupForCPRecord> GetCPRecordValueResolverMap(string cpVer)
        {
            return (CurrentCallbackManager.GetCallback<BLRelationshipSetupForCPRecord>()
            as CPRecordValueResolverCallback).GetCallbackMapByProVer(new CallbackIdentifier
            {
                ProductFamily = productFamily,
                CPVersion = cpVer
            });
        }

        public Dictionary<string, BLRelationshipSetupForCPListEntry> GetCPListEntryValueResolverMap(string cpVer)
        {
            return (CurrentCallbackManager.GetCallback<BLRelationshipSetupForCPListEntry>()
                as CPListEntryValueResolverCallback).GetCallbackMapByProVer(new CallbackIdentifier
                {
                    ProductFamily = productFamily,
                    CPVersion = cpVer
                });
        }

        /// <summary>
        /// Every set name from the layout callback gets an entry, even when no delegate matches.
        /// For example, a set whose candidates match none of family plus cpVer is stored with a
        /// null value.
        /// </summary>
        public Dictionary<string, GetCPLayoutModifier> GetCPLayoutModifierMap(string cpVer)
        {
            var ret = new Dictionary<string, GetCPLayoutModifier>();
            foreach (var s in GetCPLayoutSettingModifierCallback().CallbackMap) // set name
            {
                // The value is also null when the matched delegate is not a GetCPLayoutModifier.
                ret[s.Key] = GetDelegate(s.Value, cpVer) as GetCPLayoutModifier;
            }
            return ret;
        }

        /// <summary>
        /// Walks the list in order and returns the first non-null match, so list order decides
        /// which delegate wins. An empty list or no match gives null.
        /// </summary>
        private Delegate GetDelegate(List<CallbackWithIdentifier<Delegate>> delegateList, string cpVer)
        {
            var ver = new CallbackIdentifier() { ProductFamily = productFamily, CPVersion = cpVer };
            foreach (var d in delegateList)
            {
                var del = d.GetCallback(ver);
                if (del != null)
                {
                    return del;
                }
            }
            return null;
        }
    }
}
