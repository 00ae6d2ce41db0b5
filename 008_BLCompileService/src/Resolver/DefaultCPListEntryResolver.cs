/*
 * Works out which BL record sets a CP list entry maps to, returning them as BLRecordDescriptor
 * entries. On the default path each CP field's name is looked up in a field-to-recset map. A
 * single match is resolved through the parent record's sync reference or by the parent record's
 * index. Several matches are resolved by index when they differ only in indexes, or else through
 * the sync reference. Any unresolvable field throws. The alias variant instead walks the whole
 * document for each field and keeps every recset it finds.
 */
using System.Collections.Generic;
using System.Linq;

using BL.Compile.Definitions;
using BL.Compile.Interface;
using BL.Compile.Service.Resolver;
using BL.Compile.Service.Visitors;
using BL.Core.Interface;
namespace BL.Compile.Service.Resolver
{
    [BLRecsetResolver(Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Default)]
    static class DefaultCPListEntryResolver
    {
        /// <summary>
        /// The entry's Parent must be an ICPRecord: its SyncRefCPRecord and Index steer resolution,
        /// and its Index is written into each descriptor. Fields with no matching recset are
        /// skipped, so an entry with no matches returns an empty list.
        /// </summary>
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_Default(
            ICPListEntry cpLstEntry, IBLDocument blDoc,
            Dictionary<string,List<IRecSet>> field2RSMap)
        {
            var rsMapList = new List<MapRecset>();

            ICPRecord syncparentRecord = null;
            foreach (var cpField in cpLstEntry.CPFields)
            {
                List<string> foundRSFullNames;
                List<IRecSet> foundSet = CallbackHelper.FindRecsetByFieldName4CPListEntry(cpField.FieldName, field2RSMap);

                if(foundSet.Any())
                {
                    var resolveSync = false;
                    IRecSet foundRS = null;
                    string recPath = null;

                    syncparentRecord = (cpLstEntry.Parent as ICPRecord).SyncRefCPRecord;

                    foundRSFullNames = new List<string>();
                    foundSet.ForEach(s => { foundRSFullNames.Add(s.FullName); });

                    // One match: with a sync parent, the recset comes from the parent's mapped
                    // records and a miss throws; without one, only a path string is built from the
                    // parent record's index.
                    if (foundRSFullNames.Count() == 1)
                    {
                        if (syncparentRecord != null)
                        {
                            var foundMapRecord = GetMappedSetBySyncParent(foundRSFullNames[0], syncparentRecord.MappedBLRecords);
                            if (foundMapRecord != null)
                            {
                                foundRS = foundMapRecord;
                                resolveSync = true;
                            }
                            else
                            {
                                throw new System.ArgumentNullException("cpLstEntry", "mappedRS");
                            }
                        }
                        else
                        {
                            recPath = GetParentRecsetPathByIndex(foundRSFullNames, (cpLstEntry.Parent as ICPRecord).Index);
                        }
                    }
                    else if (foundRSFullNames.Count() > 1)
                    {
                        // Several names that differ only in their indexes count as one recset and
                        // are chosen by the parent record's index; otherwise the sync parent must
                        // decide, and with no sync parent the entry is unsupported.
                        if (ValidateAllRecsetIsSame(foundRSFullNames))
                        {
                            foundRS = GetParentRecsetByIndex(foundRSFullNames, (cpLstEntry.Parent as ICPRecord).Index, blDoc);
                        }
                        else if (syncparentRecord != null)
                        {
                            var parentRS = syncparentRecord.MappedBLRecords;
                            // May return null when no mapped parent record matches, which then
                            // falls through to the throw below.
                            foundRS = GetParentRecset(foundRSFullNames, parentRS);
                            resolveSync = true;
                        }
                        else
                        {
                            throw new System.ArgumentNullException("cpLstEntry", "Unsupported.");
                        }
                    }

                    // A resolved recset takes precedence over a path; having neither is an error.
                    if (foundRS != null)
                    {
                        CallbackHelper.AddRecSetList(rsMapList, new List<IRecSet> { foundRS }, resolveSync);
                    }
                    else if (!string.IsNullOrEmpty(recPath))
                    {
                        CallbackHelper.AddRecSetList(rsMapList, new List<string> { recPath }, resolveSync);
                    }
                    else
                    {
                        throw new System.ArgumentNullException("cpLstEntry", "foundRs");
                    }
                }
            }

            //add recset map
            int recIdx = (cpLstEntry.Parent as ICPRecord).Index;
            var blRD = new List<BLRecordDescriptor>();
            // Each collected recset or path becomes a descriptor carrying both the parent record
            // index and the list entry index.
            rsMapList.ForEach(s =>
                CallbackHelper.AddBLRecDescriptorForListEntry(blRD, s.recset, s.recsetPath, recIdx, cpLstEntry.Index, s.resolved));

            return blRD;
        }

        /// <summary>
        /// Every recset found anywhere under the document root for each field is added and marked
        /// resolved. Descriptors carry only the recset and the entry's own index, with no parent
        /// index.
        /// </summary>
        public static List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry_AliasItem(ICPListEntry cpLstEntry, IBLDocument blDoc)
        {
            var rsMapList = new List<MapRecset>();
            foreach (var cpField in cpLstEntry.CPFields)
            {
                using (var visitor = new FindRecsetByFieldVisitor(cpField.FieldName))
                {
                    blDoc.Root.Accept(visitor);
                    CallbackHelper.AddRecSetList(rsMapList, visitor.FoundRS, true);
                }
            }

            var blRD = new List<BLRecordDescriptor>();
            rsMapList.ForEach(s => blRD.Add(new BLRecordDescriptor { Recset = s.recset, Index = cpLstEntry.Index }));

            return blRD;
        }

        /// <summary>
        /// Returns the recset for the first name, in list order, that matches a mapped parent
        /// record, or null if none does.
        /// </summary>
        static IRecSet GetParentRecset(List<string> rsNames, List<IRecord> parentPathes)
        {
            IRecSet foundRS = null;
            foreach (var child in rsNames)
            {
                var rs = GetMappedSetBySyncParent(child, parentPathes);
                if (rs != null)
                {
                    return rs;
                }
            }

            return foundRS;
        }

        /// <summary>
        /// Compares every name with the first one after indexes are stripped; callers pass at least
        /// two names, so RecsetList[0] exists.
        /// </summary>
        static bool ValidateAllRecsetIsSame(List<string> RecsetList)
        {
            string rs = CompileUtility.RemoveIndex(RecsetList[0]);

            return RecsetList.TrueForAll(s => CompileUtility.RemoveIndex(s) == rs);
        }

        static IRecSet GetParentRecsetByIndex(List<string> RecsetList, int parentIndex, IBLDocument doc)
        {
            return doc.Root.GetRecSetByAbsOrRelPath(GetParentRecsetPathByIndex(RecsetList, parentIndex));
        }

        /// <summary>
        /// Picks the name whose parent index equals parentIndex, falling back to the first name.
        /// For a recset inside a structure, every [%d] placeholder is first turned into [0].
        /// CompileUtility.ReplaceLastIndex is then applied with parentIndex.
        /// </summary>
        static string GetParentRecsetPathByIndex(List<string> RecsetList, int parentIndex)
        {
            var s = RecsetList.Find(r => CompileUtility.GetParentIndexByFullName(r) == parentIndex);
            s = s ==null? RecsetList[0] : s;

            if (CompileUtility.IsRecsetInStructure(s))
            {
                s = s.Replace("[%d]", "[0]");
            }

            
            s = CompileUtility.ReplaceLastIndex(s, parentIndex);

            return s;
        }

        /// <summary>
        /// Uses a substring test on index-stripped names, so the first mapped parent whose full
        /// name is contained in the found name wins. The recset is then looked up on that record by
        /// the recset name taken from the found path.
        /// </summary>
        static IRecSet GetMappedSetBySyncParent(string foundRsName, List<IRecord> mappedParentRS)
        {
            foreach (var rs in mappedParentRS)
            {
                if (CompileUtility.RemoveIndex(foundRsName).Contains(CompileUtility.RemoveIndex(rs.FullName)))
                {
                    var rsName = CompileUtility.GetRecSetNameFromFullPath(foundRsName);
                    return rs.GetRecSetFromSelf(rsName);
                }
            }
            return null;
        }
    }
}
