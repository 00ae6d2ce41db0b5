/*
 * Builds and extends business-layer documents from cached database structure nodes. Each document
 * comes from the shared document factory and has construction begun on it, and then a creator or
 * updater object fills it from a DBNode and an MVO entry. Configuration documents get, in order,
 * the Configs structure, the global sets, the two virtual sets, MVO defaults on the configuration
 * definition record, and one record. Visitors walk the document tree to find global reference
 * fields, dependent sets and existing sets, and GlobalSetUtility resets unselected global
 * references to their defaults.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using BL.Constructor.Attribute;
using BL.Constructor.Interface;
using BL.Constructor.ModelTiering;
using BL.Core.Interface;
using BL.Core.Service;

using Pritatro.Common.LegacyCustomException;

using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Constructor.Service
{
    /// <summary>
    /// Collects each visited field that is a reference field flagged as a global reference and
    /// ignores all other fields.
    /// </summary>
    internal class FindGlobalRefFieldsVisitor : Visitor
    {
        public IList<IField> GlobalRefFields { get; } = new List<IField>();

        public override void VisitField(IField field)
        {
            if (field is IRefField && ((IRefField) field).GlobalRefer)
            {
                GlobalRefFields.Add(field);
            }
        }
    }

    internal class GlobalSetUtility
    {
        private readonly PACType curPac;

        public GlobalSetUtility(PACType pacType)
        {
            this.curPac = pacType;
        }

        /// <summary>
        /// Walks the whole document first, and only then changes the global reference fields whose
        /// owning record was created with CREATE_COMPLETE_NONE.
        /// </summary>
        public void CreateGlobalSetDefaultRecord(IBLDocument doc, MVOEntry mvo)
        {
            IList<IField> refFields;
            using (var visitor = new FindGlobalRefFieldsVisitor())
            {
                doc.Root.Accept(visitor);
                refFields = visitor.GlobalRefFields;
            }

            foreach (IField field in refFields)
            {
                if (field is IRefField && (field.Parent as IRecord).CreateRel == CreateRelationship.CREATE_COMPLETE_NONE)
                {
                    string value = ((IRefField) field).Value;
                    // A field still holding the no-valid-selection key is replaced by its default
                    // value, and any real selection is kept.
                    if (value == BlElementsConst.NoValidSelection.Key)
                    {
                        ((IRefField) field).Value = ((IRefField) field).Default;
                    }
                }
            }
        }

        /// <summary>
        /// Adds the definition structures of the PAC's global sets under the configuration set's
        /// definition record. It returns at once in set mode or when there is no configuration set.
        /// </summary>
        public void AppendGlobalSetDefStructure(IBLDocument doc)
        {
            IRecSet configs = doc.ConfigurationSet;

            //If it's in edit mode, 
            //all dependent set should had been created when select a new Line.
            if (doc.DocMode == DocMode.setMode || configs == null)
            {
                return;
            }

            foreach (string setName in StructureCache.GetGlobalSets(this.curPac))
            {
                // Sets already present at top level are skipped, so repeated calls add no
                // duplicates.
                if (doc.Root.GetRecSetOfTopLevel(setName) == null)
                {
                    DBNode structure = StructureCache.GetStructureWithChildNode(setName, this.curPac);
                    if ((structure.ProductFamily & (int)doc.ProductLine) != 0)
                    {
                        using (var visitor = new CreateBLDefStructVisitor(this.curPac))
                        {
                            structure.Accept(visitor, (configs as IRecSetInternal).DefRecord);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Per-PAC helper that resolves its MVO handler from the shared factory and its attribute
    /// service once, at construction.
    /// </summary>
    public class BLLoaderUtility
    {
        private readonly PACType curPac;
        private readonly IMVOHanlder mvoHandler;
        private readonly BLAttrService _blAttrService;

        public BLLoaderUtility(PACType pacType)
        {
            this.curPac = pacType;
            this.mvoHandler = MVOHandlerFactory.Instance().GetMvoHanlder(this.curPac);
            this._blAttrService = new BLAttrService(pacType);
        }

        

        /// <summary>
        /// With no feature path the whole document is searched, and otherwise only the set at the
        /// absolute or relative path is searched. A null document or an unresolved path gives
        /// false.
        /// </summary>
        public bool IsContain(IBLDocument doc, string feature, string featureFullPath, bool isRecursion)
        {
            if (doc == null)
            {
                return false;
            }

            bool isExist;
            if (string.IsNullOrEmpty(featureFullPath))
            {
                using (var visitor = new FindSameSetVisitor(feature, isRecursion))
                {
                    doc.Root.Accept(visitor);
                    isExist = visitor.Exist;
                }
            }
            else
            {
                IRecSet set = doc.Root.GetRecSetByAbsOrRelPath(featureFullPath);
                if (set == null)
                {
                    return false;
                }
                using (var visitor = new FindSameSetVisitor(feature, isRecursion))
                {
                    set.Accept(visitor);
                    isExist = visitor.Exist;
                }
            }

            return isExist;
        }

        public void AppendDependSets(string setName, IBLDocument doc, MVOEntry mvo, ActionTypes actionType)
        {
            // Only runs in set mode; in other modes nothing is appended.
            if (doc.DocMode != DocMode.setMode)
            {
                return;
            }

            IRecSet curSet = doc.Root.GetRecSetOfTopLevel(setName);
            if (curSet == null)
            {
                // A missing top-level set is reported as an ArgumentNullException that names
                // setName.
                throw new ArgumentNullException("setName", string.Format(CultureInfo.InvariantCulture, "Recset {0} not found.", setName));
            }

            List<IRecSet> childRecsets = null;
            using (var visitor = new ListAllRecsetsVisitor())
            {
                curSet.AcceptStructureOnly(visitor);
                childRecsets = visitor.Res;
            }

            // Each recset the visitor collected from the set's structure gets its dependent sets
            // appended.
            foreach (IRecSet recset in childRecsets)
            {
                AppendDependSetsHelper(recset.Name, doc, mvo, actionType);
            }
        }
        /// <summary>
        /// To handle the dependent sets
        /// </summary>
        private void AppendDependSetsHelper(string setName, IBLDocument doc, MVOEntry mvo, ActionTypes actionType)
        {
            // Each dependent set of setName has its definition created under the document root and
            // its MVO defaults applied in set mode. Its own dependents are then appended
            // recursively, so a chain A to B to C is followed depth first.
            if (this._blAttrService.GetDependSetMap().ContainsKey(setName))
            {
                foreach (string name in this._blAttrService.GetDependSetMap()[setName])
                {
                    DBNode dependSetStructure = StructureCache.GetStructureWithChildNode(name, this.curPac);
                    // Dependent sets must be top-level ones with relationship NONE or
                    // DEPTH_ONE_ONEWAY, and any other relationship aborts with a record-set
                    // validation error.
                    if (dependSetStructure.RelationshipType != RelationShipType.NONE
                        && dependSetStructure.RelationshipType != RelationShipType.DEPTH_ONE_ONEWAY)
                    {
                        throw new LegacyCommonException(CommonErrorCode.RecordSetValidate,
                                                        "Only support add the TOP depends set.");
                    }

                    using (var visitor = new CreateBLDefStructVisitor(this.curPac))
                    {
                        dependSetStructure.Accept(visitor, doc.Root);
                    }

                    if (doc.DocMode == DocMode.setMode)
                    {
                        mvoHandler.ApplyDefStructureMVO((doc.Root.GetRecSetOfTopLevel(name) as IRecSetInternal).DefRecord, mvo, actionType);
                    }

                    AppendDependSetsHelper(name, doc, mvo, actionType);
                }
            }
        }

        public IBLDocument CreateDocument(DBNode dbNode, DocMode mode, ProductFamily productFamily, MVOEntry mvo)
        {
            // Construction must be begun on the new document before the creator fills it, and the
            // document takes the structure node's name afterwards.
            IBLDocument doc = DocumentFactorySingleTon.Factory.CreateBLDocument(mode, productFamily);
            DocumentFactorySingleTon.Factory.BeginConstructDocument(doc);
            using (var documentCreator = new DocumentCreator())
            {
                documentCreator.Init(this.curPac, doc, dbNode, mvo);
                documentCreator.Create();
            }

            doc.DocumentName = dbNode.Name;
            return doc;
        }

        /// <summary>
        /// Create the fully configuration document for compile to get all the possible feature settings.
        /// </summary>
        public IBLDocument CreateFullDocument(DBNode dbNode, MVOEntry mvo)
        {
            // Unlike CreateDocument, the mode is fixed to configuration mode, the product family
            // comes from the MVO entry, and FullDocumentCreator fills the document.
            var doc = DocumentFactorySingleTon.Factory.CreateBLDocument(DocMode.configurationMode, mvo.Productfamily);
            DocumentFactorySingleTon.Factory.BeginConstructDocument(doc);

            using (var documentCreator = new FullDocumentCreator())
            {
                documentCreator.Init(this.curPac, doc, dbNode, mvo);
                documentCreator.Create();
            }
            doc.DocumentName = dbNode.Name;
            return doc;
        }

        public IBLDocument CreateConfigurationStructure(ProductFamily productFamily, MVOEntry mvoEntry, bool isForCompile)
        {
            // Starts from the cached Configs structure, whose definition is placed directly under
            // the document root.
            DBNode configDbNode = StructureCache.GetStructureWithChildNode("Configs", this.curPac);

            IBLDocument doc = DocumentFactorySingleTon.Factory.CreateBLDocument(DocMode.configurationMode, productFamily);
            DocumentFactorySingleTon.Factory.BeginConstructDocument(doc);

            using (var visitor = new CreateBLDefStructVisitor(this.curPac))
            {
                configDbNode.Accept(visitor, doc.Root);
            }

            // Compile builds apply the MVO with ADD_MAX and all others with ADD. Without an MVO
            // entry, a bare one carrying only the product family is used.
            ActionTypes actionType = isForCompile ? ActionTypes.ADD_MAX : ActionTypes.ADD;
            MVOEntry useMvo = mvoEntry != null ? mvoEntry : new MVOEntry {Productfamily = productFamily};

            // Global and virtual sets are appended first, so they are already in the configuration
            // definition record when the MVO defaults are applied to it.
            new GlobalSetUtility(this.curPac).AppendGlobalSetDefStructure(doc);

            //Create the virtual sets
            this.AppendVirtualSetStructure(doc, "VirtualRadioModel");
            this.AppendVirtualSetStructure(doc, "VirtualRadioOptions");

            this.mvoHandler.ApplyDefStructureMVO((doc.ConfigurationSet as IRecSetInternal).DefRecord, useMvo, actionType);
            // The codeplug version stays empty unless the MVO entry has a version object whose
            // inner version is non-null.
            doc.CodeplugVersion = useMvo.Version == null || useMvo.Version.version == null ? string.Empty : useMvo.Version.ToString();
            // One configuration record is appended without child sets and marked
            // CREATE_COMPLETE_NONE, the state that CreateGlobalSetDefaultRecord checks on a
            // field's parent record.
            doc.ConfigurationSet.AppendRecordWoChildSet().CreateRel = CreateRelationship.CREATE_COMPLETE_NONE;

            // Original-version tracking and possible FPS defaults are set only for a
            // caller-supplied MVO entry, not for the bare fallback one.
            if (mvoEntry != null)
            {
                doc.SetOriginalVersion(this.curPac);
                this.mvoHandler.SetPossibleFPSDefaultValue(doc, mvoEntry);
            }

            return doc;
        }

        public IBLDocument CreateConfiguration(ProductFamily productFamily, MVOEntry mvoEntry, bool isAddToMax)
        {
            IBLDocument doc = this.CreateConfigurationStructure(productFamily, mvoEntry, false);
            MVOEntry usedMvo = mvoEntry != null ? mvoEntry : new MVOEntry { Productfamily = productFamily };
            // The visitor either grows every set to its maximum, or the MVO is applied with ADD.
            // After that, unselected global references get their defaults and reference field
            // values are applied across the tree.
            if (isAddToMax)
            {
                using (var visitor = new CreateMaxConfigurationVisitor())
                {
                    doc.Root.Accept(visitor);
                }
            }
            else
            {
                this.mvoHandler.ApplyMVO(doc, usedMvo, ActionTypes.ADD);
            }

            new GlobalSetUtility(this.curPac).CreateGlobalSetDefaultRecord(doc, usedMvo);

            using (var visitor = new ApplyRefFieldValueVisitor())
            {
                doc.Root.Accept(visitor);
            }

            return doc;
        }

        public void SortSet(DBNode config)
        {
            // Sorts only the children of the node's first child, by name in ordinal order, so the
            // node needs at least one child.
            config.ChildNodesList[0].ChildNodesList.Sort(delegate(DBNode X, DBNode Y)
                { return string.Compare(X.Name, Y.Name, StringComparison.Ordinal); });
        }

        public IBLDocument UpdateDocument(IBLDocument doc, DBNode node, string featureNodePath)
        {
            // Reopens construction on an existing document before the updater merges in the node
            // at featureNodePath, and returns the same document instance.
            DocumentFactorySingleTon.Factory.BeginConstructDocument(doc);
            using (var documentUpdater = new DocumentUpdater())
            {
                documentUpdater.Init(doc, node, featureNodePath);
                documentUpdater.Update();
            }

            return doc;
        }

        public void AppendVirtualSetStructure(IBLDocument doc, string virtualSetName)
        {
            IRecSet existsVirtualSet = doc.Root.GetRecSetOfTopLevel(virtualSetName);
            // A virtual set that already holds records is left as it is, while an absent or empty
            // one goes on to the structure step.
            if (existsVirtualSet != null && existsVirtualSet.TotalNum > 0)
            {
                return;
            }
            DBNode virtualSetStrcture = StructureCache.GetStructureWithChildNode(virtualSetName, this.curPac);
            // A virtual set whose family mask shares no bit with the document's product line is
            // not added.
            if ((virtualSetStrcture.ProductFamily & (int)doc.ProductLine) == 0)
            {
                return;
            }

            IRecSet configurationSet = doc.ConfigurationSet;
            using (var visitor = new CreateBLDefStructVisitor(this.curPac))
            {
                virtualSetStrcture.Accept(visitor, (configurationSet as IRecSetInternal).DefRecord);
            }
        }

        public void AppendVirtualSetStructureWithMVO(IBLDocument doc, string virtualSetName, MVOEntry mvoEntry)
        {
            AppendVirtualSetStructure(doc, virtualSetName);
            // The virtual set is looked up under the configuration set's definition record, where
            // AppendVirtualSetStructure places it. If it was not added, no MVO is applied.
            IRecSetInternal virtualSet = (doc.ConfigurationSet as IRecSetInternal).DefRecord.GetRecSetByAbsOrRelPath(virtualSetName) as IRecSetInternal;
            if (virtualSet != null)
            {
                this.mvoHandler.ApplyDefStructureMVO(virtualSet.DefRecord, mvoEntry, ActionTypes.ADD);
            }
        }
    }
}
