/*
 * Keeps a two-way index between ish item names and the records they refer to. AddReferenceMap
 * fills it and the FindReferenceMap overloads query it. Each direction is a dictionary of
 * duplicate-free lists, so one item can map to several records and one record to several items.
 * Lookups from an item choose a record by target set name, climbing to the enclosing block record
 * when needed. Lookups from a record choose an item name by type, then try container aliases from
 * the compile settings, and finally take the first name registered.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using BL.Compile.Definitions;
using BL.Compile.Interface;
using BL.Compile.Interface.CPValue;
using BL.Compile.Metadata;
using BL.Compile.Metadata.Service;
using BL.Core.Interface;

namespace BL.Compile.Core
{
    internal class ReferenceTracker
    {
        /// <summary>
        /// Supplies per-product-line compile settings; here it is used only to resolve container
        /// aliases in the record-to-item lookup.
        /// </summary>
        private readonly ICompileMetadataServiceSingleton _compileMetadataServiceSingleton;

        private readonly List<ReferenceMap> _referenceMaps = new List<ReferenceMap>();

        /// <summary>
        /// Item name to referenced records, in insertion order; the first entry is what the
        /// single-argument lookup returns.
        /// </summary>
        private readonly Dictionary<IshItemName, List<IRecord>> _dictReferenceMapsKeyByIshName =
            new Dictionary<IshItemName, List<IRecord>>();
        /// <summary>
        /// Reverse index from a record to the item names referring to it; list order decides the
        /// fallbacks in the record lookups.
        /// </summary>
        private readonly Dictionary<IRecord, List<IshItemName>> _dictReferenceMapsKeyByRecord =
            new Dictionary<IRecord, List<IshItemName>>();
        public ReferenceTracker(ICompileMetadataServiceSingleton compileMetadataServiceSingleton)
        {
            _compileMetadataServiceSingleton = compileMetadataServiceSingleton;
        }

        /// <summary>
        /// Adds the pair to both indexes; repeating a pair changes nothing, because each list is
        /// checked with Contains first. Key and list matching rely on the equality of IshItemName
        /// and IRecord.
        /// </summary>
        public void AddReferenceMap(IshItemName ishItemName, IRecord targetRecord)
        {
            if (!_dictReferenceMapsKeyByIshName.ContainsKey(ishItemName))
            {
                _dictReferenceMapsKeyByIshName[ishItemName] = new List<IRecord>();
            }
            if (!_dictReferenceMapsKeyByIshName[ishItemName].Contains(targetRecord))
            {
                _dictReferenceMapsKeyByIshName[ishItemName].Add(targetRecord);
            }

            if (!_dictReferenceMapsKeyByRecord.ContainsKey(targetRecord))
            {
                _dictReferenceMapsKeyByRecord[targetRecord] = new List<IshItemName>();
            }
            if (!_dictReferenceMapsKeyByRecord[targetRecord].Contains(ishItemName))
            {
                _dictReferenceMapsKeyByRecord[targetRecord].Add(ishItemName);
            }
        }
    
        public IRecord FindReferenceMap(IshItemName ishItemName, string[] targetSetNames)
        {
            if (!_dictReferenceMapsKeyByIshName.ContainsKey(ishItemName))
            {
                return null;
            }
            List <IRecord> refMaps = _dictReferenceMapsKeyByIshName[ishItemName];

            // First choice: a registered record whose direct parent's name is in targetSetNames.
            IRecord refTargetRec = refMaps.Find(s => targetSetNames.Contains(s.Parent.Name));
            if (refTargetRec != null)
            {
                return refTargetRec;
            }

            // Second choice: a record whose ancestor three levels up has a listed name. The record
            // two levels up is then returned instead, or null if that ancestor is not an IRecord.
            // Example: with targetSetNames {"X"}, a record R whose Parent.Parent.Parent is named X
            // yields R.Parent.Parent.
            refTargetRec =
                refMaps.Find(
                    s =>
                    s.Parent.Parent.Parent != null && targetSetNames.Contains(s.Parent.Parent.Parent.Name));
            if (refTargetRec != null)
            {
                //引用到Blk
                return refTargetRec.Parent.Parent as IRecord;
            }

            //未到找到相应的record
            return null;
        }

        /// <summary>
        /// Returns the first record registered for the item, or null when the item is unknown or
        /// has no records.
        /// </summary>
        public IRecord FindReferenceMap(IshItemName ishItemName)
        {
            if (!_dictReferenceMapsKeyByIshName.ContainsKey(ishItemName))
            {
                return null;
            }
            List<IRecord> refMaps = _dictReferenceMapsKeyByIshName[ishItemName];
            if (refMaps.Any())
            { 
               return refMaps[0];
            }
            return null;
        }

        /// <summary>
        /// Picks which referring item name to use for a record. Order of preference: an exact type
        /// match, then an item of the container type found through aliases, then a new name from
        /// that container type and the record's RecNum, then the first registered name.
        /// </summary>
        public IshItemName FindReferenceMap(IRecord rec, ICPDocument cpDoc, int ishType)
        {
            string blkName = null;
            if (!_dictReferenceMapsKeyByRecord.ContainsKey(rec))
            {
                // An unknown record is logged and gets a newly constructed default IshItemName
                // rather than an exception, unlike the dynamic-refer lookup.
                Loger.Warn("Cannot find the refer type.", FormattableString.Invariant($"{(rec != null ? rec.FullName : null)} - {ishType}"));
                return new IshItemName();
            }

            var result = _dictReferenceMapsKeyByRecord[rec];

            // When nothing matches, Find returns the type's default value, and the IsNull check is
            // what separates that from a real match.
            var ishItemNames = result.Find(s => s.Type == ishType);
            if (!ishItemNames.IsNull)
            {
                return ishItemNames;
            }

            // For each referring item in order, the layout name of the block of that item's type
            // is looked up, and the compile settings are asked which container item the block
            // belongs to. The first hit ends the search.
            foreach (var item in result)
            {
                string refBlkName = GetBlockNameByIshType(item.Type, cpDoc);
                if (!string.IsNullOrEmpty(refBlkName))
                {
                    AliasItemMap aliasItemIsh =
                    _compileMetadataServiceSingleton.GetCompileSettingService(rec.Document.ProductLine). FindContainerItemName(refBlkName);
                    if (aliasItemIsh != null)
                    {
                        blkName=aliasItemIsh.ContainerItemName;
                        break;
                    }
                }
            }

            if (!string.IsNullOrEmpty(blkName))
            {
                // The container block's first ish type is used. An item of that type already
                // referring to the record is preferred; otherwise a name is built from that type
                // and rec.RecNum.
                int containerIshType = GetIshTypeByBlockName(blkName, cpDoc);
                if (containerIshType > 0)
                {
                    ishItemNames = result.Find(s => s.Type == containerIshType);
                    if (ishItemNames.IsNull)
                    {
                        Loger.Debug("Refer target empty: " + blkName);
                        ishItemNames = new IshItemName(containerIshType, rec.RecNum);
                    }
                }
            }

            // Final fallback is the first name registered for the record. A record key always has
            // at least one name, because AddReferenceMap creates a list only while adding to it.
            if (ishItemNames.IsNull)
            {
                ishItemNames = result[0];
            }

            return ishItemNames;
        }

        /// <summary>
        /// For dynamic references, takes the first registered name whose type is in
        /// referingIshTypes, or else the first name registered. A record that was never registered
        /// throws ArgumentException.
        /// </summary>
        public IshItemName FindReferenceMapForDynamicaRefer(IRecord rec, List<int> referingIshTypes)
        {
            if (!_dictReferenceMapsKeyByRecord.ContainsKey(rec))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
                    "cannot not find the mapped ish item {0}", rec != null ? rec.FullName : null));
            }

            List<IshItemName> refMaps = _dictReferenceMapsKeyByRecord[rec];

            if (!refMaps.Any())
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
                    "cannot not find the refer ish item{0}", rec != null ? rec.FullName : null));
            }

            //no priority for dynamic refer
            var result = refMaps.Find(s => referingIshTypes.Contains(s.Type));
            if (result.IsNull)
            {
                result = refMaps[0];
            }

            return result;
        }

        /// <summary>
        /// Writes each entry held in _referenceMaps to the debug log.
        /// </summary>
        public void Output()
        {
            foreach (var r in _referenceMaps)
            {
                Loger.Debug("TargetRecord=" + r.TargetRecord.FullName + "; IshItem=" + r.IshItemName.Type + "--" +
                                  r.IshItemName.Id);
            }
        }
        private string GetBlockNameByIshType(int type, ICPDocument cpDoc)
        {
            // Looks up the block through the document's integer indexer; a null block gives a null
            // name, which the caller skips.
            ICPBlockType blk = cpDoc[type];

            return blk?.Layout.Name;
        }

        private int GetIshTypeByBlockName(string name, ICPDocument cpDoc)
        {
            ICPBlockType blk = cpDoc[name];

            if (blk != null)
            {
                // Takes the first ish type of the block's structure layout. 0 means no block was
                // found, and the caller uses only positive results.
                return (blk.Layout as Core.Ish.Layouts.StructureLayout).IshTypes[0].Value;
            }
            return 0;
        }
    }
}
