/*
 * Applies model-tiering rules, driven by an MVO entry (product family, version, model number,
 * region, options), to configuration documents for one PAC type, and answers option, version and
 * model queries for that PAC. Document-changing methods build an IModelTiering through
 * ModelTieringUtility.CreateInstance, pass it to visitors that walk the record tree, and then
 * write the MVO version into the document's CodeplugVersion. Query methods delegate to a service
 * from SelectMVOFactory or OptionMismatchFactory, both keyed only by the stored PAC type.
 * ApplyDefStructure shapes default-record structures and recomputes recset visibility bottom-up,
 * using two instance fields that its recursion shares. Most methods rethrow CommonException
 * unchanged and wrap any other exception in LegacyCommonException with a method-specific error
 * code.
 */
using BL.Core.Interface;
using BL.Utility;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using BL.Constructor.Interface;
using BL.RFHooksInterfaces;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using BL.Constructor.ModelTiering.Factory;
using Pritatro.Common.Communication.CommonUtil;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace BL.Constructor.ModelTiering
{
    /// <summary>
    /// Holds no per-document state between calls. The only mutable fields are the two used while
    /// ApplyDefStructure recomputes visibility, and that method resets them before each recset.
    /// </summary>
    public class MVOHandler : IMVOHanlder
    {
        /// <summary>
        /// PAC type given to every factory call. It decides which model-tiering, MVO and
        /// option-mismatch implementation each method gets.
        /// </summary>
        private readonly PACType _curPac;
        private readonly IRFHandlerFactory _rfHandlerFactory;

        public MVOHandler(PACType pacType, IRFHandlerFactory rfHandlerFactory)
        {
            _curPac = pacType;
            _rfHandlerFactory = rfHandlerFactory;
        }

        #region public methods

        /// <summary>
        /// Builds one tiering instance from the default record's own document, applies it to that
        /// record's structure, and then stamps the version. Because the stamp comes after
        /// ApplyDefStructure, a failure there leaves CodeplugVersion unchanged.
        /// </summary>
        public void ApplyDefStructureMVO(IRecord defRecord, MVOEntry mvoEntry, ActionTypes actionType)
        {
            try
            {
                var mtf = ModelTieringUtility.CreateInstance(_curPac, defRecord.Document, mvoEntry, actionType);
                ApplyDefStructure(defRecord, mtf);
                // The version string is empty when the entry is null, when it has no Version, or
                // when Version.version is null. Otherwise it is Version.ToString().
                defRecord.Document.CodeplugVersion = mvoEntry?.Version == null || mvoEntry.Version.version == null
                    ? string.Empty
                    : mvoEntry.Version.ToString();
            }
            catch (CommonException)
            {
                // The bare throw keeps the original stack trace, so domain exceptions reach the
                // caller unwrapped. Only the next catch converts other exceptions.
                throw;
            }
            catch (Exception ex)
            {
                // Any non-domain failure, including argument and null-reference exceptions,
                // reaches the caller as LegacyCommonException with UnknownError and keeps the
                // original as its inner exception.
                throw new LegacyCommonException(CommonErrorCode.UnknownError, ex);
            }
        }

        /// <summary>
        /// Creates a single tiering instance from the first record's document and reuses it for
        /// every record. The version is stamped only on that first document. An empty list makes
        /// defRecords[0] throw ArgumentOutOfRangeException, which surfaces as LegacyCommonException
        /// with UnknownError.
        /// </summary>
        public void ApplyDefStructureMVO(List<IRecord> defRecords, MVOEntry mvoEntry, ActionTypes actionType)
        {
            try
            {
                var mtf = ModelTieringUtility.CreateInstance(_curPac, defRecords[0].Document, mvoEntry, actionType);
                // Records are processed in list order with the same tiering instance, so any state
                // that instance keeps carries from one record to the next.
                defRecords.ForEach(defRecord => { ApplyDefStructure(defRecord, mtf); });
                defRecords[0].Document.CodeplugVersion = mvoEntry?.Version == null || mvoEntry.Version.version == null
                    ? string.Empty
                    : mvoEntry.Version.ToString();
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.UnknownError, ex);
            }
        }

        /// <summary>
        /// Unlike ApplyDefStructure, this walks the record's data as well as its structure by
        /// calling Accept rather than AcceptStructureOnly. It returns the same record instance,
        /// changed in place.
        /// </summary>
        public IRecord ApplyMVOForNewRecord(IRecord record, MVOEntry mvoEntry, ActionTypes actionType)
        {
            try
            {
                // This check sits inside the try, so a null record reaches the caller as
                // LegacyCommonException with UnknownError wrapping the ArgumentNullException, not
                // as the bare argument exception.
                if (record == null) throw new ArgumentNullException(nameof(record));
                // The using block disposes the visitor even when Accept throws. The tiering
                // instance is built from the record's own document.
                using (var visitor = new ApplyMVOPropertyVisitor(ModelTieringUtility.CreateInstance(_curPac, record.Document, mvoEntry, actionType)))
                {
                    record.Accept(visitor);
                }
                record.Document.CodeplugVersion = mvoEntry?.Version == null || mvoEntry.Version.version == null
                    ? string.Empty
                    : mvoEntry.Version.ToString();
                return record;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.UnknownError, ex);
            }
        }

        /// <summary>
        /// Main document path: default-record structures first, then a property walk over the whole
        /// tree, then a virtual option-model record, optional pruning, optional fixups, the
        /// original version and the codeplug version. The document is changed in place and
        /// returned.
        /// </summary>
        public IBLDocument ApplyMVO(IBLDocument doc, MVOEntry mvo, ActionTypes actionType = ActionTypes.Normal)
        {
            try
            {
                // A null entry is replaced by a new one that carries only the document's product
                // line. A supplied entry is changed in place, so the caller's object keeps
                // doc.ProductLine afterwards.
                if (mvo == null)
                {
                    mvo = new MVOEntry() { Productfamily = doc.ProductLine };
                }
                else
                {
                    mvo.Productfamily = doc.ProductLine;
                }

                var mtf = ModelTieringUtility.CreateInstance(_curPac, doc, mvo, actionType);
                // The open-document fixed-width validation mode skips reshaping default structures
                // and instead runs ExecFixups further down. Every other action type reshapes the
                // configuration-set default record.
                if(actionType != ActionTypes.FixedWidthValidationForMVOOpenDoc)
                {
                    ApplyDefStructure(((IRecSetInternal)doc.ConfigurationSet).DefRecord, mtf);
                    // The radio-set default record is reshaped only in test mode and only when the
                    // document has a radio set.
                    if (doc.IsTestMode && doc.RadioSet != null)
                    {
                        ApplyDefStructure(((IRecSetInternal)doc.RadioSet).DefRecord, mtf);
                    }
                }

                // This walk runs after the default structures are reshaped, so it sees their
                // updated tiering properties.
                using (var visitor = new ApplyMVOPropertyVisitor(mtf))
                {
                    doc.Root.Accept(visitor);
                }

                // Added after the property walk, so that walk never visits the virtual
                // option-model record.
                VirtualSetUtility.AddOneRecordForVirtualOptionModel(doc, mvo);
                // For the expanded fixed-width validation mode, the records found by a full walk
                // are deleted one by one through their own recset. Deletion starts only after
                // Accept has returned, so the walk runs over an unchanged tree.
                if (actionType == ActionTypes.FixedWidthValidationExpanded)
                {
                    using(var visitor = new FindNoNeed2PackRecordsVisitor())
                    {
                        doc.Root.Accept(visitor);
                        foreach(var record in visitor.Records)
                        {
                            record.RecSet.DelRecord(record);
                        }
                    }
                }

                if(actionType == ActionTypes.FixedWidthValidationForMVOOpenDoc)
                {
                    // Runs the top-record fixups only for the open-document validation mode that
                    // skipped the default-structure step above.
                    ExecFixups(doc);
                }
                // Called after every structural change in this method, so the recorded original
                // version reflects the finished document.
                Extension.SetOriginalVersion(doc, _curPac);

                // The entry cannot be null here because it was replaced above. The
                // null-conditional chain only guards Version and Version.version.
                doc.CodeplugVersion = mvo?.Version?.version == null
                    ? string.Empty
                    : mvo.Version.ToString();
                return doc;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.UnknownError, ex);
            }
        }

        /// <summary>
        /// A null original entry returns before the try and does nothing. Otherwise a special-set
        /// visitor walks the whole document with a tiering instance built with ActionTypes.General,
        /// whatever the caller's action type is.
        /// </summary>
        public void ApplyOriginalMVOForSepcialSet(IBLDocument doc, MVOEntry originalMVO)
        {
            if (originalMVO == null)
            {
                return;
            }

            try
            {
                using (var visitor = new ApplyOrignalMVOForSpecialSetVisitor(ModelTieringUtility.CreateInstance(_curPac, doc, originalMVO, ActionTypes.General)))
                {
                    doc.Root.Accept(visitor);
                }
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.UnknownError, ex);
            }
        }

        /// <summary>
        /// Walks the whole document with ApplyNewTopRecordVisitor. It is shared by the
        /// open-document validation branch of ApplyMVO and by FillMissedRecordsByMVO.
        /// </summary>
        private static void ExecFixups(IBLDocument doc)
        {
            using (var visitor = new ApplyNewTopRecordVisitor())
            {
                doc.Root.Accept(visitor);
            }
        }

        public List<string> GetPCIFields(IBLDocument doc, MVOEntry mvo)
        {
            try
            {
                // Uses the entry as given, without copying the product line from the document,
                // unlike the firmware-based variants below.
                return ModelTieringUtility.CreateInstance(_curPac, doc, mvo, ActionTypes.GetMVODetail).GetPCIFields();
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail, ex);
            }
        }

        public List<KeyValuePair<string, bool>> GetPCIFieldsByFirmware(IBLDocument doc, MVOEntry mvo, string firmwareVersion)
        {
            try
            {
                // The entry's product family is overwritten with the document's product line. A
                // null entry therefore throws NullReferenceException here, which reaches the
                // caller as LegacyCommonException with SelectMVOFactoryCreateInstanceFail.
                mvo.Productfamily = doc.ProductLine;
                return ModelTieringUtility.CreateInstance(_curPac, doc, mvo, ActionTypes.GetMVODetail).GetPCIBitsToBeSet(firmwareVersion);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail, ex);
            }
        }

        public List<KeyValuePair<string, bool>> GetPCIBitsForDepotCPCreation(IBLDocument doc, MVOEntry mvo, string firmwareVersion)
        {
            try
            {
                // A null entry is allowed here. It skips the product-line copy and is passed to
                // the factory as null.
                if(mvo != null)
                {
                    mvo.Productfamily = doc.ProductLine;
                }
                return ModelTieringUtility.CreateInstance(_curPac, doc, mvo, ActionTypes.GetMVODetail).GetPCIBitsForDepotCPCreation(firmwareVersion);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail, ex);
            }
        }

        public List<string> GetPCIFirmwareVersionList()
        {
            try
            {
                // No document and no entry are supplied, so the firmware version list depends only
                // on the PAC type.
                return ModelTieringUtility.CreateInstance(_curPac, null, null, ActionTypes.GetMVODetail).GetPCIFirewareVersions();
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail, ex);
            }
        }

        /// <summary>
        /// Adds records the MVO calls for but the document lacks. It reshapes the configuration-set
        /// default structure, fills through a visitor, strips packing nodes, deletes records that
        /// need no packing, runs fixups, adds the virtual option-model record and stamps the
        /// version, in that order.
        /// </summary>
        public IBLDocument FillMissedRecordsByMVO(IBLDocument doc, MVOEntry mvo, ActionTypes actionType)
        {
            try
            {
                if (mvo == null)
                {
                    // This is thrown inside the try, so callers receive LegacyCommonException with
                    // FillMissedRecordsByMVOFail wrapping it.
                    throw new ArgumentNullException(nameof(mvo));
                }
                mvo.Productfamily = doc.ProductLine;
                var mtf = ModelTieringUtility.CreateInstance(_curPac, doc, mvo, actionType);
                // Only the configuration set's default record is reshaped here. Unlike ApplyMVO,
                // the radio set is not handled even in test mode.
                ApplyDefStructure(((IRecSetInternal)doc.ConfigurationSet).DefRecord, mtf);

                using (var visitor = new FillMissedRecordsByMVOVisitor(mtf, actionType))
                {
                    doc.Root.Accept(visitor);
                    // Runs after the fill walk, so nodes added by the visitor are also subject to
                    // the packing removal.
                    mtf.RemoveNodeFromStructureForPacking(doc);
                }
                // Unlike ApplyMVO, pruning here does not depend on the action type. The records
                // are collected first and deleted after the walk.
                using (var visitor = new FindNoNeed2PackRecordsVisitor())
                {
                    doc.Root.Accept(visitor);
                    foreach (var record in visitor.Records)
                    {
                        record.RecSet.DelRecord(record);
                    }
                }
                // Fixups come after pruning and before the virtual record is added, so they never
                // see that record.
                ExecFixups(doc);

                VirtualSetUtility.AddOneRecordForVirtualOptionModel(doc, mvo);

                doc.CodeplugVersion = mvo?.Version?.version == null
                    ? string.Empty
                    : mvo.Version.ToString();
                return doc;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.FillMissedRecordsByMVOFail, ex);
            }
        }

        /// <summary>
        /// Applies tiering to a single recset and its contents, not the whole document. The version
        /// is still written to the recset's owning document.
        /// </summary>
        public IRecSet ApplyMVORecSet(IRecSet recSet, MVOEntry mvo, ActionTypes actionType = ActionTypes.Normal)
        {
            try
            {
                using (var visitor = new ApplyMVOPropertyVisitor(ModelTieringUtility.CreateInstance(_curPac, recSet.Document, mvo, actionType)))
                {
                    recSet.Accept(visitor);
                }

                // Uses explicit null checks in place of null-conditionals. The result is the same:
                // an empty string unless Version.version is set.
                recSet.Document.CodeplugVersion = mvo == null || mvo.Version == null || mvo.Version.version == null
                    ? string.Empty
                    : mvo.Version.ToString();

                return recSet;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.UnknownError, ex);
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Reshapes one default record for the tiering rules. It strips packing nodes from the
        /// document, sets per-node tiering properties on the structure only, and then recomputes
        /// Visible for each recset reached from the record. Records of the two virtual recsets are
        /// left unchanged.
        /// </summary>
        private void ApplyDefStructure(IRecord defRecord, IModelTiering mtf)
        {
            if (defRecord == null)
            {
                // The default record is checked before the tiering instance, so when both are null
                // the error names defRecord.
                throw new ArgumentNullException(nameof(defRecord), "Apply MVO for default structure failed. ");
            }

            if (mtf == null)
            {
                throw new ArgumentNullException(nameof(mtf), "Apply MVO for default structure failed. ");
            }

            //This wouldnt work for RSS codeplug since its def record doesnt contain the VirtualOptionModel recset in its visible tree
            if (defRecord.RecSet.Name == "VirtualRadioModel" || defRecord.RecSet.Name == "VirtualRadioOptions")
            {
                return;
            }

            // Works on the whole document, not just this record, and runs before the property
            // walk, so removed nodes never receive properties.
            mtf.RemoveNodeFromStructureForPacking(defRecord.Document);

            using (var visitor = new ApplyMVOPropertyVisitor(mtf))
            {
                // Only the structure is walked, so record data is not visited.
                defRecord.AcceptStructureOnly(visitor);
            }

            List<IRecSet> recsets = null;
            using (var visitor = new ListAllRecsetsVisitor())
            {
                // Collected after the property walk, so the list reflects the structure after
                // packing-node removal.
                defRecord.AcceptStructureOnly(visitor);
                recsets = visitor.Res;
            }

            foreach (var recset in recsets)
            {
                // Each listed recset starts with an empty map and a cleared flag. Visibility
                // recorded while handling an earlier recset is therefore never read for this one.
                recsetVisibilityState = new ConcurrentDictionary<string, bool>();
                childNodeIsVisible = false;
                ResetRecsetVisibility(recset);
            }
        }

        /// <summary>
        /// Curried test: given a name-to-visibility map, it returns a node filter that is true only
        /// when the node's name is in the map with true. A child recset with no entry counts as
        /// hidden.
        /// </summary>
        private static readonly Func<ConcurrentDictionary<string, bool>, Func<INode, bool>> VisibilityPredicate =
            dic => t => dic.TryGetValue(t.Name, out bool visibility) && visibility;

        /// <summary>
        /// Post-order walk: children are visited before the recset's own Visible is set, so each
        /// child recset's result is already in the map when the parent reads it. The flag is
        /// cleared on entering each recset and restored on leaving it, so it reflects only that
        /// recset's own fields. Example: the first child recset has only tiered-out fields
        /// (hidden), the second has one visible field. The second and the parent become visible,
        /// and the first stays hidden.
        /// </summary>
        private void ResetRecsetVisibility(INode node)
        {
            if (node is IRecSet)
            {
                var recSet = node as IRecSet;
                var outerChildNodeIsVisible = childNodeIsVisible;
                childNodeIsVisible = false;
                foreach (var child in ((IRecSetInternal)recSet).DefRecord.Children)
                {
                    ResetRecsetVisibility(child);
                }

                // Only the direct children that are themselves recsets are checked against the
                // map. Their results were stored by the recursive calls just above.
                var chidlRecSetList = ((IRecSetInternal)recSet).DefRecord.Children.Where(t => t is IRecSet).ToList();
                if (chidlRecSetList != null && chidlRecSetList.Any())
                {
                    // The recset is visible if any child recset was recorded visible, or if at
                    // least one of its own direct fields counts as visible.
                    bool recsetVisibility = chidlRecSetList.FirstOrDefault(VisibilityPredicate(recsetVisibilityState)) != null || childNodeIsVisible;
                    recSet.Visible = recsetVisibility;
                    // TryAdd keeps the first value stored for a name. A later recset with the same
                    // name in the same pass leaves the earlier result in place.
                    recsetVisibilityState.TryAdd(recSet.Name, recsetVisibility);
                }
                else
                {
                    // A recset with no child recsets takes its visibility only from its own direct
                    // fields.
                    recSet.Visible = childNodeIsVisible;
                    recsetVisibilityState.TryAdd(recSet.Name, childNodeIsVisible);
                }
                // Restores the enclosing recset's flag, so a child recset's fields never make the
                // parent look as if it has visible fields of its own.
                childNodeIsVisible = outerChildNodeIsVisible;
            }
            else if (!node.TieredOut && !node.Name.IsCommonField())
            {
                // A field counts only if it is not tiered out and is not a common field. A recset
                // whose only fields are common fields therefore stays hidden unless a child recset
                // is visible.
                childNodeIsVisible = true;
            }
        }

        /// <summary>
        /// Maps recset name to computed visibility for the recset currently being processed. It is
        /// replaced with a new map for each recset ApplyDefStructure handles.
        /// </summary>
        private ConcurrentDictionary<string, bool> recsetVisibilityState = new ConcurrentDictionary<string, bool>();
    
        /// <summary>
        /// True once a visible, non-common field has been seen among the current recset's direct
        /// children. It is saved and restored around each nested recset.
        /// </summary>
        private bool childNodeIsVisible;

        #endregion private methods

        public List<HOption> GetAvailableOptions(MVOEntry mvoEntry)
        {
            try
            {
                // Builds a new MVO service for each call. The available options depend on the PAC
                // type and the given entry.
                var serviceInstance = SelectMVOFactory.CreateInstance(_curPac);
                return serviceInstance.GetAvailableOptionForModel(mvoEntry);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail, ex);
            }

        }

        public List<string> GetAvailableOptionForTest(ProductFamily productFamily, BLVersion version, string modelNumber, RegionName region)
        {
            // No try block here, so any failure reaches the caller as thrown, without
            // LegacyCommonException wrapping.
            var serviceInstance = SelectMVOFactory.CreateInstance(_curPac);
            return serviceInstance.GetAvailableOptionForTest(modelNumber);
        }

        public List<HOption> GetASTROFeatureList(string modelNumber, string flashCode, ProductFamily productFamily)
        {
            try
            {
                var serviceInstance = SelectMVOFactory.CreateInstance(_curPac);
                List<HOption> res = new List<HOption>();
                // Each result is a new HOption holding only OptionID and OptionTag. Any other data
                // on the service's objects is not carried over.
                foreach (var item in serviceInstance.GetHOptions(modelNumber, flashCode, productFamily))
                {
                    res.Add(new HOption() { OptionID = item.OptionID, OptionTag = item.OptionTag });
                }
                return res;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail, ex);
            }
        }

        public Dictionary<string, string> GetOptionsFieldName(string modelNumber, string flashCode)
        {
            try
            {
                var serviceInstance = SelectMVOFactory.CreateInstance(_curPac);
                Dictionary<string, string> res = new Dictionary<string, string>();
                // The product family is fixed to CPG2PLUS whatever the model. A repeated OptionID
                // makes Dictionary.Add throw ArgumentException, which surfaces as
                // LegacyCommonException with SelectMVOFactoryCreateInstanceFail.
                foreach (var item in serviceInstance.GetHOptions(modelNumber, flashCode, ProductFamily.CPG2PLUS))
                {
                    res.Add(item.OptionID, item.OptionFieldName);
                }

                return res;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail, ex);
            }
        }

        public IList<BLVersion> GetSupportedVersions(ProductFamily productFamily)
        {
            try
            {
                var serviceInstance = SelectMVOFactory.CreateInstance(_curPac);
                var supportedVersions = serviceInstance.GetSupportedVersions(productFamily);
                // Each supported entry's raw value string is parsed into a new BLVersion.
                return supportedVersions.Select(t => new BLVersion(t.value)).ToList();
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail, ex);
            }
        }

        public BLVersion GetMaxSupportedVersion(ProductFamily productFamily)
        {
            try
            {
                // Reuses GetSupportedVersions, so its failures arrive here already wrapped and are
                // rethrown unchanged by the CommonException catch.
                var supportedVersions = GetSupportedVersions(productFamily);
                if (supportedVersions != null && supportedVersions.Any())
                {
                    // Takes the largest version field, turns it back into a string and parses a
                    // new BLVersion from it. When there are no versions, a default-constructed
                    // BLVersion is returned.
                    return new BLVersion(supportedVersions.Select(t => t.version).Max().ToString());
                }
                return new BLVersion();
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail, ex);
            }
        }

        /// <summary>
        /// Returns the highest release string across all families of this PAC, or empty when there
        /// are none. Releases are compared by their numbers, so "9" sorts below "10". For an empty
        /// family the highest is null, which sorts below any string, so an empty family never
        /// replaces the result.
        /// </summary>
        public string GetMaxSupportedReleaseVersion()
        {
            try
            {
                var families = BL.Utility.Extension.GetProductFamilies(_curPac);
                string res = string.Empty;

                foreach (var family in families)
                {
                    // A fresh service is built for every family. Releases are ordered with
                    // CompareReleaseVer, and LastOrDefault takes the highest, or null for a family
                    // with no versions.
                    var thisFamilyReleaseVersion = SelectMVOFactory.CreateInstance(_curPac).GetSupportedVersions(family).Select(t => t.release).OrderBy(t => t, Comparer<string>.Create(BL.Constructor.Attribute.ChoiceMapHelper<int>.CompareReleaseVer)).LastOrDefault();
                    if (BL.Constructor.Attribute.ChoiceMapHelper<int>.CompareReleaseVer(res, thisFamilyReleaseVersion) < 0)
                    {
                        res = thisFamilyReleaseVersion;
                    }
                }

                return res;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail, ex);
            }
        }

        public string GetMaxProductSupportedReleaseVersion(ProductFamily productFamily, BLVersion version)
        {
            try
            {
                // Splits the combined family value into single families. Each one updates res in
                // turn through the helper below.
                var families = BL.Utility.Extension.ConvertProductFamilyMassToList(productFamily);
                string res = string.Empty;

                foreach (var family in families)
                {
                    GetMaxProductSupportedReleaseVersionEnumerate(version, ref res, family);
                }

                return res;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail, ex);
            }
        }

        /// <summary>
        /// With a specific version, res becomes the release of the first supported entry whose
        /// major and middle parts match, and the rest of that family is skipped. Because each
        /// family with a match overwrites res, the last matching family wins, not the highest
        /// release. With the default version, res keeps the highest release seen, as in
        /// GetMaxSupportedReleaseVersion.
        /// </summary>
        private void GetMaxProductSupportedReleaseVersionEnumerate(BLVersion version, ref string res, ProductFamily family)
        {
            if (version != BLVersion.DefaultBLVersion)
            {
                foreach (var item in SelectMVOFactory.CreateInstance(_curPac).GetSupportedVersions(family))
                {
                    if (version.EqualsMajMid(new BLVersion(item.value)))
                    {
                        res = item.release;
                        return;
                    }
                }
            }
            else
            {
                // Same ordering as GetMaxSupportedReleaseVersion: sort releases with
                // CompareReleaseVer and take the last, which is null for an empty family.
                var thisFamilyReleaseVersion = SelectMVOFactory.CreateInstance(_curPac).GetSupportedVersions(family)
                    .Select(t => t.release).OrderBy(t => t, Comparer<string>.Create(BL.Constructor.Attribute.ChoiceMapHelper<int>.CompareReleaseVer)).LastOrDefault();

                // if this product family has a greater release version, take it
                if (BL.Constructor.Attribute.ChoiceMapHelper<int>.CompareReleaseVer(res, thisFamilyReleaseVersion) < 0)
                {
                    res = thisFamilyReleaseVersion;
                }
            }
        }

        public IList<string> GetProductIdentifierList(ProductFamily productFamily, BLVersion version, RegionName region)
        {
            try
            {
                // Filtering by family, version and region happens entirely in the MVO service.
                return SelectMVOFactory.CreateInstance(_curPac).GetProductIdentifierList(productFamily, version, region);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail, ex);
            }
        }

        public IList<string> GetModelNumberList(ProductFamily productFamily, BLVersion version, string productIdentifier, RegionName region)
        {
            try
            {
                // Jira: SWSYSCPS-15785.
                // Remove "NOMVO" from Model Group list box
                IList<string> modelNumberList = null;

                // Currently company doesn't have productidentifier which is "NOMVO".
                if (string.Equals(productIdentifier, "NOMVO", StringComparison.OrdinalIgnoreCase))
                { 
                    // The "NOMVO" identifier, matched without regard to case, returns a new empty
                    // list without calling the service.
                    modelNumberList = new List<string>();
                }
                else
                {
                    modelNumberList = SelectMVOFactory.CreateInstance(_curPac).GetModelNumberList(productFamily, version, productIdentifier, region);
                }
                return modelNumberList;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail, ex);
            }
        }

        public List<HOption> GetAvailableFeatureList(MVOEntry mvoEntry)
        {
            try
            {
                var serviceInstance = SelectMVOFactory.CreateInstance(_curPac);
                // Same service call as GetAvailableOptions, with the same wrapping.
                return serviceInstance.GetAvailableOptionForModel(mvoEntry);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail, ex);
            }
        }

        public List<HOption> GetAvailableFeatureList(MVOEntry mvoEntry, DeviceInfo devInfo)
        {
            try
            {
                var serviceInstance = SelectMVOFactory.CreateInstance(_curPac);
                // Gives the same result as the single-argument overload. Only the entry is passed
                // on to the service.
                return serviceInstance.GetAvailableOptionForModel(mvoEntry);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail, ex);
            }
        }

        //SWSYSCPS-14185
        public int? GetDerivedOptionValue(string optionTag, int masterField)
        {
            try
            {
                var serviceInstance = SelectMVOFactory.CreateInstance(_curPac);
                // Returns the service's nullable value unchanged, so null reaches the caller as
                // is.
                return serviceInstance.GetDerivedOptionValue(optionTag, masterField);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail, ex);
            }
        }

        public Dictionary<string, string> GetDerivedOptionsMap()
        {
            try
            {
                var serviceInstance = SelectMVOFactory.CreateInstance(_curPac);
                // Returns the service's map without copying it.
                return serviceInstance.GetDerivedOptionsMap();
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail, ex);
            }
        }

        public MVOEntry GetMVOEntryFromBLDocument(IBLDocument doc)
        {
            if (doc == null)
            {
                // A null document returns null before any service is built.
                return null;
            }
            try
            {
                return SelectMVOFactory.CreateInstance(_curPac).GetMVOEntryFromBLDocument(doc);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Failures here use MVOIsNull as the error code, unlike the other lookups, which
                // use SelectMVOFactoryCreateInstanceFail.
                throw new LegacyCommonException(CommonErrorCode.MVOIsNull, ex);
            }
        }

        public bool CheckModelNumberInModelGroup(ProductFamily productFamily, string modelNumber, string aliasName)
        {
            try
            {
                // Delegates to the service's alias-map check. All three arguments are passed on
                // unchanged.
                return SelectMVOFactory.CreateInstance(_curPac).CheckModelNumberInAliasMap(productFamily, modelNumber, aliasName);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail, ex);
            }
        }

        public bool CheckAliasIsTure(MVOEntry mvo, string aliasName)
        {
            try
            {
                return SelectMVOFactory.CreateInstance(_curPac)
                .CheckAliasIsTure(mvo, aliasName);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail, ex);
            }
        }

        public Dictionary<string, MTFData> GetMTFData(Dictionary<string, string> fieldsName, MVOEntry mvoEntry)
        {
            try
            {
                // The tiering instance is built with no document and the utility's default action
                // type, so the result depends only on the entry and the field names.
                return ModelTieringUtility.CreateInstance(_curPac, null, mvoEntry).GetMTFData(fieldsName);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail, ex);
            }
        }

        public List<string> GetFPSFieldsName(MVOEntry mvoEntry, BLVersion Version)
        {
            try
            {
                // Passes the caller's Version argument through, separate from any version on the
                // entry.
                return SelectMVOFactory.CreateInstance(_curPac).GetFPSFieldsName(mvoEntry, Version);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail, ex);
            }
        }

        public Dictionary<string, string> ConvertFPSFieldsToGUIValue(MVOEntry mvoEntry, Dictionary<string, string> fpsFieldsValue)
        {
            try
            {
                return SelectMVOFactory.CreateInstance(_curPac).ConvertFPSFieldsToGUIValue(mvoEntry, fpsFieldsValue);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail, ex);
            }
        }

        public List<HOption> GetFPSEnabledOptions(MVOEntry mvoEntry, Dictionary<string, string> fpsFieldsValue)
        {
            try
            {
                // Uses its own error code, GetFPSEnabledOptionsFail, for failures that are not
                // CommonException.
                return SelectMVOFactory.CreateInstance(_curPac).GetFPSEnabledOptions(mvoEntry, fpsFieldsValue);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.GetFPSEnabledOptionsFail, ex);
            }
        }

        public (bool success, string message) ValidateModelNumberAndFlashcode(MVOEntry mvoEntry)
        {
            try
            {
                // Validation runs on a tiering instance with no document. The tuple from that
                // instance is returned unchanged.
                return ModelTieringUtility.CreateInstance(_curPac, null, mvoEntry).ValidateModelNumberAndFlashcode();
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.ValidateFlashcodeFail, ex);
            }
        }

        public (bool success, string message) ValidateFlashcode(MVOEntry mvoEntry, List<string> hOptions)
        {
            try
            {
                // Same document-free tiering instance as above, with the given option list passed
                // in.
                return ModelTieringUtility.CreateInstance(_curPac, null, mvoEntry).ValidateFlashcode(hOptions);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.ValidateFlashcodeFail, ex);
            }
        }

        /// <summary>
        /// Builds a separate entry so the caller's entry and its options list stay unchanged. It
        /// copies family, version, model and region, adds the caller's options and then every FPS
        /// option, and walks only the document structure to set possible FPS defaults. A null entry
        /// throws NullReferenceException, which reaches the caller as a wrapped failure.
        /// </summary>
        public void SetPossibleFPSDefaultValue(IBLDocument doc, MVOEntry mvoEntry)
        {
            MVOEntry newMVOEntry;
            try
            {
                newMVOEntry = new MVOEntry();
                newMVOEntry.Productfamily = mvoEntry.Productfamily;
                newMVOEntry.Version = mvoEntry.Version;
                newMVOEntry.ModelNumber = mvoEntry.ModelNumber;
                newMVOEntry.Region = mvoEntry.Region;

                // A new list is needed because Options may be null on the source. AddRange would
                // then fail, and reusing the caller's list would change it.
                newMVOEntry.Options = new List<HOption>();
                if (mvoEntry.Options != null && mvoEntry.Options.Any())
                {
                    newMVOEntry.Options.AddRange(mvoEntry.Options);
                }

                var fpsOptions = SelectMVOFactory.CreateInstance(_curPac).GetFPSOptions();
                newMVOEntry.Options.AddRange(fpsOptions);

                using (var visitor = new SetFieldPossibleFPSDefaultValueVisitor(ModelTieringUtility.CreateInstance(_curPac, null, newMVOEntry)))
                {
                    doc.Root.AcceptStructureOnly(visitor);
                }
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail, ex);
            }
        }

        public Dictionary<string, int> GetRecsetLatestVersionMinNumber(MVOEntry mvoEntry, List<string> recsetName)
        {
            try
            {
                if (mvoEntry == null)
                    throw new ArgumentNullException(nameof(mvoEntry));

                // Overwrites the caller's entry version with the highest supported version for its
                // family, so the lookup always uses the latest version and the caller sees the
                // change.
                mvoEntry.Version = GetMaxSupportedVersion(mvoEntry.Productfamily);

                // Duplicate recset names are removed before the lookup. A null name list makes
                // Distinct throw, which is wrapped like any other non-domain error.
                return ModelTieringUtility.CreateInstance(_curPac, null, mvoEntry).GetRecsetNumber(recsetName.Distinct().ToList());
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail, ex);
            }
        }
        
        public List<RadioFeatureSet> RadioOptionCheck(OptionMismatchCheckArg arg)
        {
            try
            {
                // The option check goes to the option-mismatch service, not the MVO service, while
                // failures still use the MVO factory error code.
                var serviceInstance = OptionMismatchFactory.CreateInstance(_curPac);
                return serviceInstance.RadioOptionCheck(arg);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SelectMVOFactoryCreateInstanceFail, ex);
            }
        }

        public OptionsCollection GetOptionsCollection(ProductFamily productFamily, string serializedOptions)
        {
            // No try block here, so exceptions from the factory or the service propagate without
            // wrapping.
            var serviceInstance = OptionMismatchFactory.CreateInstance(_curPac);
            return serviceInstance.GetOptionsCollection(productFamily, serializedOptions);
        }

        public Dictionary<IRecord, OptionsCollection> EvalutationMinimumOptionPerRecord(IList<IRecord> records)
        {
            // A null or empty list returns an empty dictionary without building a service.
            if (records == null || !records.Any())
            {
                return new Dictionary<IRecord, OptionsCollection>();
            }

            try
            {
                // Each record in the list is mapped to its minimum required options by the
                // option-mismatch service.
                return OptionMismatchFactory.CreateInstance(_curPac).EvalutationMinimumOptionPerRecord(records);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.EvalutationMinimumOptionFail, ex);
            }
        }

        public Dictionary<IRecord, IOptionMismatchDetails> EvalutationMinimumOptionPerRecordWithDetails(IList<IRecord> records)
        {
            if (records == null || !records.Any())
            {
                // A null or empty list returns an empty dictionary, as in the method above.
                return new Dictionary<IRecord, IOptionMismatchDetails>();
            }

            try
            {
                return OptionMismatchFactory.CreateInstance(_curPac).EvalutationMinimumOptionPerRecordWithDetails(records);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.EvalutationMinimumOptionFail, ex);
            }
        }

        public List<string> GetMessageForMismatchedOptions(IBLDocument doc, List<ASTRO_OptionIDs> mismatchedOptionIds)
        {
            if (mismatchedOptionIds == null || !mismatchedOptionIds.Any())
            {
                // With nothing mismatched, an empty message list is returned without building a
                // service. Otherwise any failure propagates unwrapped.
                return new List<string>();
            }

            return OptionMismatchFactory.CreateInstance(_curPac).GetMessageForMismatchedOptions(doc, mismatchedOptionIds);
        }

        public HOption[] GetUsedPCIs(IBLDocument doc)
        {
            // Not wrapped in try, so service exceptions reach the caller unchanged.
            return OptionMismatchFactory.CreateInstance(_curPac).GetUsedPCIs(doc);
        }

        public HOption[] GetVisiblePCIs(IBLDocument doc)
        {
            // Like GetUsedPCIs, this delegates directly with no exception wrapping.
            return OptionMismatchFactory.CreateInstance(_curPac).GetVisiblePCIs(doc);
        }
    }
}
