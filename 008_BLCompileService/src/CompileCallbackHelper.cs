using BL.Core.Interface;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BL.Compile.Engine;
using BL.Compile.Service.Visitors;
using BL.Compile.Service.Helper;
using BL.Compile.Interface;

namespace BL.Compile.Service
{
    /// <summary>
    /// The class to record the recordset in selected_recordset multi string
    /// </summary>
    internal class MapRecset
    {
        /// <summary>
        /// recset instanace
        /// </summary>
        /// <value>The recset.</value>
        internal IRecSet recset { get; set; }
        /// <summary>
        /// recset path
        /// </summary>
        /// <value>The recset path.</value>
        internal string recsetPath { get; set; }
        /// <summary>
        /// indicate if Recset Path is Resolved
        /// </summary>
        /// <value>
        ///   <c>true</c> if value recordset is added new or existent node; otherwise, <c>false</c>.
        /// </value>
        internal bool resolved { get; set; }
    }

    /// <summary>
    /// Helpers for Compile Service callback
    /// </summary>
    internal static class CallbackHelper
    {
        /// <summary>
        /// Adds the RecSet list.
        /// </summary>
        /// <param name="fullList">The full list.</param>
        /// <param name="oneList">One list.</param>
        /// <param name="rslved">Is oneList resolved.</param>
        internal static void AddRecSetList(List<MapRecset> fullList, List<IRecSet> oneList, bool rslved)
        {
            // Entries already present in fullList, by recordset or by path, are skipped, so a
            // recordset reached by several fields is listed once and keeps the resolved flag of
            // its first addition.
            foreach (IRecSet rs in oneList)
            {
                // An entry holding a recordset is compared by its FullName, and an entry holding
                // only a path by that path, so a path-only entry still blocks the recordset with
                // the same full name.
                if (fullList.Find(s => (s.recset != null ? s.recset.FullName == rs.FullName : s.recsetPath == rs.FullName)) == null)
                {
                    fullList.Add(
                        new MapRecset()
                        {
                            recset = rs,
                            resolved = rslved
                        }
                        );
                }
            }
        }

        /// <summary>
        /// Adds the RecSet list.
        /// </summary>
        /// <param name="fullList">The full list.</param>
        /// <param name="oneList">One list.</param>
        /// <param name="rslved">Is oneList resolved.</param>
        internal static void AddRecSetList(List<MapRecset> fullList, List<string> oneList, bool rslved)
        {
            foreach (string rsp in oneList)
            {
                // The same match rule as the recordset overload, so string paths and recordset
                // objects share one namespace of full names in fullList.
                if (fullList.Find(s => (s.recset != null ? s.recset.FullName == rsp : s.recsetPath == rsp)) == null)
                {
                    fullList.Add(
                        new MapRecset()
                        {
                            recsetPath = rsp,
                            resolved = rslved
                        }
                        );
                }
            }
        }

        /// <summary>
        /// Finds the recset by field name.
        /// </summary>
        /// <param name="doc">BLDocument</param>
        /// <param name="fieldName">The referenced field name.</param>
        /// <returns>recordset list</returns>
        internal static List<IRecSet> FindRecsetByFieldName(IBLDocument doc, string fieldName)
        {
            using (var visitor = new FindRecsetByFieldVisitor(fieldName))
            {
                // The full traversal runs first, and the structure-only traversal is tried only
                // when it found nothing.
                doc.Root.Accept(visitor);

                if (!visitor.FoundRS.Any())
                {
                    doc.Root.AcceptStructureOnly(visitor);
                }

                // The list is returned after the visitor is disposed by the using block, so the
                // visitor must not clear FoundRS on dispose.
                return visitor.FoundRS;
            }
        }

        /// <summary>
        /// Finds the recset by field name for CP Record.
        /// </summary>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="field2RSMap">The field2 rsmap.</param>
        /// <returns>recordset list</returns>
        internal static List<IRecSet> FindRecsetByFieldName4CPRecord(string fieldName, Dictionary<string, List<IRecSet>> field2RSMap)
        {
            // An empty list is returned when the field is not in the map or maps to an empty list.
            List<IRecSet> frslst = new List<IRecSet>();

            // Find field name in map
            if (field2RSMap.Keys.Contains(fieldName))
            {
                List<IRecSet> RSLst = field2RSMap[fieldName];

                // Exception if more than two fields for one CP local field
                if (RSLst.Count > 1)
                {
                    // A CP record field may map to at most one recordset; two or more is an
                    // internal error, not a choice.
                    throw new System.ArgumentOutOfRangeException(
                            "fieldName",
                            string.Format(CultureInfo.InvariantCulture, "Compile Internal Error! {0} > 1. Field {1}", 
                                RSLst.Count, fieldName));
                }

                if (RSLst.Any())
                {
                    IRecSet mappedRecSet = RSLst[0];
                    IRecSet rs = null;
                    // If its BusinessLogic is TopSingleInstance means the record set on first level
                    if (BLPathHelper.IsTopRecSet(mappedRecSet))
                    {
                        rs = mappedRecSet.GetRecSetOfTopLevel(mappedRecSet.Name);
                    }
                    // If not, record set should be child of top recordset
                    else
                    {
                        // A non-top recordset is accepted only when its grandparent (record, then
                        // recordset) is a top recordset, meaning exactly the second level.
                        if (BLPathHelper.IsTopRecSet(mappedRecSet.Parent.Parent as IRecSet))
                        {
                            rs = mappedRecSet.GetRecSetOfTopLevel(mappedRecSet.Parent.Parent.Name);

                            // Exception if top record is not TopSingleInstance
                            if (!BLPathHelper.IsTopSingleInstanceRecSet(rs))
                            {
                                // The CP record needs a single shared parent record, so a top
                                // recordset that allows several instances is rejected.
                                throw new System.ArgumentOutOfRangeException(
                                    "fieldName",
                                    "CP Record only can be contained in top level single instance."
                                );
                            }

                            // Find or create a Record for CP Layout
                            IRecord rec = null;
                            // The first existing record is reused; a new one is appended without
                            // child sets only when the top recordset is empty, which changes the
                            // document.
                            if (rs.Any())
                            {
                                rec = rs[0];
                            }
                            else
                            {
                                rec = rs.AppendRecordWoChildSet();
                            }

                            // Find again for record set
                            rs = rec.GetRecSetFromSelf(mappedRecSet.Name);
                        }

                        // Exception if record set isn't the second level
                        else
                        {
                            throw new System.ArgumentOutOfRangeException(
                                "fieldName",
                                string.Format(CultureInfo.InvariantCulture,
                                    "CP Record only can be put on the second level on data model!!! {0}. Field {1}", mappedRecSet?.Name, fieldName));
                        }
                    }

                    frslst.Add(rs);
                }
            }

            return frslst;
        }

        /// <summary>
        /// Finds the recset by field name for CP Entry.
        /// </summary>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="field2RSMap">The field2 rsmap.</param>
        /// <returns>the BL recordset without record index</returns>
        internal static List<IRecSet> FindRecsetByFieldName4CPListEntry(string fieldName, Dictionary<string, List<IRecSet>> field2RSMap)
        {
            List<IRecSet> frslst = new List<IRecSet>();

            // Find field name in map
            if (field2RSMap.Keys.Contains(fieldName))
            {
                // Get RecSet List
                List<IRecSet> RSLst = field2RSMap[fieldName];

                // A listed field with no recordsets is an internal error here, unlike the CP
                // record variant, which returns empty.
                if (!RSLst.Any())
                {
                    throw new System.ArgumentNullException("fieldName", "Compile Internal Error!");
                }

                foreach (IRecSet mappedRecSet in RSLst)
                {
                    IRecSet rs = null;
                    // If its BusinessLogic is TopSingleInstance means the record set on first level
                    if (BLPathHelper.IsTopRecSet(mappedRecSet))
                    {
                        rs = mappedRecSet.GetRecSetOfTopLevel(mappedRecSet.Name);
                    }
                    // If not, record set should be child of top recordset
                    else
                    {
                        // The full name is split into index-free segments that are walked from the
                        // root one level at a time.
                        var blWoIdxLst = CompileUtility.BreakBLPathForDefRecset(mappedRecSet.FullName);
                        while (blWoIdxLst.Any())
                        {
                            var blWoIdx = blWoIdxLst.Dequeue();
                            if (rs == null)
                            {
                                // The first segment is resolved from the document root.
                                rs = mappedRecSet.Document.Root.GetRecSetByAbsOrRelPath(blWoIdx);
                            }
                            else if (rs.TotalNum > 0)
                            {
                                // Later segments go through the first record when the set has
                                // records, otherwise through the definition record, so a path
                                // exists even for an empty set.
                                rs = rs[0].GetRecSetFromSelf(blWoIdx);
                            }
                            else
                            {
                                rs = (rs as IRecSetInternal).DefRecord.GetRecSetFromSelf(blWoIdx);
                            }
                        }
                    }

                    // rs stays null when the split gives no segments; a null entry is then added
                    // to the list.
                    frslst.Add(rs);
                }
            }

            return frslst;
        }

        /// <summary>
        /// Add a BLRecordDescriptor record for Structure.
        /// </summary>
        /// <param name="blRD">The list for recording for CP_Structure.</param>
        /// <param name="recset">recordset instance.</param>
        /// <param name="index">Index for list entry</param>
        internal static void AddBLRecDescriptor(List<BLRecordDescriptor> blRD, IRecSet recset, int index)
        {
            // A recordset in a structure is stored by its default path with index 0 and no
            // recordset object, so unpacking resolves it by path.
            if (recset.IsRecsetInStructure())
            {
                // Non-Embedded record set on Structure should be default path "Name[0]"
                var defBLPath = GetDefaultPathFromDefRecset(recset);
                blRD.Add(new BLRecordDescriptor()
                {
                    Recset     = null,
                    RecsetPath = defBLPath,
                    Index      = index
                });
            }
            else
            {
                // Embedded record set is merged into record correctly
                blRD.Add(new BLRecordDescriptor()
                {
                    Recset = recset,
                    Index  = index
                });
            }
        }

        /// <summary>
        /// Add a BLRecordDescriptor record for ListEntry.
        /// </summary>
        /// <param name="blRD">The recset type item for recording how to proccess unresolved list entry on unpacking.</param>
        /// <param name="recset">recordset instance.</param>
        /// <param name="recsetPath">recordset path with list index in string format.</param>
        /// <param name="RecIdx">Index for recset</param>
        /// <param name="EntryIdx">Index for list entry</param>
        /// <param name="resolved">Indicate if Recordset Path is resolved.</param>
        internal static void AddBLRecDescriptorForListEntry(List<BLRecordDescriptor> blRD, IRecSet recset, string recsetPath, int RecIdx, int EntryIdx, bool resolved)
        {
            // A null recordset means it could not be found while unpacking, so the given path
            // string is kept as it came in.
            if (recset == null)
            {
                // Record set of list entry can't be found at Unpacking stage
                blRD.Add(new BLRecordDescriptor()
                {
                    Recset     = null,
                    RecsetPath = recsetPath,
                    Index      = EntryIdx
                });
            }
            else if (recset.IsRecsetInStructure())
            {
                // Non-Embedded record set on Structure should be default path "Name[0]"
                string defBLPath = GetDefaultPathFromDefRecsetWithIndex(recset, RecIdx);
                blRD.Add(new BLRecordDescriptor()
                {
                    Recset     = null,
                    RecsetPath = defBLPath,
                    Index      = EntryIdx
                });
            }
            else
            {
                // Use recordset full name for recset without recordset path
                string fullName = recset.FullName;

                // For unresolved embedded Recordset use the record index of the list entry in the path
                if (!resolved && recset.IsEmbeddedRecSet())
                {
                    var record = recset.Parent as IRecord;
                    // An unresolved embedded recordset whose parent record number differs from
                    // RecIdx gets its path rebuilt under record RecIdx of the grandparent
                    // recordset.
                    if (record.RecNum != RecIdx)
                    {
                        // Add proper record index in the path
                        var topPath = (recset.Parent.Parent as IRecSet).FullName;
                        fullName = topPath.AddLastIndex(RecIdx);
                        fullName = fullName.CombineBLPath(recset.Name);
                    }
                }

                // List entry described by recordset path
                blRD.Add(new BLRecordDescriptor()
                {
                    Recset     = null,
                    RecsetPath = fullName,
                    Index      = EntryIdx
                });
            }
        }

        /// <summary>
        /// Gets the default path from definition recordset.
        /// </summary>
        /// <param name="recset">The recset.</param>
        /// <returns>the path to replace index with [0] in recset name.</returns>
        private static string GetDefaultPathFromDefRecset(IRecSet recset)
        {
            // Each literal "[%d]" placeholder in the full name becomes "[0]"; the pattern is
            // written as a regular expression with escaped brackets.
            return recset.FullName.ReplaceSpecialIndex(@"\[%d\]", "[0]");
        }

        /// <summary>
        /// Gets the default path from definition recordset.
        /// </summary>
        /// <param name="recset">The recset.</param>
        /// <param name="index">The index.</param>
        /// <returns>the path replace [0] with index value in recset name.</returns>
        private static string GetDefaultPathFromDefRecsetWithIndex(IRecSet recset, int index)
        {
            string defBLPath = GetDefaultPathFromDefRecset(recset);
            // The last "[0]" is replaced. For "A[0].B[0]" and index 3, defIdx points at the last
            // '[', the result keeps "A[0].B[", adds "3", then "]".
            int defIdx = defBLPath.LastIndexOf("[0]", System.StringComparison.Ordinal);
            // Substring(defIdx + 2) starts at the closing bracket, so the '0' alone is replaced
            // and the brackets stay.
            defBLPath = defBLPath.Substring(0, defIdx + 1) + 
                System.Convert.ToString(index, CultureInfo.InvariantCulture) + defBLPath.Substring(defIdx + 2);
            return defBLPath;
        }
    }
}
