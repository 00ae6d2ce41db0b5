using System;
using System.Globalization;
using System.Threading;
using BL.Constructor.Interface;
using BL.Core.Interface;
using BL.DBNodeOperation;
using BL.Utility;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Constructor.Service
{
    /// <summary>
    /// Fills a document in construct mode with the records of a stored node tree: each stored
    /// record is appended to its set (with the set's structure and defaults, but no child
    /// records, which the tree brings) and keeps its UUID; each stored field value is set on the
    /// record's field. The thread runs with the invariant culture until the visitor is disposed.
    /// </summary>
    internal class CreateBLRecordsVisitor : DBNodeVisitor
    {
        private readonly CultureInfo backUpCurrentCulture;

        internal CreateBLRecordsVisitor()
        {
            this.backUpCurrentCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// The context node is returned when its name matches; otherwise its named child is
        /// returned.
        /// </summary>
        public override object VisitSRecSet(DBNode node, object context)
        {
            var blNode = context as INode;
            if (blNode.Name == node.Name)
            {
                return blNode;
            }

            return blNode.GetChild(node.Name);
        }

        /// <summary>
        /// Falls back to a top-level set of the document when the context has no child with this
        /// name.
        /// </summary>
        public override object VisitRecSet(DBNode node, object context)
        {
            var blNode = context as INode;
            return blNode.GetChild(node.Name) ?? blNode.Document.Root.GetRecSetOfTopLevel(node.Name);
        }

        /// <summary>
        /// Returns null when the context is not a record set, so the whole subtree is skipped.
        /// </summary>
        public override object VisitRecord(DBNode node, object context)
        {
            var blRecSet = context as IRecSet;
            if (blRecSet == null)
            {
                return null;
            }

            var dbRecord = node as Record;
            IRecord newRecord = blRecSet.AppendRecordWoChildSet();
            if (dbRecord.Extention != null)
            {
                newRecord.OrignalMinimumOption = dbRecord.Extention.MinimumOptions;
            }

            newRecord.SetUuid(dbRecord.UUID);
            CommonProperty.ApplyValue(dbRecord, newRecord);
            return newRecord;
        }

        /// <summary>
        /// Values that fail to parse are skipped and the field keeps its default.
        /// </summary>
        public override object VisitField(DBNode node, object context)
        {
            var record = context as INode;
            var dbField = node as Field;
            var blField = record.GetChild(node.Name) as IField;

            if (dbField.UseMVODefault)
            {
                blField.UseMVODefault = true;
                return null;
            }

            if (blField is IBoolField)
            {
                bool tmpValue;
                if (bool.TryParse(dbField.Value, out tmpValue))
                {
                    blField.SetFieldInternalValue(tmpValue);
                }
            }
            else if (blField is IIntegerField)
            {
                int tmpValue;
                if (int.TryParse(dbField.Value, out tmpValue))
                {
                    blField.SetFieldInternalValue(tmpValue);
                }
            }
            else if (blField is IDecimalField)
            {
                decimal tmpValue;
                if (decimal.TryParse(dbField.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out tmpValue))
                {
                    blField.SetFieldInternalValue(tmpValue);
                }
            }
            else if (blField is IRefField)
            {
                (blField as IRefField).CurReferSetType = (dbField as DBRefField)?.ReferSetName;
                blField.SetFieldInternalValue(string.IsNullOrEmpty(dbField.Value) ? BlElementsConst.NoValidSelection.Key : dbField.Value);
            }
            else if (blField is IListField || blField is IStrField)
            {
                blField.SetFieldInternalValue(dbField.Value);
            }

            return null;
        }

        protected override void Dispose(bool disposing)
        {
            Thread.CurrentThread.CurrentCulture = this.backUpCurrentCulture;
            base.Dispose(disposing);
        }
    }
}
