/*
 * Two visitors handle static pack PBA usage. One reads IsPackPBAUsed across the visited sets and
 * records and reports whether every one of them has it. The other writes IsCurDocumentUsed on
 * sets, records and fields, first by matching each node's product family against the document's,
 * then, when MVO applies, by comparing the node's original version with the document version. Both
 * skip delete sets and the records inside them.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Utility;
using BL.Core.Interface;
using System;

namespace BL.Core
{
    class StaticPackPBAUsedPropertyVisitor : Visitor
    {
        /// <summary>
        /// Starts true and only ever turns false, so one visited node without IsPackPBAUsed decides
        /// the answer; a walk that visits nothing returns true.
        /// </summary>
        public bool Result { get; private set; } = true;

        public StaticPackPBAUsedPropertyVisitor() { }

        public override void VisitRecSet(IRecSet set)
        {
            if (set.RecSetType == SetType.BLDeleteSet)
            {
                return;
            }

            if (!(set as BLNode).IsPackPBAUsed)
            {
                Result = false;
            }
        }

        public override void VisitRecord(IRecord set)
        {
            // The null-conditional makes a record whose parent is not a set compare as not
            // deleted, so that record is still checked.
            if ((set.Parent as IRecSet)?.RecSetType == SetType.BLDeleteSet)
            {
                return;
            }

            if (!(set as BLNode).IsPackPBAUsed)
            {
                Result = false;
            }
        }
    }

    class SetStaticPBAUsedPropertyVisitor : Visitor
    {
        private readonly ProductFamily _curDocFamily;
        private readonly BLVersion _curDocVersion;
        private readonly bool _withMVO;


        internal SetStaticPBAUsedPropertyVisitor(IBLDocument doc)
        {
            _curDocVersion = doc.CPVersion;
            _curDocFamily = doc.ProductLine;
            // Version checks run only when the configuration uses MVO and the document version is
            // not the default.
            _withMVO = doc.IsCurConfiguationWiMVO && (_curDocVersion != BLVersion.DefaultBLVersion);
        }


        /// <summary>
        /// Can only clear the flag that SetProductUsedStaticData already set: a node whose original
        /// version is newer than the document's becomes unused, an older or equal one keeps its
        /// flag, and a node with no original version is logged and marked used.
        /// </summary>
        private void SetPBAUsedStaticDataByOriginalVersion(BLNode node)
        {
            if (string.IsNullOrEmpty(node.OriginalVersion))
            {
                BlLogManager.GetLogger("Core_Logger").Debug("Original Version Missed", node?.URIName());
                node.IsCurDocumentUsed = true;
                return;
            }

            var originalVersion = new BLVersion(node.OriginalVersion);
            if (originalVersion > _curDocVersion)
            {
                node.IsCurDocumentUsed = false;
            }
        }

        private bool SetProductUsedStaticData(BLNode node)
        {
            // Returning true here still lets callers run the version check, which may clear the
            // flag again.
            if (node.Document.DocMode == DocMode.Analysiser)
            {
                //Analysis treats all nodes as used
                node.IsCurDocumentUsed = true;
                return true;
            }

            var nodeFamily = node.ResideProductFamily;
            if (node is IField)
            {
                var packUsedProductFamily = ((IField)node).PackUsedProductFamily;
                // A field's pack-used family replaces its reside family; if the pack-used family
                // is lower, an error is logged but that value is still applied.
                if (packUsedProductFamily < nodeFamily)
                {
                    BlLogManager.GetLogger("Core_Logger").Error("[Pack Used Family Error]",
                        FormattableString.Invariant($"{node.URIName()}, {packUsedProductFamily} < {nodeFamily}"));
                }

                nodeFamily = packUsedProductFamily;
            }

            // Bitwise overlap test: a node family of 6 against a document family of 1 gives 6 & 1
            // = 0, so the node is unused; against 3 it gives 2, so the node is used.
            if ((nodeFamily & _curDocFamily) == 0)
            {
                node.IsCurDocumentUsed = false;
                return false;
            }

            node.IsCurDocumentUsed = true;

            return true;
        }

        public override void VisitRecSet(IRecSet set)
        {
            if (set.RecSetType == SetType.BLDeleteSet)
            {
                return;
            }

            if (SetProductUsedStaticData(set as BLNode))
            {
                if (_withMVO)
                {
                    SetPBAUsedStaticDataByOriginalVersion(set as BLNode);
                }
            }
        }

        public override void VisitRecord(IRecord set)
        {
            var recordParent = set.Parent as IRecSet;
            if (recordParent.RecSetType == SetType.BLDeleteSet)
            {
                return;
            }

            // The record takes its parent's family and original version before the checks, so it
            // is judged exactly like its set.
            set.ResideProductFamily = recordParent.ResideProductFamily;
            set.OriginalVersion = recordParent.OriginalVersion;

            if (SetProductUsedStaticData(set as BLNode))
            {
                if (_withMVO)
                {
                    SetPBAUsedStaticDataByOriginalVersion(set as BLNode);
                }
            }
        }

        public override void VisitField(IField field)
        {
            // Common fields are always used and skip both the family and the version checks.
            if (SetCommonFieldConst.IsCommonField(field.Name))
            {
                (field as BLNode).IsCurDocumentUsed = true;
                return;
            }

            if (SetProductUsedStaticData(field as BLNode))
            {
                if (_withMVO)
                {
                    SetPBAUsedStaticDataByOriginalVersion(field as BLNode);
                }
            }
        }
    }
}
