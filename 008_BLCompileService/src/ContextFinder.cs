/*
 * Gives the compile framework, through IContextHelper, the per-name callbacks, resolvers,
 * classifiers and layout modifiers held in dictionaries taken from a CompileContext. The context
 * constructor first chains to the map-only constructor to store the field map. It then copies each
 * dictionary reference and the product family, and keeps the CompileManager for building writers.
 * Most Find methods go through one generic helper that returns null for an absent key, and the two
 * resolver lookups and the structure lookup fall back to fixed default keys. Packing and unpacking
 * fixups run through the shared operation logic executor and wrap unexpected errors with distinct
 * codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Compile.Core;
using BL.Compile.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Service.Callback;
using BL.Compile.Service.Helper;
using BL.Compile.Service.Resolver;
using BL.Core.Interface;
using BL.RFHooksInterfaces;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Service
{
    /// <summary>
    /// Find the resolver for current type.
    /// For default type, return the default type one.
    /// </summary>
    internal class ContextFinder : IContextHelper
    {
        /// <summary>
        /// Set only by the context constructor, so it keeps the enum's default value when the
        /// map-only constructor is used.
        /// </summary>
        private readonly ProductFamily _productFamily;
        readonly CompileContext _compileCtxt;
        /// <summary>
        /// Maps field names to FieldHostParam. This is the only field the map-only constructor
        /// sets, so every dictionary below stays null on instances built that way.
        /// </summary>
        readonly Dictionary<string, FieldHostParam> _fieldBlkMap = null;
        #region cp to blrecset resolver instance

        /// <summary>
        /// Keyed by block name. FindBLRecordResolver falls back to a fixed default key in this
        /// dictionary when a block has no entry of its own.
        /// </summary>
        readonly Dictionary<string, FindMappedBLRecsetForCPRecord>
            _dictCPRecordResolver = null;

        readonly Dictionary<string, FindMappedBLRecsetForCPListEntry>
            _dictCPListEntryResolver = null;

        /// <summary>
        /// Keyed by set name. It holds two separate default keys, one chosen for embedded sets and
        /// one for all other sets.
        /// </summary>
        readonly Dictionary<string, FindMappedCPStructureForBLRecord>
            _dictCPStructureResolver = null;

        readonly Dictionary<string, ClassifyCPStructureByIdentifiers>
            _dictCPStructureClassifier = null;

        readonly Dictionary<string, BLRelationshipSetupForCPRecord>
            _dictBLRelationshipFromCPRecordClassifier = null;

        readonly Dictionary<string, BLRelationshipSetupForCPListEntry>
            _dictBLRelationshipFromCPListEntryClassifier = null;

        readonly Dictionary<string, GetCPLayoutModifier>
            _dictCPLayoutModifiers = null;

        readonly CompileManager _compileManager;
        #endregion

        /// <summary>
        /// The chained call runs first, so _fieldBlkMap is set before this body assigns the
        /// remaining dictionaries, the context and the compile manager.
        /// </summary>
        internal ContextFinder(CompileContext context, CompileManager compileManager)
            : this(context.FieldBlkMap)
        {
            _compileManager = compileManager;
            #region copy the caller's entries
            _compileCtxt = context;
            _dictCPRecordResolver = context.DictCPRecordResolver;
            _dictCPListEntryResolver = context.DictCPListEntryResolver;
            _dictCPStructureResolver = context.DictCPStructureResolver;
            _dictCPStructureClassifier = context.DictCPStructureClassifier;
            _dictBLRelationshipFromCPRecordClassifier = context.DictBLRelationshipFromCPRecordClassifier;
            _dictBLRelationshipFromCPListEntryClassifier = context.DictBLRelationshipFromCPListEntryClassifier;
            _dictCPLayoutModifiers = context.DictCPLayoutModifiers;
            _productFamily = context.ProductFamily;

            #endregion
        }


        internal ContextFinder(Dictionary<string, FieldHostParam> fieldBlkMap)
        {
            this._fieldBlkMap = fieldBlkMap;
        }

        #region implement compile framework's interface
        public List<string> FindFieldBLPath(string fieldtag)
        {
            return null;
        }

        public object FindFieldHostParam(string fieldName)
        {
            return FindThingsInDict(_fieldBlkMap, fieldName);
        }

        public object FindBLRecordResolver(string blockName)
        {
            var result = FindThingsInDict(_dictCPRecordResolver, blockName);
            // A block with no registered resolver gets the one stored under the default key, so
            // null is returned only when neither entry exists.
            if (result == null) result = FindThingsInDict(_dictCPRecordResolver, "DEFAULT_BLRECSET_RESOLVER_3432343222234098080123092139283017769803909");
            return result;
        }

        public object FindBLListEntryResolver(string blockName)
        {
            var result = FindThingsInDict(_dictCPListEntryResolver, blockName);
            // Uses the same default key string as record resolvers, but the lookup goes to the
            // list-entry dictionary.
            if (result == null) result = FindThingsInDict(_dictCPListEntryResolver, "DEFAULT_BLRECSET_RESOLVER_3432343222234098080123092139283017769803909");
            return result;
        }

        public object FindCPStructureResolver(string setName, bool isEmbeddedSet)
        {
            var result = FindThingsInDict(_dictCPStructureResolver, setName);
            if (result == null)
            {
                // isEmbeddedSet picks the fallback key. For example, an embedded set with no entry
                // of its own gets the resolver stored under the first key, and any other set gets
                // the one under the second.
                result = isEmbeddedSet ? FindThingsInDict(_dictCPStructureResolver, "DEFAULT_CPBLOCKTYPE_RESOLVER_534534534567889087877676555434343556677776")
                                       : FindThingsInDict(_dictCPStructureResolver, "DEFAULT_CPBLOCKTYPE_RESOLVER_3432343222234098080123092139283017769803909");
            }
            return result;
        }

        public object FindCPStructureClassifier(string setName)
        {
            // Classifiers and layout modifiers have no default fallback, so unknown names give
            // null to the caller.
            return FindThingsInDict(_dictCPStructureClassifier, setName);
        }

        public object FindBLRecordClassifier(string blockName)
        {
            return FindThingsInDict(_dictBLRelationshipFromCPRecordClassifier, blockName);
        }

        public object FindBLListEntryClassifier(string blockName)
        {
            return FindThingsInDict(_dictBLRelationshipFromCPListEntryClassifier, blockName);
        }

        public object FindCPLayoutModifier(string blockName)
        {
            return FindThingsInDict(_dictCPLayoutModifiers, blockName);
        }

        #endregion
        /// <summary>
        /// Returns null rather than throwing when the key is absent. T is limited to reference
        /// types so that null is a valid result, and the result is typed object to match the
        /// interface's untyped return values.
        /// </summary>
        object FindThingsInDict<T>(Dictionary<string, T> dict, string key)
            where T : class
        {
            T result = null;
            if (dict.Keys.Contains(key))
            {
                result = dict[key];
            }
            return result;
        }

        public void FixCPDocumentOnPacking(ICPDocument doc)
        {
            try
            {
                // Runs the FIXUP_PACKING compile logic on doc, with a FixupService tagged for the
                // same operation type.
                OperationLogicExecutor.Instance.ExecuteCompileLogicForCPDocument(doc,
                                                     OperationLogicType.FIXUP_PACKING,
                                                     new FixupService { OperationLogicType = OperationLogicType.FIXUP_PACKING });
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                // A CommonException is rethrown unchanged so that its own error code survives; any
                // other exception is wrapped below.
                throw;
            } catch (Exception err)
            {
                // Packing failures use RESERVED_FOR_COMPILES and unpacking failures use the next
                // value, which lets a caller tell the two apart by code.
                throw new LegacyCommonException(CommonErrorCode.RESERVED_FOR_COMPILES, err);
            }
        }

        public void FixCPDocumentOnUnpacking(ICPDocument doc)
        {
            try
            {
                OperationLogicExecutor.Instance.ExecuteCompileLogicForCPDocument(doc,
                                                      OperationLogicType.FIXUP_UNPACKING,
                                                      new FixupService { OperationLogicType = OperationLogicType.FIXUP_UNPACKING });
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            } catch (Exception err)
            {
                throw new LegacyCommonException(CommonErrorCode.RESERVED_FOR_COMPILES + 1, err);
            }
        }

        /// <summary>
        /// Dispatches on the runtime type, testing ICPRecord first, so an object implementing both
        /// interfaces takes the record path. Both paths pass BLDocument and field2RSMap through to
        /// the matching default resolver.
        /// </summary>
        public List<BLRecordDescriptor> ExecuteBLDefaultResolver(ICPFieldContainer record, IBLDocument BLDocument, Dictionary<string, List<IRecSet>> field2RSMap)
        {
            List<BLRecordDescriptor> result = null;

            if (record is ICPRecord)
            {//for value cp record
                result = DefaultCPRecordResolver.FindMappedBLRecsetForCPRecord_Default(record as ICPRecord, BLDocument, field2RSMap);
            }
            else if (record is ICPListEntry)
            {
                result = DefaultCPListEntryResolver.FindMappedBLRecsetForCPListEntry_Default(record as ICPListEntry, BLDocument, field2RSMap);
            }
            else
            {
                // The null-conditional chain means a null record still reaches this exception,
                // with an empty type in the message, instead of failing earlier with a
                // NullReferenceException.
                throw new ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid type of {0}", record?.IshItem?.Type));
            }
            return result;
        }

        /// <summary>
        /// Uses the productFamily argument, not the one stored from the context. It needs an
        /// instance built by the context constructor, because only that constructor sets
        /// _compileManager.
        /// </summary>
        public ICPWriter CreateCustomizedCPWriter(ProductFamily productFamily, BL.Compile.Interface.DataContract.CPWriterContext context)
        {
            //delegate to compile manager
            return _compileManager.CreateCPWriter(productFamily, context);
        }

    }
}
