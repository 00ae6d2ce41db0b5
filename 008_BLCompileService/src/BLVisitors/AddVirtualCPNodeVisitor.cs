/*
 * Adds virtual nodes described by a VirtualCPFieldMap to a record-set tree as it is visited. At
 * each set header it creates virtual child sets with their fields, appends default records to
 * matching virtual sets that are absent from the structure, and then creates virtual fields on the
 * set itself. The static lookups match map entries by set name and by the name of the grandparent
 * set (set.Parent.Parent, the set that owns the enclosing record). The remove, default-value and
 * reference-field visitors share these lookups. The map is only read here.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Metadata;
using BL.Core.Interface;
using BL.Compile.Definitions;
using BL.RFHooksInterfaces;
using Record = BL.Core.Interface.IRecord;
using RecSet = BL.Core.Interface.IRecSet;

using CPRecord = BL.Compile.Interface.ICPRecord;
using CPListEntry = BL.Compile.Interface.ICPListEntry;

namespace BL.Compile.Service.BLVisitors
{
    class AddVirtualCPNodeVisitor : Visitor
    {
        /// <summary>
        /// Metadata map supplied by the caller; every lookup in this visitor reads it.
        /// </summary>
        private readonly VirtualCPFieldMap virtualMap;

        internal AddVirtualCPNodeVisitor(VirtualCPFieldMap map)
        {
            this.virtualMap = map;
        }

        /// <summary>
        /// Records need no work; everything happens once per set header.
        /// </summary>
        public override void VisitRecordHeader(Record set)
        {
        }


        public override void VisitRecSetHeader(RecSet set)
        {

            // Order matters: child sets are created before this set's own fields.
            // VisitRecSetHeaderVirtualFields skips a set that was created as a virtual child
            // together with its fields.
            VisitRecSetHeaderVirtualSets(set);
            VisitRecSetHeaderVirtualSetsNotInStructure(set);
            VisitRecSetHeaderVirtualFields(set); 
        }

        private void VisitRecSetHeaderVirtualSets(RecSet set)
        {
            List<BL.Compile.Metadata.Set> virtualChildSets
                = FindVirtualChildSetsByParent(this.virtualMap, set.Name);
            List<RecSet> virtualSetList = new List<RecSet>();   // Keep all newly created virtual sets, so that no repeated set is created in the record when there are multiple virtual sets with the same name .   

            // Each map entry marked virtual whose ParentSetName equals this set's name becomes a
            // new child set. That set then gets one field per entry in its CPFields, or none when
            // CPFields is null.
            foreach (BL.Compile.Metadata.Set setMeta in virtualChildSets)
            {
                RecSet vSet = null;
                RecSet newset = null;

                try
                {
                    newset = VirtualCPNodeCreator.CreateSetForDefRecAndRecs(setMeta, set);

                    var fields = setMeta.CPFields;
                    if (fields != null)
                    {
                        foreach (CPField fieldMeta in fields)
                        {
                            VirtualCPNodeCreator.CreateFieldForDefRecAndRecs(fieldMeta, newset);
                        }
                    }

                    // Clearing newset marks success; the finally block uses it to tell a completed
                    // set from one left half built by an exception.
                    vSet = newset;
                    newset = null;
                }
                finally
                {
                    // If newset is still set, creating the set or one of its fields threw. That
                    // set and the sets already made in this call are disposed, and the exception
                    // carries on out of the visitor.
                    if (newset != null)
                    {
                        newset.Dispose();
                        virtualSetList.ForEach(setInList => setInList.Dispose());
                    }
                    else
                    {
                        virtualSetList.Add(vSet);
                    }
                }
            }
        }

        private void VisitRecSetHeaderVirtualSetsNotInStructure(RecSet set)
        {
            // Only sets not in the structure get default records. For each virtual entry matching
            // this set, DefaultRecordNum records are appended without child sets: 2 appends two
            // records, while zero or a negative number appends none.
            if (!CompileUtility.IsRecsetInStructure(set))
            {
                List<BL.Compile.Metadata.Set> virtualSets = FindVirtualSets(this.virtualMap, set);
                foreach (BL.Compile.Metadata.Set setMeta in virtualSets)
                {
                    // create default virtual set instances in case of the virtual set is not built in the BL structure
                    if (setMeta.DefaultRecordNum > 0)
                    {
                        set.AppendRecordsWoChildSet(setMeta.DefaultRecordNum);
                        Trace.WriteLine("Append " + setMeta.DefaultRecordNum.ToString() + " default record for virtual set: " + set.Name);
                    }
                }
            }
        }

        private void VisitRecSetHeaderVirtualFields(RecSet set)
        {
            List<BL.Compile.Metadata.CPField> virtualFields = FindVirtualFields(this.virtualMap, set);
            if (virtualFields != null && virtualFields.Any())
            {
                Metadata.Set setSpecifiedByParent = null;

                // For a non-root set, look for a virtual entry that declares this set under its
                // grandparent. If one exists, the set's fields are created together with the set
                // in VisitRecSetHeaderVirtualSets, so they are not added again here.
                if (CompileHelper.IsNotRootSet(set.Name))
                {
                    setSpecifiedByParent = FindVirtualChildSetByParent(this.virtualMap, set.Name, set.Parent.Parent.Name);
                }

                if (setSpecifiedByParent == null)
                {
                    foreach (BL.Compile.Metadata.CPField meta in virtualFields)
                    {
                        // Fields are added only for metadata whose ProductFamily suits the
                        // document.
                        if (CompileHelper.IsProductFamilyCompatibleWithDoc(meta.ProductFamily, set.Document))
                        {
                            VirtualCPNodeCreator.CreateFieldForDefRecAndRecs(meta, set);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Conditional("DEBUG") drops calls to this method from non-DEBUG builds. It logs each
        /// non-virtual child entry under rs that rs does not contain in its structure.
        /// </summary>
        [Conditional("DEBUG")]
        private void ValidateVirtualCPSetting(VirtualCPFieldMap virtualMap, RecSet rs)
        {
            List<BL.Compile.Metadata.Set> childSetList = FindChildSetsByParent(virtualMap, rs.Name);
            foreach (BL.Compile.Metadata.Set childSetMeta in childSetList)
            {
                if (!childSetMeta.IsVirtual && !rs.IsNodeInStructure(childSetMeta.Name))
                {
                    Loger.Debug("Virtual CP Field definition error.",
                        FormattableString.Invariant($" - {childSetMeta.Name} - does not exist in the parent - {rs.Name} -"));
                }
            }
        }

        /// <summary>
        /// Returns every entry, virtual or not, whose ParentSetName equals name; names compare
        /// case-sensitively.
        /// </summary>
        internal static List<BL.Compile.Metadata.Set> FindChildSetsByParent(VirtualCPFieldMap VirtualMap, string name)
        {
            return VirtualMap.SETs.FindAll(s => s.ParentSetName == name);
        }

        internal static List<BL.Compile.Metadata.Set> FindVirtualChildSetsByParent(VirtualCPFieldMap VirtualMap, string name)
        {
            return VirtualMap.SETs.FindAll(s => s.ParentSetName == name && s.IsVirtual);
        }

        /// <summary>
        /// First virtual entry with both names matching, or null.
        /// </summary>
        internal static BL.Compile.Metadata.Set FindVirtualChildSetByParent(VirtualCPFieldMap VirtualMap, string setName, string parentName)
        {
            return VirtualMap.SETs.Find(s => s.ParentSetName == parentName && s.Name == setName && s.IsVirtual);
        }

        internal static List<BL.Compile.Metadata.Set> FindVirtualSets(VirtualCPFieldMap VirtualMap, RecSet set)
        {
            // Root-level sets match by name alone; the || short circuit keeps set.Parent.Parent
            // from being read for them.
            bool isUnderRoot = !CompileHelper.IsNotRootSet(set.Name);
            return VirtualMap.SETs.FindAll(s =>
                                            s.Name == set.Name &&
                                            s.IsVirtual &&
                                            (isUnderRoot ||
                                             (!isUnderRoot && s.ParentSetName == (set.Parent.Parent as RecSet).Name)));
        }

        internal static List<BL.Compile.Metadata.CPField> FindVirtualFields(VirtualCPFieldMap VirtualMap, RecSet set)
        {
            bool isUnderRoot = !CompileHelper.IsNotRootSet(set.Name);
            // Unlike FindVirtualSets, this does not require IsVirtual, so fields listed under a
            // non-virtual entry count too. The first matching entry wins, and no match gives an
            // empty list; callers still check the returned CPFields for null.
            BL.Compile.Metadata.Set _set = VirtualMap.SETs.Find(s => s.Name == set.Name && (isUnderRoot || (!isUnderRoot && s.ParentSetName == (set.Parent.Parent as RecSet).Name)));
            if (_set != null)
            {
                return _set.CPFields;
            }
            return new List<CPField>();
        }

        internal static BL.Compile.Metadata.CPField FindVirtualField(VirtualCPFieldMap VirtualMap, RecSet set, string fieldName)
        {
            // Returns the first field with this name whose ProductFamily suits the set's document,
            // or null.
            List<BL.Compile.Metadata.CPField> fields = FindVirtualFields(VirtualMap, set);
            if (fields != null && fields.Any())
            {
                return fields.Find(s => s.Name == fieldName && CompileHelper.IsProductFamilyCompatibleWithDoc(s.ProductFamily, set.Document));
            }
            return null;
        }
    }
}
