/*
 * Finds the CP block types that hold fields named like a BL record's fields. For each field name,
 * the document's matching field containers become descriptors: a record gives its parent block
 * type, and a list entry gives its grandparent, flagged as a list entry. Each batch goes to an
 * optional callback with the BL record and index, then merges into one result that keeps only the
 * first descriptor per block type name. The _OLD variant reaches the same merge by walking the
 * document with FindCPBlockTypeDescriptorVisitor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Compile.Interface.CPVisitors;
using BL.Compile.Interface.CPVisitor;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;

namespace BL.Compile.Interface.Resolver
{
    public static class ResolverHelper
    {
        public static List<CPRecordDescriptor> FindMappedCPBlockTypeForBLRecord_DefaultEx(IRecord blRec, ICPDocument cpDoc, int index = -1, CompleteBlockTypeDescriptor callback = null)
            {
            List<CPRecordDescriptor> cpRecDescList = new List<CPRecordDescriptor>();

            // Result order follows the record's field order, and a block type matched by an
            // earlier field keeps that field's descriptor, including its IsListEntry flag.
            foreach (IField blField in blRec.FieldsCollection.Values)
                {
                FindCPDescForField(blRec, cpDoc, blField.Name, index, cpRecDescList, AddBlockTypeList, callback);
                }

            return cpRecDescList;
            }

        public static List<CPRecordDescriptor> FindMappedCPBlockTypeForBLRecord_DefaultEx_OLD(IRecord blRec, ICPDocument cpDoc, int index = -1, CompleteBlockTypeDescriptor callback = null)
        {
            List<CPRecordDescriptor> cpRecDescList = new List<CPRecordDescriptor>();

            foreach (IField blField in blRec.FieldsCollection.Values)
            {
                using (FindCPBlockTypeDescriptorVisitor cpVisitor = new FindCPBlockTypeDescriptorVisitor(blField.Name))
                {
                    cpDoc.Accept(cpVisitor, null);
                    if (cpVisitor.CPRecordDescriptorList != null && cpVisitor.CPRecordDescriptorList.Any() && cpVisitor.CPRecordDescriptorList.Any())
                    {
                        if (callback != null)
                        {
                            callback(cpVisitor.CPRecordDescriptorList, blRec, index);
                        }

                        AddBlockTypeList(cpRecDescList, cpVisitor.CPRecordDescriptorList);
                    }
                }
            }

            return cpRecDescList;
        }

            public static void FindCPDescForField(IRecord blRec, ICPDocument cpDoc, string name, int index, List<CPRecordDescriptor> cpRecDescList, AddBlockTypeList addFunc, CompleteBlockTypeDescriptor completeFunc)
            {
            // A null or empty list means no CP field has this name, so nothing is added and the
            // callback does not run.
            List<ICPFieldContainer> fieldContainerList = cpDoc.GetFieldContainer(name);
            if (fieldContainerList != null && fieldContainerList.Any())
                {
                List<CPRecordDescriptor> DescList = new List<CPRecordDescriptor>();

                foreach (ICPFieldContainer cPFieldContainer in fieldContainerList)
                {
                    if (cPFieldContainer is ICPRecord)
                    {
                        DescList.Add(new CPRecordDescriptor { BlockType = (cPFieldContainer as ICPRecord).Parent as ICPBlockType, IsListEntry = false });
                    }
                    else if (cPFieldContainer is ICPListEntry)
                    {
                        DescList.Add(new CPRecordDescriptor { BlockType = (cPFieldContainer as ICPListEntry).Parent.Parent as ICPBlockType, IsListEntry = true });
                    }
                    else
                        throw new LegacyCommonException(CommonErrorCode.NotSupported, "Shall not come here");
                }

                // Checked only after descriptors are built, and only when some container matched.
                if (addFunc == null)
                    throw new ArgumentNullException("addFunc", "internal error");

                // The callback sees this field's descriptors before deduplication, so two
                // containers in one block type both appear; only the merge drops repeats.
                addFunc(cpRecDescList, DescList, blRec, index, completeFunc);
                }
            }

        private static void AddBlockTypeList(List<CPRecordDescriptor> cpRecDescList, List<CPRecordDescriptor> DescList, IRecord blRec, int index, CompleteBlockTypeDescriptor callback = null)
        {
            if (callback != null)
            {
                callback(DescList, blRec, index);
            }

            AddBlockTypeList(cpRecDescList, DescList);
        }

        public static void AddBlockTypeList(List<CPRecordDescriptor> fullList, List<CPRecordDescriptor> oneList)
        {
            foreach (CPRecordDescriptor rd in oneList)
            {
                // Matching is by block type name alone, so a later descriptor for the same block
                // type is dropped even if its IsListEntry differs.
                if (fullList.Find(s => s.BlockType.Name == rd.BlockType.Name) == null)
                {
                    fullList.Add(rd);
                }
            }
        }
        }
    }
