/*
 * Converts radios held as an entity-model Radio and Codeplug pair into BL documents and back, and
 * builds default documents from model and option entries. Each conversion picks a transporter for
 * the product family through RadioDataTransporter.CreateInstance and, when it needs the radio's
 * model and options, derives an MVO entry with GetMVOEntryFromRadio. Bulk writes into a document
 * are bracketed by switching it to construct mode and later back to edit mode through
 * DocumentFactorySingleTon.Factory. Public methods wrap failures into a common exception with a
 * method-specific error code, and those that create a document dispose it before rethrowing. The
 * constructor is private, so every caller works through the one shared SingleInstance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using BL.Operations.Interface;
using BL.Operations.Utility;
using BL.RadioDataHandler.Interface.DataContract;
using BL.RadioDataOperation;
using BL.RadioDataTranporter.Interface;
using BL.Utility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.GenericModel;
using BL.Constructor.Service;
using BL.Core.Service;
using BL.Constructor.Interface;
using BL.Constructor.ModelTiering.Factory;
using BL.Operations.PacSpecialLogic.Service;

namespace BL.Operations
{
    /// <summary>
    /// The radio_ data_ operations.
    /// </summary>
    public class RadioData_Operations : IRadioData_Operations
    {
        /// <summary>
        /// Private, so SingleInstance below is the only instance and all callers share the same
        /// utility field.
        /// </summary>
        private RadioData_Operations()
        {
            // The utility is fetched once and kept for the life of the shared instance.
            _blOperationInternalUtility = BLOperationInternalUtility.Instance();
        }

        #region public methods

        /// <summary>
        /// Used for creating default configurations, appending default radio records and looking up
        /// FPS and PCI field names; set only in the constructor.
        /// </summary>
        private readonly IBLOperationInternalUtility _blOperationInternalUtility;

        /// <summary>
        /// Created by a static initializer, so it exists before any caller uses it.
        /// </summary>
        public static IRadioData_Operations SingleInstance { get; } = new RadioData_Operations();
        /// <summary>
        /// Generates the new EM radio by another radio.
        /// </summary>
        /// <param name="selectEmRadio">The select em radio.</param>
        /// <returns>KeyValuePair{Radio, Codeplug}.</returns>
        public KeyValuePair<Radio, Codeplug> GenerateNewEMRadioByAnotherRadio(KeyValuePair<Radio, Codeplug> selectEmRadio)
        {
            // The transporter is chosen from the source radio's ProductFamily; reading .Value
            // throws if the radio has no family, and nothing here wraps that exception.
            var dataTransporter = RadioDataTransporter.CreateInstance(((ProductFamily)selectEmRadio.Key.ProductFamily.Value).Convert());
            // Unlike most public methods here, errors from the transporter reach the caller
            // unconverted.
            return dataTransporter.GenerateNewEMRadioByAnotherRadio(selectEmRadio);
        }


        /// <summary>
        /// Builds a throwaway default document and converts it to a radio pair; the document is
        /// disposed when the using block ends, after the pair has been produced.
        /// </summary>
        private KeyValuePair<Radio, Codeplug> _GenerateDefaultEMRadioByMVO(MVOEntry mvoEntry, ProductFamily productFamily)
        {
            using (var document = this.CreateDefaultFullDocument(productFamily, mvoEntry))
            {
                // The returned pair comes from the transporter, so it stays valid after the
                // document is disposed only as far as the transporter makes it independent of the
                // document.
                return this.BLDocumentToEMRadio(document);
            }
        }

        /// <summary>
        /// Generates the default radio record set by model number.
        /// </summary>
        /// <param name="selectMVOArguments">The select MVO arguments, FrequencyBand must be in Pritatro.CommonCPS.Server.CommonDBConstants.FreqBand format.</param>
        /// <param name="productFamily">The product family.</param>
        /// <returns>Generate default KeyValuePair{Radio, Codeplug} by model number.</returns>
        public KeyValuePair<Radio, Codeplug> GenerateDefaultEMRadioByMVO(SelectMVOArguments selectMVOArguments, ProductFamily productFamily)
        {
            // Any failure, including in the argument conversion, is rethrown with the
            // GenerateDefaultEMRadioByMVO error code.
            try
            {
                var mvoArgs = ConvertToMVOEntry(selectMVOArguments);
                // The product family passed in overwrites whatever family InitMvoEntry put on the
                // entry.
                mvoArgs.Productfamily = productFamily;
                return this._GenerateDefaultEMRadioByMVO(mvoArgs, productFamily);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BLException_GenerateDefaultEMRadioByMVO, ex);
            }
        }

        /// <summary>
        /// Converts to MVO entry.
        /// </summary>
        /// <param name="selectMVOArguments">The select MVO arguments.</param>
        /// <returns>MVOEntry.</returns>
        public static MVOEntry ConvertToMVOEntry(SelectMVOArguments selectMVOArguments)
        {
            // Family-specific logic is looked up from the arguments' own CurrentProductFamily,
            // which may differ from the family a caller later sets on the entry.
            var pacType = selectMVOArguments.CurrentProductFamily.Convert();
            var mvoEntry = PacSpecialLogicFactory.GetPacSpecialLogic(pacType).InitMvoEntry(selectMVOArguments);
            // The factory is called a second time for the option conversion; options are converted
            // with the same family used to initialise the entry.
            mvoEntry.Options = PacSpecialLogicFactory.GetPacSpecialLogic(pacType).ConvertToHOption(selectMVOArguments.Options,
                selectMVOArguments.CurrentProductFamily);
            mvoEntry.ProductIdentifier = selectMVOArguments.ProductIdentifier;
            mvoEntry.ModelNumber = selectMVOArguments.ModelNumber;
            // The version string is wrapped in a BLVersion; a string BLVersion cannot parse fails
            // here with no local handling.
            mvoEntry.Version = new BLVersion(selectMVOArguments.Version);
            return mvoEntry;
        }
        /// <summary>
        /// Converts EM record to BL document.
        /// </summary>
        /// <param name="selectEmRadio">The select em record.</param>
        /// <param name="productFamily">The product family.</param>
        /// <returns>IBLDocument.</returns>
        public IBLDocument EMRadioToBLDocument(KeyValuePair<Radio, Codeplug> selectEmRadio, ProductFamily productFamily)
        {
            // Starts as null so the catch block disposes only a document that was actually
            // created.
            IBLDocument configDoc = null;
            try
            {
                // The default configuration is built for the model and options read from the radio
                // itself; LoadRadioIntoDocument then replaces the radio record and leaves the
                // document in edit mode. The caller owns and must dispose the returned document.
                var argsOfMvoEntry = this.GetMVOEntryFromRadio(selectEmRadio);
                configDoc = _blOperationInternalUtility.CreateDefaultConfiguration(productFamily, argsOfMvoEntry.MvoEntry);
                LoadRadioIntoDocument(configDoc, selectEmRadio, null);
                return configDoc;
            }
            catch (Exception ex)
            {
                // A partly built document is disposed so it is not leaked when the conversion
                // fails.
                configDoc?.Dispose();
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BLException_EMRadioToBLDocument, ex);
            }
        }

        /// <summary>
        /// Write back the radio data to em codeplug.
        /// </summary>
        /// <param name="docWithConfigAndRadio">The document of BL document.</param>
        /// <returns>The document  Codeplug.</returns>
        public KeyValuePair<Radio, Codeplug> BLDocumentToEMRadio(IBLDocument docWithConfigAndRadio)
        {
            // Passes no server-side radio, so the transporter works from the document alone.
            return BLDocumentToEMRadio(docWithConfigAndRadio, null);
        }

        /// <summary>
        /// Write back the radio data to em codeplug.
        /// </summary>
        /// <param name="docWithConfigAndRadio">The document of configuration with the radio data.</param>
        /// <param name="EMRadioOnServer">The EM radio.</param>
        /// <returns>The radio with Codeplug</returns>
        public KeyValuePair<Radio, Codeplug> BLDocumentToEMRadio(IBLDocument docWithConfigAndRadio,
                                                                             KeyValuePair<Radio, Codeplug>? EMRadioOnServer)
        {
            try
            {
                // The transporter is chosen from the document's ProductLine, not from any radio's
                // family.
                var transporter = RadioDataTransporter.CreateInstance(docWithConfigAndRadio.ProductLine.Convert());
                return transporter.BLDocument2EntityModel(docWithConfigAndRadio, EMRadioOnServer);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BLException_BLDocumentToEntityModel, ex);
            }
        }
        /// <summary>
        /// Generates the default radio BL node record set by pacType.
        /// </summary>
        /// <param name="pacType">The flag to indicate the type of pac generated document.</param>
        /// <returns>IBLDocument.</returns>
        public IBLDocument GenerateDefaultRadioBLNodeRecSet(PACType pacType)
        {
            try
            {
                // Builds the default structure of the set named Radios for the given PAC type.
                return _blOperationInternalUtility.CreateDefStructureOfSet("Radios", pacType);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BLException_GenerateDefaultRadioBLNodeRecSet, ex);
            }
        }

        /// <summary>
        /// Gets the document for only radio node.
        /// </summary>
        /// <param name="emRadio">The record set radio.</param>
        /// <param name="_productFamily">The product family.</param>
        /// <returns>IBLDocument.</returns>
        public IBLDocument GetDocumentForOnlyRadioNode(
            KeyValuePair<Radio, Codeplug> emRadio,
            ProductFamily _productFamily,
            IList<string> appOptions = null)
        {
            // Passes a null configuration, so GetFull_FromDBNodeAndRadio generates a radio set and
            // virtual option model instead of opening a configuration, and null mismatch options
            // so none are added. The _productFamily argument does not take part; the family comes
            // from the radio.
            IBLDocument fullDoc = null;
            try
            {
                // If this call throws, fullDoc is still null here; the callee has already disposed
                // its own document before rethrowing.
                fullDoc = GetFullDocument_FromDBNodeAndRadio(null, new RadioWithMismatchOptions
                {
                    Radio = emRadio.Key,
                    WorkingCodeplug = emRadio.Value,
                    MismatchOptions = null,
                    AppOptions = appOptions
                });

                return fullDoc;
            }
            catch (Exception ex)
            {
                fullDoc?.Dispose();
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BLException_GetFullDocument_FromDBNodeAndRadio, ex);
            }
        }

        /// <summary>
        /// Gets the document with all record of configuration node and radio node.
        /// </summary>
        /// <param name="config">The configuration.</param>
        /// <param name="radioToLoad">The Radio with options need to load.</param>
        /// <returns>IBLDocument.</returns>
        /// <exception cref="LegacyCommonException"></exception>
        public IBLDocument GetFullDocument_FromDBNodeAndRadio(Configuration config,
            RadioWithMismatchOptions radioToLoad, bool needAutoCorrect = false)
        {
            // Both checks run before the try block, so these LegacyCommonExceptions reach the
            // caller without conversion.
            if (radioToLoad.Radio == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ParameterItemNull, nameof(radioToLoad.Radio));
            }

            if (radioToLoad.WorkingCodeplug == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ParameterItemNull, nameof(radioToLoad.WorkingCodeplug));
            }

            // A radio without a family leaves the value at 0, which the next check rejects.
            // Example: ProductFamily null gives 0, so Parameter_EnumError is thrown with the
            // message "_productFamily: <0>".
            ProductFamily _productFamily = 0;
            if (radioToLoad.Radio.ProductFamily.HasValue)
            {
                _productFamily = (ProductFamily)radioToLoad.Radio.ProductFamily.Value;
            }

            // int.MaxValue is rejected in the same way as 0.
            if (_productFamily == 0 || _productFamily == (ProductFamily)int.MaxValue)
            {
                throw new LegacyCommonException(CommonErrorCode.Parameter_EnumError,
                    FormattableString.Invariant($"{nameof(_productFamily)}: <{_productFamily}>"));
            }

            IBLDocument fullDoc = null;
            try
            {

                var pacType = _productFamily.Convert();
                // The MVO entry is derived from radioToLoad.EMRadio, and the next steps add
                // options to it in order: app options first, then mismatch options.
                var argsOfMvoEntry = this.GetMVOEntryFromRadio(radioToLoad.EMRadio);
                PacSpecialLogicFactory.GetPacSpecialLogic(_productFamily.Convert()).AppendAppOptionsToMVOEntry(argsOfMvoEntry.MvoEntry,
                    radioToLoad.AppOptions);
                // Mismatch options are merged only when the list is non-null and non-empty.
                if (radioToLoad.MismatchOptions != null && radioToLoad.MismatchOptions.Any())
                {
                    OptionMismatchFactory.CreateInstance(pacType).AddMismatchOptionsToMVOEntry(config, radioToLoad.MismatchOptions, _productFamily, argsOfMvoEntry.MvoEntry);
                }

                // With a configuration the loader opens it against the radio's MVO; without one it
                // generates a fresh radio set and virtual option model.
                if (config != null)
                {
                    fullDoc = BLLoaderFactory.Instance.GetBlLoader(pacType).OpenConfiguraitonFromRadio(config, argsOfMvoEntry.MvoEntry);
                }
                else
                {
                    fullDoc = BLLoaderFactory.Instance.GetBlLoader(pacType).GenerateRadioSetAndVirtualOptionModel(argsOfMvoEntry.MvoEntry);
                }
                
                // The loader may hand back a document in edit mode; it is moved to construct mode
                // before the bulk copy of radio data.
                if (fullDoc.IsEditMode)
                    DocumentFactorySingleTon.Factory.BeginConstructDocument(fullDoc);

                // The return value is not needed because the same document object is filled in
                // place; this call also ends with the document in edit mode and marked clean.
                CopyRadioDataIntoDocument(fullDoc, radioToLoad.EMRadio);
                // AutoCorrectFields takes the document by ref and may replace it; the document
                // returned is the one left after auto-correct.
                // Whatever mode it came in, the document leaves in edit mode.
                if (!fullDoc.IsEditMode)
                    DocumentFactorySingleTon.Factory.BeginEditDocument(fullDoc);
                // Auto-correct runs only on request and only after the document is in edit mode;
                // it may swap fullDoc for another document through the ref argument.
                if (needAutoCorrect)
                {
                    DocumentFactorySingleTon.Factory.AutoCorrectFields(ref fullDoc);
                }

                return fullDoc;
            }
            catch (Exception ex)
            {
                // Disposes whichever document fullDoc holds at the moment of failure, including
                // one already replaced by auto-correct.
                fullDoc?.Dispose();
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BLException_GetFullDocument_FromDBNodeAndRadio, ex);
            }
        }

        /// <summary>
        /// Copy the radio data from entityModel radio into the operation document. One way dataflow.
        /// </summary>
        /// <param name="docOfConfig">The document of configuration.</param>
        /// <param name="emRadio">The em radio.</param>
        /// <returns>IBLDocument.</returns>
        public IBLDocument CopyRadioDataIntoDocument(IBLDocument docOfConfig, KeyValuePair<Radio, Codeplug> emRadio)
        {
            try
            {
                // Throwing inside the try means this ArgumentNullException is converted to a
                // common exception with the CopyEntityModelRadioToBODocument code.
                if (docOfConfig.CurRadio == null)
                {
                    throw new ArgumentNullException("docOfConfig", "docOfConfig.CurRadio shall have value.");
                }

                // Transporter selected from the document's ProductLine.
                var transporter = RadioDataTransporter.CreateInstance(docOfConfig.ProductLine.Convert());
                // Switches to construct mode for the bulk field writes below; a document already
                // in construct mode is left as is.
                if (docOfConfig.IsEditMode)
                    DocumentFactorySingleTon.Factory.BeginConstructDocument(docOfConfig);

                // Radio fields go into the current radio record first; the next call then writes
                // radio-specific fields that have several instances elsewhere in the
                // configuration.
                transporter.EntityModel2BLNode(emRadio, docOfConfig.CurRadio);

                transporter.RtoC_RadioSpecificFields_MultiInstanceInConfig(emRadio, docOfConfig);

                // Takes the codeplug's own version string, whereas LoadRadioIntoDocForConstruct
                // uses the version of the MVO entry.
                docOfConfig.CodeplugVersion = emRadio.Value.CodeplugVersion;

                // The radio record's SetName field is set to the radio's serial number.
                if (docOfConfig.CurRadio != null)
                {
                    (docOfConfig.CurRadio.GetField("SetName") as IStrField).Value = emRadio.Key.SerialNumber;
                }

                // Edit mode is restored before the PCI fields are written, so those writes go
                // through edit mode.
                if (!docOfConfig.IsEditMode)
                    DocumentFactorySingleTon.Factory.BeginEditDocument(docOfConfig);
                // PCI values from the radio overwrite matching fields of the first
                // VirtualRadioOptions record.
                CopyPCIFields_FromRadioToDoc(docOfConfig, emRadio);
                // Marks the loaded document clean so the copied data does not count as a user
                // change.
                docOfConfig.SetDocumentClean();
                return docOfConfig;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(
                    CommonErrorCode.BLException_CopyEntityModelRadioToBODocument, ex);
            }
        }

        /// <summary>
        /// Copies the PCI fields_ from radio to document.
        /// </summary>
        /// <param name="docOfConfig">The document of configuration.</param>
        /// <param name="emRadio">The em radio.</param>
        private static void CopyPCIFields_FromRadioToDoc(IBLDocument docOfConfig, KeyValuePair<Radio, Codeplug> emRadio)
        {
            // The transporter here is chosen from the radio's family, not from the document's
            // ProductLine.
            var transporter = RadioDataTransporter.CreateInstance(((ProductFamily)emRadio.Key.ProductFamily.Value).Convert());
            // A null result means there is nothing to copy and the document is left unchanged.
            var fieldsXmlByRadio = transporter.GetPCIFields(emRadio);
            if (fieldsXmlByRadio != null)
            {
                // Only the first record of the top-level VirtualRadioOptions set is updated;
                // indexing with 0 fails if the set is empty.
                var recOfVRO = docOfConfig.Root.GetRecSetOfTopLevel("VirtualRadioOptions")[0];
                foreach (var nameAndValue in fieldsXmlByRadio.Fields)
                {
                    // Names with no matching field in that record are skipped through the
                    // null-conditional call.
                    recOfVRO.GetField(nameAndValue.Name)?.SetFieldValue(nameAndValue.Value);
                }
            }
        }

        /// <summary>
        /// Loads the radio data from em codeplug into configuration document. It will always inEdit Mode after execution.
        /// The update for bulk data is still need to call BeginConstructDocument function before called this API.
        /// </summary>
        /// <param name="docOfConfig">The document of configuration.</param>
        /// <param name="emRadio">The em radio.</param>
        /// <param name="appOptions">The app options.</param>
        public void LoadRadioIntoDocument(IBLDocument docOfConfig, KeyValuePair<Radio, Codeplug> emRadio, IList<string> appOptions)
        {
            // Does the whole load, then only guarantees that the document ends in edit mode.
            LoadRadioIntoDocForConstruct(docOfConfig, emRadio, appOptions);

            if (!docOfConfig.IsEditMode)
                DocumentFactorySingleTon.Factory.BeginEditDocument(docOfConfig);
        }

        /// <summary>
        /// Loads the radio data from em codeplug into configuration document. The operation hold the IsEditMode flag as before.
        /// </summary>
        /// <param name="docOfConfig">The document of configuration.</param>
        /// <param name="emRadio">The em radio.</param>
        /// <param name="appOptions">The app options.</param>
        public void LoadRadioIntoDocForConstruct(IBLDocument docOfConfig, KeyValuePair<Radio, Codeplug> emRadio,
            IList<string> appOptions)
        {
            // Read before the try block, so a radio without a family throws here without
            // conversion to a common exception.
            ProductFamily productFamily = (ProductFamily)emRadio.Key.ProductFamily.Value;
            try
            {
                // An existing radio record is deleted in construct mode so that the default record
                // appended below becomes the document's only current radio.
                if (docOfConfig.CurRadio != null)
                {
                    if (docOfConfig.IsEditMode)
                        DocumentFactorySingleTon.Factory.BeginConstructDocument(docOfConfig);
                    (docOfConfig.CurRadio.Parent as IRecSet).DelRecord(docOfConfig.CurRadio);
                }

                // Transporter chosen from the document's ProductLine.
                var transporter = RadioDataTransporter.CreateInstance(docOfConfig.ProductLine.Convert());
                // Order matters: the MVO entry gets its app options, the default radio record is
                // appended from it, and only then is the MVO applied to the document for the
                // OpenDocument action.
                var mvoArgs = this.GetMVOEntryFromRadio(emRadio);
                PacSpecialLogicFactory.GetPacSpecialLogic(productFamily.Convert()).AppendAppOptionsToMVOEntry(mvoArgs.MvoEntry, appOptions);
                _blOperationInternalUtility.AppendDefaultRadioRecord2Configuration(docOfConfig, mvoArgs.MvoEntry);
                MVOProvider.SingleInstance.ApplyMVOWithoutInEditMode(docOfConfig, mvoArgs, ActionTypes.OpenDocument);
                // The MVO step may leave the document in edit mode, so it is put back into
                // construct mode before radio data is copied in.
                if (docOfConfig.IsEditMode)
                    DocumentFactorySingleTon.Factory.BeginConstructDocument(docOfConfig);

                // Radio data goes first into the new current radio record and then, when one
                // exists, into the first GeneralSettings record.
                transporter.EntityModel2BLNode(emRadio, docOfConfig.CurRadio);
                // Every step is null-conditional, so a missing root or missing GeneralSettings set
                // simply skips that copy.
                var generalSettingFeatureSet = docOfConfig?.Root?.GetRecSetOfTopLevel("GeneralSettings")?.FirstOrDefault();
                if (generalSettingFeatureSet != null)
                {
                    transporter.EntityModel2BLNode(emRadio, generalSettingFeatureSet);
                }
               
                transporter.RtoC_RadioSpecificFields_MultiInstanceInConfig(emRadio, docOfConfig);
                // The version comes from the MVO entry derived from the radio, formatted through
                // ToString.
                docOfConfig.CodeplugVersion = mvoArgs.MvoEntry.Version.ToString();

                if (docOfConfig.CurRadio != null)
                {
                    (docOfConfig.CurRadio.GetField("SetName") as IStrField).Value = emRadio.Key.SerialNumber;
                }
                // The document is marked clean but its mode is not restored; it may still be in
                // construct mode, which is why LoadRadioIntoDocument follows with
                // BeginEditDocument.
                docOfConfig.SetDocumentClean();
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(
                    CommonErrorCode.BLException_CopyEntityModelRadioToBODocument, ex);
            }
        }

        /// <summary>
        /// Appends the default radio record to configuration.
        /// </summary>
        /// <param name="Doc_C">The document.</param>
        /// <param name="mvoArgs"></param>
        public void AppendDefaultRadioRecord2Configuration(IBLDocument Doc_C, MVOArgs mvoArgs)
        {
            // PCI field values are first turned into options on the MVO entry, and the default
            // radio record is appended for that converted entry rather than the original one.
            try
            {
                var pacType = Doc_C.ProductLine.Convert();
                var transporter = RadioDataTransporter.CreateInstance(Doc_C.ProductLine.Convert());
                var newMVO = MVOProvider.SingleInstance.ConvertPCIFieldsToOptions(pacType, mvoArgs.MvoEntry, mvoArgs.Fields_OfOptions);

                var recOfVO = _blOperationInternalUtility.AppendDefaultRadioRecord2Configuration(Doc_C, newMVO);
                // The returned virtual option record is switched to construct mode and stays in
                // it; the PCI fields are then written into it.
                if (recOfVO.IsEditMode)
                    DocumentFactorySingleTon.Factory.BeginConstructDocument(recOfVO);

                MVOProvider.SingleInstance.SetVirtualRadioOptionsFields_PCI(mvoArgs.Fields_OfOptions, recOfVO);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(
                    CommonErrorCode.BLException_AppendDefaultRadioRecord2Configuration, ex);
            }
        }

        /// <summary>
        /// Creates the default configuration with radio data.
        /// </summary>
        /// <param name="productFamily">The product family.</param>
        /// <param name="mvoEntry">The MVO value to hold the model option.</param>
        /// <returns>IBLDocument.</returns>
        public IBLDocument CreateDefaultFullDocument(ProductFamily productFamily, MVOEntry mvoEntry)
        {
            // Null until created, so the catch block disposes only a document that exists.
            IBLDocument docConfig = null;
            try
            {
                docConfig = _blOperationInternalUtility.CreateDefaultFullDocument(productFamily, mvoEntry, false);
                // The new document is put into edit mode before the transporter updates its
                // version and timing fields.
                DocumentFactorySingleTon.Factory.BeginEditDocument(docConfig);

                var transporter = RadioDataTransporter.CreateInstance(productFamily.Convert());
                transporter.UpdateVersionAndTimingFieldsOfRadio_WhileNewDefault(docConfig);

                return docConfig;
            }
            catch (Exception ex)
            {
                // A document that failed during setup is disposed before the error is rethrown.
                docConfig?.Dispose();
                throw ExceptionHelper.ConvertToCommonException(
                    CommonErrorCode.BLException_CreateDefaultConfigurationDoc, ex);
            }
        }

        /// <summary>
        /// Gets the full filled document.
        /// </summary>
        /// <param name="config">The configuration.</param>
        /// <param name="EMRadio">The em radio.</param>
        /// <returns>IBLDocument.</returns>
        public IBLDocument GetFullFilledDocument(Configuration config, KeyValuePair<Radio, Codeplug> EMRadio)
        {
            try
            {
                // Family read inside the try block, so a missing value here is converted to the
                // GetFullConfigurationDoc error.
                var productFamily = (ProductFamily)EMRadio.Key.ProductFamily.Value;
                var transporter = RadioDataTransporter.CreateInstance(productFamily.Convert());

                var version = new BLVersion(EMRadio.Value.CodeplugVersion);
                var argsOfMvoEntry = this.GetMVOEntryFromRadio(EMRadio);
                MVOEntry mvoEntry = argsOfMvoEntry.MvoEntry;
                // Missing configuration records are filled in for the radio's model and options,
                // and the updated document is used from here on.
                var fullDoc = _blOperationInternalUtility
                    .FillMissedConfigurationRecords(
                        config, productFamily, mvoEntry)
                    .UpdatedDoc;
                // Replaces the radio record with the radio's data and leaves the document in edit
                // mode; no document is disposed if this fails.
                this.LoadRadioIntoDocument(fullDoc, EMRadio, null);
                return fullDoc;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BLException_GetFullConfigurationDoc, ex);
            }
        }

        /// <summary>
        /// Gets the sync data of configuration.
        /// </summary>
        /// <param name="config">The configuration.</param>
        /// <param name="productFamily">The product family.</param>
        /// <returns>System.String.</returns>
        public SyncData GetSyncDataOfConfiguration(Configuration config, ProductFamily productFamily)
        {
            try
            {
                // The document is opened ReadWrite and disposed by the using block once the sync
                // data has been returned.
                using (var blDoc = _blOperationInternalUtility.OpenBLDocument(productFamily.Convert(),
                    config, productFamily, DocMode.ReadWrite, null))
                {
                    var transporter = RadioDataTransporter.CreateInstance(productFamily.Convert());
                    // Sync data is taken with the WhileCommit usage.
                    return transporter.GetSyncDataFromConfiguration(blDoc, DataUsage.WhileCommit);
                }
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BLException_GetSyncDataOfConfiguration, ex);
            }
        }
        /// <summary>
        /// Gets the MVO entry from radio.
        /// </summary>
        /// <param name="EMRadio">The em radio.</param>
        /// <returns>MVOArgs.</returns>
        public MVOArgs GetMVOEntryFromRadio(KeyValuePair<Radio, Codeplug> EMRadio)
        {
            // Two passes over the radio: the first, with an empty field list, yields a base MVO
            // entry; that entry and a family-specific version give the FPS field names; the second
            // pass reads those fields into Fields_OfOptions.
            try
            {
                var pacType = ((ProductFamily)EMRadio.Key.ProductFamily.Value).Convert();
                var transporter = RadioDataTransporter.CreateInstance(pacType);

                var version = PacSpecialLogicFactory.GetPacSpecialLogic(pacType).GetVersionForQueryFPSFields(EMRadio);
                var argsOfMvo = transporter.RetrieveMVOFromRadio(EMRadio, new List<string>());
                var fieldsOfOptions = _blOperationInternalUtility.GetFPSFieldsName(pacType, argsOfMvo.MvoEntry, version);
                var argsOfMvoEntry = transporter.RetrieveMVOFromRadio(EMRadio, fieldsOfOptions);
                // The PCI field values are turned into options, and the resulting entry replaces
                // MvoEntry while Fields_OfOptions is kept for callers such as
                // AppendDefaultRadioRecord2Configuration.
                var pciOptions =
                                MVOProvider.SingleInstance.ConvertPCIFieldsToOptions(pacType, argsOfMvoEntry.MvoEntry,
                                    argsOfMvoEntry.Fields_OfOptions);
                argsOfMvoEntry.MvoEntry = pciOptions;
                return argsOfMvoEntry;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BLException_GetMVOEntryFromRadio, ex);
            }
        }

        /// <summary>
        /// Finds the and checkPCI field value.
        /// </summary>
        /// <param name="radio">The radio.</param>
        /// <param name="codeplug">The codeplug.</param>
        /// <param name="doc"></param>
        /// <returns>bool.</returns>
        public bool FindAndcheckPCIFieldValue(Radio radio, Codeplug codeplug, IBLDocument doc)
        {
            // Reads the radio's PCI values with the same two-pass lookup as GetMVOEntryFromRadio
            // and compares each one with the value the document gives for the codeplug's firmware
            // version.
            try
            {
                var result = true;
                KeyValuePair<Radio, Codeplug> EMRadio = new KeyValuePair<Radio, Codeplug>(radio, codeplug);

                var pacType = ((ProductFamily)radio.ProductFamily.Value).Convert();
                var transporter = RadioDataTransporter.CreateInstance(pacType);
                var argsOfDefaultVersionMVO = transporter.RetrieveMVOFromRadio(EMRadio, new List<string>());
                var version = PacSpecialLogicFactory.GetPacSpecialLogic(pacType).GetVersionForQueryFPSFields(EMRadio);
                var fieldsOfOptions = _blOperationInternalUtility.GetFPSFieldsName(pacType, argsOfDefaultVersionMVO.MvoEntry, version);
                var argsOfMvoEntry = transporter.RetrieveMVOFromRadio(EMRadio, fieldsOfOptions);
                var dicOfPciValues = argsOfMvoEntry.Fields_OfOptions;
                var fieldsOfPciByFirmware = _blOperationInternalUtility.GetPCIFieldsByFirmware(doc, argsOfMvoEntry.MvoEntry, codeplug.FirmwareVersion);
                // Only keys present on both sides are compared; an empty set of radio values, or
                // keys found on one side only, leave the result true.
                foreach (var sourceKeyValue in dicOfPciValues)
                {
                    foreach (var destinKeyValue in fieldsOfPciByFirmware)
                    {
                        if (sourceKeyValue.Key == destinKeyValue.Key)
                        {
                            // Radio values are strings parsed with bool.Parse, so a value other
                            // than true or false in any letter case throws FormatException, which
                            // is converted to the FindAndcheckPCIFieldValue error. Example: radio
                            // "true" against firmware false returns false at once.
                            if (bool.Parse(sourceKeyValue.Value) != destinKeyValue.Value)
                            {
                                return false;
                            }
                        }
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BLException_FindAndcheckPCIFieldValue, ex);
            }
        }

        #endregion

        /// <summary>
        /// Builds a result whose only property update maps CodeplugVersion to the requested new
        /// version; no document or radio is changed here.
        /// </summary>
        public ResultOfUpgradeCPVersion UpgradeCPVersion(InputOfUpgradeCPVersion inputOfUpgradeVersion)
        {
            var updatedDictionary = new Dictionary<string, object> { { "CodeplugVersion", inputOfUpgradeVersion.NewCPVersion } };
            var result = new ResultOfUpgradeCPVersion
            {
                PropertiesNeedUpdated = updatedDictionary,
            };
            return result;
        }
    }
}
