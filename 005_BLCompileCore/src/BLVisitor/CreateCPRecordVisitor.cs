using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using BL.Compile.Core.CPHandler;
using BL.Compile.Core.Interface;
using BL.Compile.Definitions;
using BL.Compile.Interface;
using BL.Compile.Metadata.Service;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;

namespace BL.Compile.Core.BLVisitor
{
    /// <summary>
    /// The packing counterpart of CreateBLRecordVisitor: for each BL record it asks the CP
    /// structure resolver of its set which CP records or list entries hold it, appends those
    /// (with default records or entries before them where the index is further on), marks them
    /// as mapped, copies the BL fields' CP values into the CP fields of the same name, runs the
    /// set's classifier and records which ISH item the BL record went to. BL fields that live in
    /// another block (a host parameter names it) are collected for ResolveBLSplitTargetSetVisitor,
    /// which places them once the unmapped records are cleaned up.
    /// </summary>
    internal class CreateCPRecordVisitor : Visitor
    {
        private readonly ICPDocument cpDocument;

        private readonly IContextHelper contextHelper;

        private readonly IISHItemHandler ishItemHandler;

        public CreateCPRecordVisitor(ICPDocument cpDoc, IContextHelper contextHelper, ICPWriter cpWriter,
            ICompileMetadataServiceSingleton compileMetadataServiceSingleton)
        {
            this.cpDocument = cpDoc;
            this.contextHelper = contextHelper;
            this.ishItemHandler = (cpWriter as IshCpWriter)?.IshItemHandler;
            this.ReferenceTracker = new ReferenceTracker(compileMetadataServiceSingleton);
        }

        /// <summary>
        /// BL record to ISH item, for resolving the references to it.
        /// </summary>
        public ReferenceTracker ReferenceTracker { get; }

        /// <summary>
        /// BL fields whose CP field is in another block than their record's.
        /// </summary>
        public List<IField> RelocateFields { get; } = new List<IField>();

        /// <summary>
        /// The BL record whose position gives a relocated field's CP record.
        /// </summary>
        public Dictionary<IField, IRecord> FieldLocators { get; } = new Dictionary<IField, IRecord>();

        /// <summary>
        /// The block hosting each relocated field, by field name.
        /// </summary>
        public Dictionary<string, FieldHostParam> FieldHostParams { get; } = new Dictionary<string, FieldHostParam>();

        public override void VisitRecord(IRecord blRec)
        {
            var recset = blRec.Parent as IRecSet;
            if (recset == null)
            {
                return;
            }

            var setName = recset.Name;
            var resolver = this.contextHelper.FindCPStructureResolver(setName, recset.RecSetType == SetType.EmbeddedSet)
                as FindMappedCPStructureForBLRecord;
            if (resolver == null)
            {
                return;
            }

            List<CPRecordDescriptor> descriptors;
            try
            {
                descriptors = resolver(blRec, this.cpDocument);
            }
            catch (Exception ex)
            {
                throw Failure("BL record {0} resolver {1} execution failed", blRec.FullName, resolver.Method.Name, ex);
            }

            var classifier = this.contextHelper.FindCPStructureClassifier(setName) as ClassifyCPStructureByIdentifiers;
            var mapped = new List<ICPFieldContainer>();
            foreach (var descriptor in descriptors ?? new List<CPRecordDescriptor>())
            {
                var container = GetContainer(descriptor);
                if (container == null)
                {
                    continue;
                }

                mapped.Add(container);
                if (container.MappedBLRecords == null)
                {
                    container.MappedBLRecords = new List<IRecord>();
                }

                container.MappedBLRecords.Add(blRec);
                container.MappedBaseSetRecord = blRec;

                foreach (IField blField in blRec.FieldsCollection.Values)
                {
                    var cpField = container[blField.Name];
                    if (cpField != null)
                    {
                        Utility.Utilities.CopyBLField2CPField(blField, cpField);
                    }
                }

                if (classifier != null)
                {
                    try
                    {
                        classifier(blRec, container);
                    }
                    catch (Exception ex)
                    {
                        throw Failure("CP structure of {0} classifier {1} execution failed", blRec.FullName, classifier.Method.Name, ex);
                    }
                }

                Utility.Utilities.TrackIshItemBLRecsetMap(container, blRec, this.ReferenceTracker, this.ishItemHandler, false);
            }

            foreach (IField blField in blRec.FieldsCollection.Values)
            {
                if (mapped.Exists(c => c[blField.Name] != null))
                {
                    continue;
                }

                var hostParam = this.contextHelper.FindFieldHostParam(blField.Name) as FieldHostParam;
                if (hostParam != null)
                {
                    this.RelocateFields.Add(blField);
                    this.FieldLocators[blField] = blRec;
                    this.FieldHostParams[blField.Name] = hostParam;
                }
            }
        }

        /// <summary>
        /// The record (or list entry of a record) the descriptor names, appended with default
        /// records and entries where the block does not reach that far yet.
        /// </summary>
        private static ICPFieldContainer GetContainer(CPRecordDescriptor descriptor)
        {
            var block = descriptor.BlockType;
            if (block == null || descriptor.RecIndex < 0)
            {
                return null;
            }

            if (block.CpRecordsCount <= descriptor.RecIndex)
            {
                block.AppendDefaultRecords(descriptor.RecIndex + 1 - block.CpRecordsCount);
            }

            var record = block[descriptor.RecIndex];
            record.Marked = true;
            if (!descriptor.IsListEntry)
            {
                return record;
            }

            if (descriptor.EntryIndex < 0)
            {
                return null;
            }

            if (record.CPListEntries.Count <= descriptor.EntryIndex)
            {
                record.AppendDefaultListEntries(descriptor.EntryIndex + 1 - record.CPListEntries.Count);
            }

            var entry = record.CPListEntries[descriptor.EntryIndex];
            entry.Marked = true;
            return entry;
        }

        private static LegacyCommonException Failure(string format, string name, string callback, Exception ex)
        {
            var error = new LegacyCommonException(CommonErrorCode.GeneralError,
                FormattableString.Invariant(FormattableStringFactory.Create(format, name, callback)), ex);
            Loger.Error(error);
            return error;
        }
    }

    /// <summary>
    /// Places the BL fields that CreateCPRecordVisitor found hosted by another block: the host
    /// block gets a record (or list entry) at the position of the locating BL record, and the
    /// field's CP value is copied there. It runs after the clean-up of unmapped records, so the
    /// records made here stay.
    /// </summary>
    internal class ResolveBLSplitTargetSetVisitor : Visitor
    {
        private readonly HashSet<IField> relocateFields;

        private readonly Dictionary<IField, IRecord> fieldLocators;

        private readonly Dictionary<string, FieldHostParam> fieldHostParams;

        public ResolveBLSplitTargetSetVisitor(List<IField> relocateFields, Dictionary<IField, IRecord> fieldLocators,
            Dictionary<string, FieldHostParam> fieldHostParams)
        {
            this.relocateFields = new HashSet<IField>(relocateFields);
            this.fieldLocators = fieldLocators;
            this.fieldHostParams = fieldHostParams;
        }

        public override void VisitField(IField field)
        {
            if (!this.relocateFields.Contains(field))
            {
                return;
            }

            FieldHostParam hostParam;
            IRecord locator;
            if (!this.fieldHostParams.TryGetValue(field.Name, out hostParam) || !this.fieldLocators.TryGetValue(field, out locator))
            {
                return;
            }

            var cpField = Utility.Utilities.CreateCPRecordAndGetRelocatedCPField(hostParam, locator, field);
            if (cpField == null)
            {
                Loger.Warn("Cannot place split field", string.Format(CultureInfo.InvariantCulture, "{0} in {1}", field.FullName, hostParam.Block?.Name));
                return;
            }

            Utility.Utilities.CopyBLField2CPField(field, cpField);
            var container = cpField.Parent as ICPFieldContainer;
            container.Marked = true;
            var record = (container as ICPListEntry)?.Parent as ICPFieldContainer;
            if (record != null)
            {
                record.Marked = true;
            }
        }
    }
}
