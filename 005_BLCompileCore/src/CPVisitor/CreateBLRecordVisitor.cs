/*
 * Maps CP records and list entries onto BL records while a CP document is walked, then copies each
 * CP field's value into the matching BL field. For each record or entry, a resolver found by name
 * (or the default resolver) returns descriptors. Recsets that are missing are built from their
 * paths, and records are appended until the wanted index exists. An optional classifier then sets
 * up relations on the mapped records. Field visits read the MappedBLRecords their parent received,
 * so parents must be visited first. Each BL record handed out is added to NonEmptyRecsetList, and
 * links found between CP containers and BL records are passed to the ReferenceTracker.
 */
using BL.Compile.Core.Ish;
using BL.Compile.Core.Ish.Collections;
using BL.Compile.Core.Ish.Layouts;
using BL.Compile.Core.Utility;
using BL.Compile.Definitions;
using BL.Compile.Interface.CPVisitor;
using BL.Compile.Interface.DataContract;
using BL.Compile.Metadata.Service;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System;
using System.Globalization;

namespace BL.Compile.Core.CPVisitor
{
    internal class CreateBLRecordVisitor : CPAVisitor 
    {
        /// <summary>
        /// BL document in which mapped recsets are looked up and, when needed, grown.
        /// </summary>
        private readonly IBLDocument BLDocument;

        /// <summary>
        /// Passed unchanged to the default resolver of both records and list entries.
        /// </summary>
        private readonly Dictionary<string, List<IRecSet>> Field2RecsetMap;
        /// <summary>
        /// Source of resolvers, classifiers and the default resolver, all looked up by the
        /// unindexed CP name.
        /// </summary>
        private readonly BL.Compile.Core.Interface.IContextHelper contextFinder; 
        public ReferenceTracker ReferenceTracker;

        public Dictionary<string, Dictionary<BL.Compile.Interface.IshItemName, List<int>>> ListletItemMap { get; }

        /// <summary>
        /// Recset names, with the index removed, that received at least one mapped record; each
        /// name is added only once.
        /// </summary>
        public List<string> NonEmptyRecsetList = new List<string>(); 
        public CreateBLRecordVisitor (IBLDocument BLDocument,
                                         BL.Compile.Core.Interface.IContextHelper fieldFinder, 
            Dictionary<string, Dictionary<BL.Compile.Interface.IshItemName, List<int>>> listletItemMap, 
                                         Dictionary<string, List<IRecSet>> field2RecsetMap,
                                      ICompileMetadataServiceSingleton compileMetadataServiceSingleton)
        {
            this.BLDocument = BLDocument;
            contextFinder = fieldFinder;
            this.ListletItemMap = listletItemMap;
            Field2RecsetMap = field2RecsetMap;
            this.ReferenceTracker = new ReferenceTracker(compileMetadataServiceSingleton);
        }

        /// <summary>
        /// Searches the parent's mapped BL records in order for a child named like the CP field.
        /// The first match gets the converted CP value, and the CP field keeps that BL field and
        /// its parent's path. If no mapped record has such a child, the CP field is left unset and
        /// no tracking happens.
        /// </summary>
        public override object VisitField(BL.Compile.Interface.ICPField field, object context)
        {
            var cpRecord = field.Parent;

            // Only records and list entries can own fields here; a field with any other parent
            // throws.
            if ((!(cpRecord is BL.Compile.Interface.ICPRecord)) && !(cpRecord is BL.Compile.Interface.ICPListEntry))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Obsoleted cp fields {0}", field?.FieldName));
            }

            // The field's parent is the container that owns the mapped BL records, which
            // VisitRecord or VisitListEntry set earlier, so those must be visited before their
            // fields.
            var parentRecord = cpRecord as BL.Compile.Interface.ICPFieldContainer;

            foreach (var mappedRecord in parentRecord.MappedBLRecords)
            {
                var blFld = mappedRecord.GetChild(field.FieldName) as IField;
                if (blFld != null)
                {
                    blFld.CPValue = ConvertCPValue2BL(field);
                    field.BLPath = blFld.Parent.FullName;
                    field.BLField = blFld;

                    Loger.Debug("Unpacking BLField - " + blFld.FullName + " = " + blFld.CPValue?.ToString() + " mapped to " + field.FullName);

                    // Registers the link between the CP container and the BL record holding the
                    // field.
                    BL.Compile.Core.Utility.Utilities.TrackIshItemBLRecsetMap(parentRecord, blFld.Parent as IRecord, ReferenceTracker);

                    // Later mapped records are not checked, even if they have a field of the same
                    // name.
                    break; 
                }
            }

            return context; 
        }

        /// <summary>
        /// Expects a PartitionCollection as context and searches each partition's layouts in order
        /// for the first whose name equals the block name. That layout is returned as the new
        /// context. If none matches, this throws.
        /// </summary>
        public override object VisitBlockType(BL.Compile.Interface.ICPBlockType blk, object context)
        {
            var ishTypeFound = false;
            foreach(var partition in (context as PartitionCollection))
            {
                foreach(var layout in partition.Layouts)
                {
                    if(layout.Name == blk.Name)
                    {
                        context = layout;
                        ishTypeFound = true;
                        break; 
                    }
                }
                if(ishTypeFound)
                {
                    break; 
                }
            }
            if (!ishTypeFound)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Cannot find block layout of {0}", blk?.Name));
            }

            Loger.Debug("Start unpacking block type " + blk.Name);

            return context;

        }

        public override object VisitRecord(BL.Compile.Interface.ICPRecord record, object context)
        {
            var recordList = new List<IRecord>();
            List<BL.Compile.Interface.BLRecordDescriptor> recordDescri = null; 
             
            // The last index is removed before both lookups, so every indexed record of one kind
            // shares the same resolver and classifier.
            var recordName = BL.Compile.Interface.CompileUtility.RemoveLastIndex(record.Name);
            //Execute recset resolver
            var resolver = contextFinder.FindBLRecordResolver(recordName) as BL.Compile.Interface.FindMappedBLRecsetForCPRecord;
            // Starts as the default resolver's name, so the error message names whichever resolver
            // actually ran.
            var resolverName = nameof(contextFinder.ExecuteBLDefaultResolver); 
            try
            {
                if (resolver != null)
                {
                    resolverName = resolver.Method.Name;
                    recordDescri = resolver(record, BLDocument);
                }
                else
                {
                    recordDescri = contextFinder.ExecuteBLDefaultResolver(record, BLDocument, Field2RecsetMap);
                }
            }
            catch(Exception ex)
            {
                // Any resolver failure is wrapped with the record and resolver names, logged, and
                // rethrown, which stops the walk.
                var errorMsg =
                    FormattableString.Invariant(FormattableStringFactory.Create("CPRecord {0} resolver {1} execution failed", record?.FullName, resolverName));
                var commonException =
      new LegacyCommonException(CommonErrorCode.GeneralError, errorMsg, ex);
                Loger.Error(commonException);
                throw commonException;
            }

            // The order of recordList follows the descriptors. A descriptor without a recset has
            // it built from RecsetPath, and its Index is then fetched, with empty records appended
            // if the recset is too short.
            foreach(var descr in recordDescri)
            {
                if(descr.Recset == null)
                {
                    descr.Recset = CreateAndGetRecset(BLDocument, descr.RecsetPath); 
                }
                var blRecord = GetMappedRecord(descr.Recset, descr.Index);
                recordList.Add(blRecord);
            }
            record.MappedBLRecords = recordList;

            // A record with content that resolves to nothing is only logged; its MappedBLRecords
            // stays an empty list.
            if (!recordDescri.Any() && record.Any())
            {
                Loger.Debug("Unpacking: cannot find BLRecord for block " + record.FullName);
            }

            //Execute classifier
            var finder = contextFinder.FindBLRecordClassifier(recordName) as BL.Compile.Interface.BLRelationshipSetupForCPRecord;
            // The classifier gets the same list object that was stored as MappedBLRecords, so
            // changes it makes to the list are seen by later field visits.
            if(finder != null)
            {
                var clasifierName = finder.Method.Name; 
                try
                {
                    finder(record, recordList);
                }
                catch (Exception ex)
                {
                    var errorMsg = 
                        FormattableString.Invariant(FormattableStringFactory.Create("CPRecord {0} classifier {1} execution failed", record?.FullName, clasifierName));
                    var commonException =
          new LegacyCommonException(CommonErrorCode.GeneralError, errorMsg, ex);
                    Loger.Error(commonException);
                    throw commonException;
                }
            }

            // A record without CP fields gets no VisitField calls, so its links to every mapped BL
            // record are tracked here instead.
            if (!record.CPFields.Any() && record.MappedBLRecords.Any())
            {
                foreach (var blRec in record.MappedBLRecords)
                {
                    BL.Compile.Core.Utility.Utilities.TrackIshItemBLRecsetMap(record, blRec, ReferenceTracker);
                }
            }

            return context; 
        }

        /// <summary>
        /// Follows the same steps as VisitRecord, with three differences. The name loses its entry
        /// index, each mapped record is logged, and an empty result is a warning. Entries without
        /// fields get no tracking step here.
        /// </summary>
        public override object VisitListEntry(BL.Compile.Interface.ICPListEntry entry, object context)
        {
            var recordList = new List<IRecord>();
            List<BL.Compile.Interface.BLRecordDescriptor> recordDescri = null; 
            // The regex removes a part such as "[Entry 3]" so that all entries share one resolver
            // and classifier.
            var entryName = BL.Compile.Interface.CompileUtility.RemoveSpecialIndex(entry.Name, @"\[Entry \d+\]");

            var resolver = contextFinder.FindBLListEntryResolver(entryName) as BL.Compile.Interface.FindMappedBLRecsetForCPListEntry;

            Loger.Debug("CPListEntry " + entry.FullName + " mapped to: ");

            var resolverName = nameof(contextFinder.ExecuteBLDefaultResolver); 
            try
            {
                if (resolver != null)
                {
                    resolverName = resolver.Method.Name;
                    recordDescri = resolver(entry, BLDocument);
                }
                else
                {
                    recordDescri = contextFinder.ExecuteBLDefaultResolver(entry, BLDocument, Field2RecsetMap);
                }
            }
            catch(Exception ex)
            {
                var errorMsg =
                    FormattableString.Invariant(FormattableStringFactory.Create("List entry {0} resolver {1} execution failed", entry?.FullName, resolverName));
                var commonException =
      new LegacyCommonException(CommonErrorCode.GeneralError, errorMsg, ex);
                Loger.Error(commonException);
                throw commonException;
            }

            foreach (var descr in recordDescri)
            {
                if(descr.Recset == null)
                {
                    descr.Recset = CreateAndGetRecset(BLDocument, descr.RecsetPath); 
                }
                var blRecord = GetMappedRecord(descr.Recset, descr.Index); 
                recordList.Add(blRecord);
                Loger.Debug(blRecord.FullName);
            }
            Loger.Debug("----------------------------------");
            entry.MappedBLRecords = recordList;

            if (!recordDescri.Any() && entry.Any())
            {
                Loger.Warn("Unpacking: cannot find BLRecord for list entry", entry?.FullName);
            }

            //Execute classifier
            var finder = contextFinder.FindBLListEntryClassifier(entryName) as BL.Compile.Interface.BLRelationshipSetupForCPListEntry;
            if(finder != null)
            {
                var classifierName = finder.Method.Name; 
                try
                {
                    finder(entry, recordList);
                }
                catch (Exception ex)
                {
                    var errorMsg = 
                        FormattableString.Invariant(FormattableStringFactory.Create("List entry {0} classifier {1} execution failed", entry?.FullName, classifierName));
                    var commonException =
          new LegacyCommonException(CommonErrorCode.GeneralError, errorMsg, ex);
                    Loger.Error(commonException);
                    throw commonException;
                }
            }

            return context; 
        }



        /// <summary>
        /// Walks a slash-separated path, skipping whatever comes before the first slash. Each part
        /// has its index removed and is appended to the path, and the node found there must be a
        /// recset or this throws. A part without an index ends the walk. An indexed part has its
        /// record fetched or appended, and the path restarts from that record's full name. For
        /// example, "/A[2]/B" looks up "/A", ensures record 2 exists, then looks up "B" beneath
        /// that record. If nothing follows the first slash, this returns null.
        /// </summary>
        private IRecSet CreateAndGetRecset(IBLDocument doc, string path)
        {
            IRecSet recset = null; 
            var parts = path.Split('/').Skip(1).ToArray();
            var pathStr = string.Empty;
            foreach(var part in parts)
            {
                var record = BL.Compile.Interface.CompileUtility.RemoveIndex(part);
                pathStr = pathStr + @"/" + record;
                recset = doc.Root.GetNode(pathStr) as IRecSet;
                if(recset == null)
                {
                    throw new ArgumentNullException("path", string.Format(CultureInfo.InvariantCulture, "recset is null - {0}", pathStr));
                }
                if (record == part)
                {
                    break;
                }
                var index = BL.Compile.Interface.CompileUtility.GetIndex(part);
                var rec = GetMappedRecord(recset, index);
                Loger.Debug("CreateAndGetRecset: Append - " + recset.Last().FullName);
                pathStr = rec.FullName;
            }
            return recset;
        }

        /// <summary>
        /// Appends records until the index exists. For example, with Count 2 and index 4, count is
        /// 3, so records 2, 3 and 4 are appended without child sets and marked UnRelated. When the
        /// index is already below Count, nothing is appended.
        /// </summary>
        private IRecord GetMappedRecord(IRecSet recset, int index)
        {
            var count = index - recset.Count() + 1;
            IRecord record;
            if (count > 0)
            {
                for (var i = 0; i < count; i++)
                {
                    recset.AppendRecordWoChildSet().CreateRel = CreateRelationship.UnRelated;
                }
                Loger.Debug("Append " + count.ToString() + " Records - " + recset.FullName);
            }
            record = recset[index];
            // The record's name with its index removed marks that recset as non-empty.
            AddNonEmptyRecsetName(record.FullName); 

            return record;
        }

        private void AddNonEmptyRecsetName(string name)
        {
            var recsetName = BL.Compile.Interface.CompileUtility.RemoveIndex(name);
            if (!NonEmptyRecsetList.Contains(recsetName))
            {
                NonEmptyRecsetList.Add(recsetName); 
            }
        }

        /// <summary>
        /// Assumed-link reference fields give the constant CPSyncRefField in place of their value.
        /// Every other field passes its CPValue through unchanged.
        /// </summary>
        private object ConvertCPValue2BL(BL.Compile.Interface.ICPField cpFld)
        {
            var fldLayout = cpFld.Layout as FieldLayout; 
            if (fldLayout is ItemReferenceFieldLayout)
            {
                var refRelation = (fldLayout as ItemReferenceFieldLayout).Relationship;
                if (refRelation == ReferenceRelationship.AssumedLink)
                {
                    return BL.Compile.Core.Definitions.CPRefConst.CPSyncRefField;
                }
            }
            return cpFld.CPValue;
        }
    }
}
