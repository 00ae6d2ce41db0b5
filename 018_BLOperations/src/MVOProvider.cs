/*
 * Acts as a single shared front end for model, version and option (MVO) queries about products and
 * documents. Most of its methods hand the call to one internal utility instance or to a handler
 * chosen per PAC type, and turn any failure into a common exception with a method-specific error
 * code. Applying an MVO runs in a fixed order: FPS fields are turned into extra options on a
 * cloned entry, the utility applies that entry to the document, and then the same field values are
 * written into the document's PCI fields. ApplyMVO also puts the result into edit mode. The two
 * configuration-option methods walk a document's top-level records and collect distinct option
 * numbers that match the document's product line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BL.Constructor.Interface;
using BL.Constructor.Service;
using BL.Core.Interface;
using BL.Core.Service;
using BL.Operations.Interface;
using BL.Operations.PacSpecialLogic.Service;
using BL.RadioDataHandler.Interface;
using BL.RadioDataHandler.Interface.DataContract;
using BL.RFHooks;
using BL.Utility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Operations
{
    /// <summary>
    /// Stateless apart from the utility reference, so the single shared instance serves every
    /// caller.
    /// </summary>
    public class MVOProvider : IMVOProvider
    {
        /// <summary>
        /// Obtained once, when the singleton is built, and shared by every delegating method below.
        /// </summary>
        readonly IBLOperationInternalUtility _blOperationInternalUtility = Utility.BLOperationInternalUtility.Instance();

        #region ctor

        #pragma warning disable IDE0051 // Remove unused private members
        /// <summary>
        /// Built when the type is first used; with the constructor private, this is the only
        /// instance code outside the class can reach.
        /// </summary>
        public static IMVOProvider SingleInstance { get; } = new MVOProvider();

        /// <summary>
        /// Private so that callers must go through SingleInstance.
        /// </summary>
        MVOProvider() { } 
        #pragma warning restore IDE0051 // Remove unused private members

        #endregion

        #region Implementation of IMVOProvider

        /// <summary>
        /// Builds a map from product family to supported versions by calling GetSupportedVersions
        /// for each eligible enum value. Families whose version list comes back empty are left out,
        /// so each key in the result has at least one version.
        /// </summary>
        public Dictionary<ProductFamily, IList<Version>> GetProductFamilyVersionsMap()
        {
            try
            {
                var retVal = new Dictionary<ProductFamily, IList<Version>>();
                // Enum.GetValues yields each declared ProductFamily value, so a new enum member is
                // picked up here unless the filter below excludes it.
                foreach (ProductFamily productFamily in Enum.GetValues(typeof (ProductFamily)))
                {
                    var list = new List<Version>();
                    // These six families are never queried for versions and never appear in the
                    // result.
                    if (productFamily != ProductFamily.None &&
                        productFamily != ProductFamily.Free && productFamily != ProductFamily.DSEUPatchVersion &&
                        productFamily != ProductFamily.Obsolete && productFamily != ProductFamily.XServer && productFamily != ProductFamily.DIGE)
                    {
                        // Goes through this class's own public method, so a failure there is
                        // already converted with the GetVersionInfo code before this method's
                        // catch sees it.
                        foreach (BLVersion backlineVersion in GetSupportedVersions(productFamily))
                        {
                            list.Add(backlineVersion.version);
                        }

                        // An empty list is dropped rather than stored, so a missing key can mean
                        // either an excluded family or one with no versions.
                        if (list.Any())
                        {
                            retVal.Add(productFamily, list);
                        }
                    }
                }

                return retVal;
            }catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.MVOProvider_GetProductVersions, ex);
            }
        }

        ///<param name="productFamily"></param>
        public IList<BLVersion> GetSupportedVersions(ProductFamily productFamily)
        {
            try
            {
                // Plain delegation; the only added behaviour is mapping any exception to the
                // GetVersionInfo error code.
                return _blOperationInternalUtility.GetSupportedVersions(productFamily);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.MVOProvider_GetVersionInfo, ex);
            }
        }

        /// <summary>
        /// Delegates to the utility, narrowing by family, version and region, and maps failures to
        /// the GetProductIdentifier code.
        /// </summary>
        public IList<string> GetProductIdentifierList(ProductFamily productFamily, BLVersion version, RegionName region)
        {
            try
            {
                return _blOperationInternalUtility.GetProductIdentifierList(productFamily, version, region);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.MVOProvider_GetProductIdentifier, ex);
            }
        }

        /// <summary>
        /// Delegates with the product identifier as an extra filter, and maps failures to the
        /// GetModelNumber code.
        /// </summary>
        public IList<string> GetModelNumberList(ProductFamily productFamily, BLVersion version, string productIdentifier, RegionName region)
        {
            try
            {
                return _blOperationInternalUtility.GetModelNumberList(productFamily, version, productIdentifier, region);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.MVOProvider_GetModelNumber, ex);
            }
        }

        /// <summary>
        /// Fetches the raw feature list for the entry, then has the PAC-specific logic for the
        /// entry's product family build the options collection from it.
        /// </summary>
        public OptionsCollection GetAvailableOptionsCollection(MVOEntry mvoEntry)
        {
            try
            {
                var optionList = this._blOperationInternalUtility.GetAvailableFeatureList(mvoEntry);
                OptionsCollection optionsCollection = null;
                // A null feature list gives a null result, not an empty collection, so callers
                // must check for null.
                if (optionList != null)
                {
                    // The product family is converted to a PAC type only to choose the
                    // special-logic implementation; the unconverted family is still passed to
                    // GenerateOptionsCollection.
                    optionsCollection = PacSpecialLogicFactory.GetPacSpecialLogic(mvoEntry.Productfamily.Convert()).
                                                               GenerateOptionsCollection(optionList, mvoEntry.Productfamily);
                }
                return optionsCollection;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.MVOProvider_GetAvailableFeatureList, ex);
            }
        }

        /// <summary>
        /// Same two steps as the MVOEntry overload, but the feature list is looked up from explicit
        /// family, version, model, region and device information.
        /// </summary>
        public OptionsCollection GetAvailableOptionsCollection(ProductFamily productFamily, BLVersion version, string modelNumber, RegionName region, Pritatro.Common.Communication.CommonUtil.DeviceInfo devInfo)
        {
            try
            {
                var optionList = this._blOperationInternalUtility.GetAvailableFeatureList(productFamily, version, modelNumber, region, devInfo);
                OptionsCollection optionsCollection = null;
                if (optionList != null)
                {
                    optionsCollection = PacSpecialLogicFactory.GetPacSpecialLogic(productFamily.Convert()).
                                                               GenerateOptionsCollection(optionList, productFamily);
                }
                
                return optionsCollection;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.MVOProvider_GetAvailableFeatureList, ex);
            }
        }

        /// <summary>
        /// Get options collection object
        /// </summary>
        public OptionsCollection GetOptionsCollection(ProductFamily productFamily, string serializedOptions)
        {
            // Unlike its neighbours, this has no try/catch, so any exception from the handler
            // factory or the handler reaches the caller without being converted.
            return MVOHandlerFactory.Instance().GetMvoHanlder(productFamily.Convert()).GetOptionsCollection(productFamily, serializedOptions);
        }


        /// <summary>
        /// Get options field names.
        /// </summary>
        /// <param name="modelNumber">Model Number</param>
        /// <param name="flashCode">This value is obtained separately.</param>
        public Dictionary<string, string> GetOptionsFieldName(string modelNumber, string flashCode)
        {
            try
            {
                // Empty strings are rejected just like null. The ArgumentNullException thrown here
                // is caught by the catch below and converted with the GetOptionsFieldName code
                // like any other failure.
                if (String.IsNullOrEmpty(modelNumber))
                {
                    throw new ArgumentNullException("modelNumber");
                }
                if (String.IsNullOrEmpty(flashCode))
                {
                    throw new ArgumentNullException("flashCode");
                }
                return _blOperationInternalUtility.GetOptionsFieldName(modelNumber, flashCode);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.MVOProvider_GetOptionsFieldName, ex);
            }
        }

        /// <summary>
        /// Sete application licenses.
        /// </summary>
        /// <param name="appLicensesID">License ID</param>
        public void SetApplicationLicenses(IList<string> appLicensesID)
        {
            try
            {
                // No local check is made on the list; it is passed to the utility as given.
                _blOperationInternalUtility.SetApplicationLicenses(appLicensesID);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Mvo_SetApplicationLicenses, ex);
            }
        }

        /// <summary>
        /// Evalutation Minimum Option per record.
        /// </summary>
        /// <returns>result</returns>
        public Dictionary<IRecord, OptionsCollection> EvalutationMinimumOptionPerRecord(PACType pacType, DocChangedLog changedLog)
        {
            // Both arguments are read before any work is done, so a null changedLog fails here and
            // is reported with the EvalutationMinimumOptionPerRecord code.
            try
            {
                //If nothing changed, return empty value;
                if (!changedLog.IsChanged)
                {
                    return new Dictionary<IRecord, OptionsCollection>();
                }

                // Only the top-level records named in the change log are evaluated, not every
                // record in the document.
                var topRecords = OptionListCaculateUtility.GetTopRecordFromChangeLog(changedLog);
                return _blOperationInternalUtility.EvalutationMinimumOptionPerRecord(pacType, topRecords);

            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.MVOProvider_EvalutationMinimumOptionPerRecord, ex);
            }
        }

        /// <summary>
        /// Evalutation Minimum Option per record.
        /// </summary>
        /// <returns>result</returns>
        public Dictionary<IRecord, OptionsCollection> EvalutationMinimumOptionPerRecord(PACType curPac, IList<IRecord> topRecords)
        {
            // This overload does no change-log check: the caller chooses the top records, and an
            // empty list goes straight to the utility.
            try
            {
                return _blOperationInternalUtility.EvalutationMinimumOptionPerRecord(curPac, topRecords);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.MVOProvider_EvalutationMinimumOptionPerRecord, ex);
            }
        }

        /// <summary>
        /// Evalutation Minimum Option per record With Details.
        /// </summary>
        /// <returns>result</returns>
        public Dictionary<IRecord, IOptionMismatchDetails> EvalutationMinimumOptionPerRecordWithDetails(PACType pacType, DocChangedLog changedLog)
        {
            // Mirrors the change-log overload above but returns mismatch details per record; an
            // unchanged log gives an empty dictionary without calling the utility.
            try
            {
                //If nothing changed, return empty value;
                if (!changedLog.IsChanged)
                {
                    return new Dictionary<IRecord, IOptionMismatchDetails>();
                }

                // Top records come from the change log in the same way as in the non-detail
                // variant.
                var topRecords = OptionListCaculateUtility.GetTopRecordFromChangeLog(changedLog);
                return _blOperationInternalUtility.EvalutationMinimumOptionPerRecordWithDetails(pacType, topRecords);

            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.MVOProvider_EvalutationMinimumOptionPerRecord, ex);
            }
        }

        /// <summary>
        /// Evalutation Minimum Option per record With Details.
        /// </summary>
        /// <returns>result</returns>
        public Dictionary<IRecord, IOptionMismatchDetails> EvalutationMinimumOptionPerRecordWithDetails(PACType curPac, IList<IRecord> topRecords)
        {
            try
            {
                // Failures share the EvalutationMinimumOptionPerRecord error code with the
                // non-detail variants, so the code does not say which variant failed.
                return _blOperationInternalUtility.EvalutationMinimumOptionPerRecordWithDetails(curPac, topRecords);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.MVOProvider_EvalutationMinimumOptionPerRecord, ex);
            }
        }

        /// <summary>
        /// Get MVO entry from BL document
        /// </summary>
        /// <param name="doc">IBLDocument</param>
        /// <returns>MVOEntry</returns>
        public MVOEntry GetMVOEntryFromBLDocument(IBLDocument doc)
        {
            try
            {
                // Delegates reading the MVO entry out of the document to the utility.
                return _blOperationInternalUtility.GetMVOEntryFromBLDocument(doc);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.MVOProvider_GetMVOEntryFromBLDocument, ex);
            }
        }

        /// <summary>
        /// Get FPS Fields Name
        /// </summary>
        /// <returns>PCI fields name</returns>
        public List<string> GetFPSFieldsName(PACType pacType, MVOEntry mvoEntry, BLVersion Version)
        {
            try
            {
                // Delegates to the utility; failures are reported with the GetPCIFieldsName error
                // code.
                return _blOperationInternalUtility.GetFPSFieldsName(pacType, mvoEntry, Version);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.MVOProvider_GetPCIFieldsName, ex);
            }
        }

        /// <summary>
        /// Get FPS Enabled Options
        /// </summary>
        /// <returns>PCI options</returns>
        public List<HOption> GetFPSEnabledOptions(PACType pacType, MVOEntry mvoEntry, Dictionary<string, string> fpsFieldsValue)
        {
            try
            {
                // Delegates to the utility; ConvertPCIFieldsToOptions below calls the same utility
                // method directly rather than this wrapper.
                return _blOperationInternalUtility.GetFPSEnabledOptions(pacType, mvoEntry, fpsFieldsValue);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.MVOProvider_GetPCIOptions, ex);
            }
        }

        /// <summary>
        /// Convert fps fields to options.
        /// </summary>
        /// <param name="fieldsOfOptions">(key: fieldName, value: field value)</param>
        /// <returns>Mvo entry</returns>
        public MVOEntry ConvertPCIFieldsToOptions(
            PACType pacType,
            MVOEntry mvoEntry, 
            Dictionary<string, string> fieldsOfOptions)
        {
            try
            {
                // The result is the object returned by Clone, and the FPS options are appended to
                // it; the FPS lookup below still reads the passed-in mvoEntry.
                var mvoEntryResult = (MVOEntry)mvoEntry.Clone();

                // A null or empty field map skips the lookup entirely, and the clone is returned
                // as it is.
                if (fieldsOfOptions != null && fieldsOfOptions.Any())
                {
                    var fpsOptions = _blOperationInternalUtility.GetFPSEnabledOptions(
                            pacType,
                            mvoEntry,
                            fieldsOfOptions);

                    // A null Options list is replaced by an empty one so that AddRange has a
                    // target; AddRange does not remove options that are already present.
                    if (mvoEntryResult.Options == null) 
                    { 
                        mvoEntryResult.Options = new List<HOption>(); 
                    };

                    mvoEntryResult.Options.AddRange(fpsOptions);
                }

                return mvoEntryResult;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.MVOProvider_ConvertPCIFieldsToOptions, ex);
            }

        }

        /// <summary>
        /// Apply mvo on current blDocument.
        /// </summary>
        /// <param name="doc">doc can not be null</param>
        /// <param name="mvoArgs">mvo entry and fields of options</param>
        /// <param name="actionType">action type</param>
        /// <returns>IBLDocument object</returns>
        public IBLDocument ApplyMVO(IBLDocument doc, MVOArgs mvoArgs, ActionTypes actionType = ActionTypes.None)
        {
            try
            {
                // Does all the MVO work first; edit mode is entered only after the PCI fields have
                // been written.
                var docResult = ApplyMVOWithoutInEditMode(doc, mvoArgs, actionType);

                // A document that is already in edit mode is not given a second BeginEditDocument
                // call.
                if (!docResult.IsEditMode)
                {
                    DocumentFactorySingleTon.Factory.BeginEditDocument(docResult);
                };

                return docResult;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.MVOProvider_ApplyMVO, ex);
            }

        }

        /// <summary>
        /// Apply mvo on current blDocument.
        /// </summary>
        /// <param name="doc">doc can not be null</param>
        /// <param name="mvoArgs">mvo entry and fields of options</param>
        /// <param name="actionType">action type</param>
        /// <returns>IBLDocument object</returns>
        public IBLDocument ApplyMVOWithoutInEditMode(IBLDocument doc, MVOArgs mvoArgs, ActionTypes actionType = ActionTypes.None)
        {
            try
            {
                // The PAC type comes from the document's product line. The steps run in order: FPS
                // fields become options on a cloned entry, the utility applies that entry, and
                // then the same field map is written into the PCI fields of the returned document,
                // not the input one.
                var pacType = doc.ProductLine.Convert();

                // Convert fps fields to options.

                var mvoEntryResult = 
                    SingleInstance.ConvertPCIFieldsToOptions(pacType, mvoArgs.MvoEntry, mvoArgs.Fields_OfOptions);

                // Apply MVO
                var docResult = _blOperationInternalUtility.ApplyMVO(doc, mvoEntryResult, actionType);

                // Set PCI fileds.
                SingleInstance.SetVirtualRadioOptionsFields_PCI(mvoArgs.Fields_OfOptions, docResult);

                // The document is returned in whatever edit state ApplyMVO in the utility left it
                // in.
                return docResult;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.MVOProvider_ApplyMVO, ex);
            }
        }

        /// <summary>
        /// Set PCI value to Virtual Radio Options Fields.
        /// </summary>
        /// <param name="Fields_OfOptions">PCI fields and values</param>
        /// <param name="DocResult">Bl documnet</param>
        public void SetVirtualRadioOptionsFields_PCI(Dictionary<string, string> Fields_OfOptions, IBLDocument DocResult)
        {
            try
            {
                // With no fields to set, the method returns before looking for the
                // VirtualRadioOptions record, so a document without that record is accepted.
                if (Fields_OfOptions == null || !Fields_OfOptions.Any())
                {
                    return;
                }


                // Looks up the top-level record set named "VirtualRadioOptions"; it must exist and
                // hold at least one record whenever fields are supplied.
                var virtualRadioOptionsRecord = DocResult.CurConfiguration.GetRecSetOfTopLevel("VirtualRadioOptions");
                if (virtualRadioOptionsRecord == null || virtualRadioOptionsRecord.TotalNum == 0)
                {
                    // Thrown inside the try, so the caller sees it converted with the
                    // SetVirtualRadioOptionsFields_PCI code.
                    throw new ArgumentNullException("DocResult", "If has PCI fields to set, there shall be a virtualRadioOptionRecord.");
                }

                // Figure out what fields used as PCI profiles
                var pacType = DocResult.ProductLine.Convert();
                // The sync map handler for the document's PAC type decides which field names count
                // as PCI fields.
                var _syncMapHandler = RFHandlerFactory.Instance().Get_RadioDataOperation_SyncMapHandler(pacType) as ISyncMapHandler;
                IList<string> pciFields = _syncMapHandler.GetPCIFieldList();

                // Set value to virtualRadioOptionsRecord's PCI fields
                var firstVirtualRadioOptionsRecord = virtualRadioOptionsRecord[0];
                // Only the first VirtualRadioOptions record is written. A key is used only if that
                // record has the field and it is in the PCI list. For example, given {A:"1",
                // B:"2"} where only A is a PCI field, only A is set and B is skipped without
                // error.
                foreach (var fieldName in Fields_OfOptions.Keys)
                {
                    // A key with no matching field on the record gives null here and is skipped.
                    var field = firstVirtualRadioOptionsRecord.GetField(fieldName);
                    if(field != null && pciFields.Contains(fieldName))
                    {
                        // set value
                        if (!OperationFactory.Instance.TrySetFieldValueByStringValue(field, Fields_OfOptions[fieldName]))
                        {
                            // A value that cannot be set stops the loop; fields set earlier in the
                            // loop keep their new values.
                            throw new ArgumentOutOfRangeException("Fields_OfOptions",
                                    string.Format(CultureInfo.InvariantCulture,
                                                    "Failed to set PCI field's value: {0},{1} ",
                                                    fieldName,
                                                    Fields_OfOptions[fieldName]));
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.SetVirtualRadioOptionsFields_PCI, ex);
            }
        }

        /// <summary>
        /// Get PCI Fields By Firmware.
        /// </summary>
        /// <returns>result</returns>
        public List<KeyValuePair<string, bool>> GetPCIFieldsByFirmware(
            IBLDocument doc,
            MVOEntry mvo,
            string firmwareVersion)
        {
            try
            {
                // Delegates to the utility, which returns field names paired with a flag; failures
                // are mapped to the GetPCIFieldsByFirmware code.
                return _blOperationInternalUtility.GetPCIFieldsByFirmware(doc, mvo, firmwareVersion);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.MVOProvider_GetPCIFieldsByFirmware, ex);

            }
        }

        public Dictionary<string, MTFData> GetMTFData(Dictionary<string, string> fieldsName, MVOEntry mvoEntry)
        {
            try
            {
                // The MVO handler is chosen from the entry's product family, converted to a PAC
                // type, so a null mvoEntry fails here and is converted by the catch.
                var pac = mvoEntry.Productfamily.Convert();
                var hook = MVOHandlerFactory.Instance().GetMvoHanlder(pac);
                // The field map is passed to the handler's GetMTFData as given.
                return hook.GetMTFData(fieldsName,mvoEntry);

            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.MvoProvider_GetTransForm, ex);
            }
        
        }

        #endregion

        /// <summary>
        /// Collects the options that each top-level record originally needed, without re-evaluating
        /// anything. The result holds distinct option numbers in the order they are first met, kept
        /// only when they belong to the document's product line.
        /// </summary>
        public List<int> GetConfigurationOptions(IBLDocument doc)
        {
            try
            {
                List<IRecord> topRecords = null;
                // The visitor is disposed once the walk has finished; its TopRecords list is read
                // before that, inside the using block.
                using (var visitor = new ListTopRecordVisitor())
                {
                    doc.Root.Accept(visitor);
                    topRecords = visitor.TopRecords;
                }
                
                var optionList = new List<int>();
                foreach (var record in topRecords)
                {
                    // Records with no original minimum option add nothing.
                    if (record.OrignalMinimumOption != null)
                    {
                        foreach (var option in record.OrignalMinimumOption.OptionsList)
                        {
                            // The bitwise AND keeps an option only if its product family shares at
                            // least one flag with the document's product line; Contains makes sure
                            // each option number appears once.
                            if (!optionList.Contains(option.OptionID.OptionInt) && (doc.ProductLine & option.OptionProductFamily) != 0)
                            {
                                optionList.Add(option.OptionID.OptionInt);
                            }
                        }
                    }
                }

                return optionList;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.MVOProvider_GetOptionString, ex);
            }
        }

        /// <summary>
        /// Like GetConfigurationOptions, but records changed in the document use freshly evaluated
        /// minimum options, while unchanged records fall back to their original minimum option.
        /// </summary>
        public List<int> CalculateConfigurationOptions(IBLDocument doc)
        {
            try
            {
                var changedLog = doc.GetDocChangedLog();

                // An unchanged document yields an empty dictionary here, so every record takes the
                // fallback branch and the result equals GetConfigurationOptions for the same
                // document.
                var dictOptions = MVOProvider.SingleInstance.EvalutationMinimumOptionPerRecord(doc.ProductLine.Convert(), changedLog);

                List<IRecord> topRecords = null;
                using (var visitor = new ListTopRecordVisitor())
                {
                    doc.Root.Accept(visitor);
                    topRecords = visitor.TopRecords;
                }

                var newOptionList = new List<int>();
                foreach (var topRecord in topRecords)
                {
                    // A record that has a re-evaluated entry uses only that entry; its original
                    // minimum option is ignored even if it has more options.
                    if (null != dictOptions && dictOptions.ContainsKey(topRecord))
                    {
                        foreach (var option in dictOptions[topRecord].OptionsList)
                        {
                            if (!newOptionList.Contains(option.OptionID.OptionInt) && (doc.ProductLine & option.OptionProductFamily) != 0)
                            {
                                newOptionList.Add(option.OptionID.OptionInt);
                            }
                        }
                    }
                    else if (null != topRecord.OrignalMinimumOption)
                    {
                        foreach (var option in topRecord.OrignalMinimumOption.OptionsList)
                        {
                            // Uses the same product-line and duplicate filter as the branch above,
                            // so a number met in either branch is added once.
                            if (!newOptionList.Contains(option.OptionID.OptionInt) && (doc.ProductLine & option.OptionProductFamily) != 0)
                            {
                                newOptionList.Add(option.OptionID.OptionInt);
                            }
                        }
                    }
                }

                return newOptionList;
            }
            catch (Exception ex)
            {
                // Shares the GetOptionString error code with GetConfigurationOptions.
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.MVOProvider_GetOptionString, ex);
            }
        }

        public List<RadioFeatureSet> CaculateMismatch(OptionMismatchCheckArg arg,PACType pacType)
        {
            try
            {
                // The mismatch check is done by the MVO handler for the given PAC type, not by the
                // internal utility.
                return MVOHandlerFactory.Instance().GetMvoHanlder(pacType).RadioOptionCheck(arg);

            }
            catch (Exception ex)
            {
            
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.MVOProvider_CheckMismatch, ex);
            }

     
        }

    }

}
