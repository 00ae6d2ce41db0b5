/*
 * Routes BL requests to per-PACType workers. Most methods turn a ProductFamily, an MVOEntry's
 * family or a document's ProductLine into a PACType with Convert(), then forward to one of four
 * places: the BL loader (structures and default records), the MVO handler (model and option
 * rules), the compile service (PBA and block data) or the RF handler manager. A few methods chain
 * these steps: build a configuration structure, append radio records, read or apply an MVO, then
 * put the document into construct mode. The static constructor sets the shared document factory
 * before any member runs. Several methods that change documents throw on Compiler-mode input.
 */
namespace BL.Operations.Utility
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Text;
	using BL.Compile.Interface;
	using BL.Compile.Service;
	using BL.Constructor.Interface;
	using BL.Constructor.Interface.Object;
	using BL.Constructor.Service;
	using BL.Core.Interface;
	using BL.Core.Service;
	using BL.Operations.Interface;
	using BL.RadioDataOperation;
	using BL.RadioDataTranporter.Interface;
	using BL.RFHooks;
	using Pritatro.Common.Communication.CommonUtil;
	using Pritatro.Common.Communication.Pba;
	using Pritatro.Common.LegacyCustomException;
	using Pritatro.CommonCPS.Server.CommonDBConstants;
	using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
	using Pritatro.CommonCPS.Server.EntityModel;
	using BL.Utility;

	public class BLOperationInternalUtility : IBLOperationInternalUtility
	{
		/// <summary>
		/// Created during type initialization. The class has no instance fields, so an object made
		/// with the public constructor behaves the same as this one.
		/// </summary>
		private static readonly BLOperationInternalUtility _instance = new BLOperationInternalUtility();

		/// <summary>
		/// Every BL operations entry (Operations, CompileIntegration, MVOProvider,
		/// RadioData_Operations) comes through here first, so the BL's document factory is set here
		/// unless start-up set one already.
		/// </summary>
		static BLOperationInternalUtility()
		{
			DocumentFactorySingleTon.Factory = DocumentFactorySingleTon.Factory ?? new BL.Core.DocumentFactory();
		}

		public BLOperationInternalUtility()
		{
		}

		/// <summary>
		/// Returns the same object on every call, typed as the interface.
		/// </summary>
		public static IBLOperationInternalUtility Instance()
		{
			return BLOperationInternalUtility._instance;
		}

		/// <summary>
		/// Convert() picks the loader's PACType. The false argument is the flag that
		/// CreateMaxConfiguration passes as true; that flag is the only difference between the two
		/// methods.
		/// </summary>
		public IBLDocument CreateDefaultConfiguration(ProductFamily productFamily, MVOEntry mvoEntry)
		{
			PACType pacType = productFamily.Convert();
			return BLLoaderFactory.Instance.GetBlLoader(pacType)
				.GenerateDefaultConfiguration(productFamily, mvoEntry, false);
		}

		public IBLDocument CreateDefStructureOfSet(string setName, PACType pacType)
		{
			// The caller owns the returned document; GetTypesOfTopSetInSetMode disposes it with
			// using. The loader receives null as its second argument.
			return BLLoaderFactory.Instance.GetBlLoader(pacType).CreateDefStructureOfSet(setName, null);
		}

		public IBLDocument GetBlankBusinessModel(ProductFamily productFamily)
		{
			// Goes straight to the shared factory in Constructor mode with no loader, so no
			// default structure or records are added.
			return DocumentFactorySingleTon.Factory.CreateBLDocument(DocMode.Constructor, productFamily);
		}

		public IBLDocument OpenBLDocument(PACType pacType, Configuration config, ProductFamily productFamily, DocMode docMode, MVOEntry mvo = null)
		{
			// The loader comes from the explicit pacType argument, not from productFamily. The
			// optional mvo is passed through as given, including null.
			return BLLoaderFactory.Instance.GetBlLoader(pacType).OpenBLDocument(config, productFamily, docMode, mvo);
		}

		public IBLDocument UpdateBLDocument(
			PACType pacType,
			IBLDocument doc,
			DBNode dbNode)
		{
			// The loader is chosen by the pacType argument, not by the document's ProductLine.
			return BLLoaderFactory.Instance.GetBlLoader(pacType).UpdateBLDocument(doc, dbNode);
		}

		/// <summary>
		/// Builds the configuration structure, appends the default radio structure, then checks the
		/// top-level GeneralSettings recset. If the recset, its DefRecord or the Children array is
		/// missing, a message goes into the StringBuilder but is never logged or thrown. An empty
		/// Children array is logged to Exception_Logger with the document and DefRecord hash codes.
		/// In every case the document is returned.
		/// </summary>
		public IBLDocument CreateStructureOfRadioAndConfiguration(
			ProductFamily productFamily,
			MVOEntry mvoEntry,
			bool isForCompile)
		{
			// Declared outside the try so the catch can dispose a document that was built before a
			// later step failed.
			IBLDocument document = null;
			try
			{
				var stpw = new EnStopwatch();

				stpw.Start();
				document = this.CreateDefaultConfigurationStructure(productFamily, mvoEntry, isForCompile);
				stpw.Stop();

				// The returned document is not kept; the next steps keep working on document.
				this.AppendDefaultRadioStructure2Configuration(document, mvoEntry);
				const string Call = "CreateStructureOfRadioAndConfiguration";
				var doc = document;
				IRecSet generalSettingsRecset = doc.Root.GetRecSetOfTopLevel("GeneralSettings");

				var exceptionInfo = new StringBuilder();
				// The conditions are ordered so each member is read only after the earlier checks
				// proved its owner non-null.
				if (generalSettingsRecset == null || (generalSettingsRecset as IRecSetInternal).DefRecord == null || (generalSettingsRecset as IRecSetInternal).DefRecord.Children == null)
				{
					exceptionInfo.AppendLine("After " + Call + ", GeneralSettings structure incorrect.");
				}
				else if ((generalSettingsRecset as IRecSetInternal).DefRecord.Children.Length == 0)
				{
					// For example, a DefRecord whose Children has Length 0 reaches this branch,
					// and the log line holds both hash codes in invariant culture.
					exceptionInfo.AppendLine("After " + Call + ", GeneralSettings.DefRecord has no Children. ");
					exceptionInfo.AppendFormat(
						CultureInfo.InvariantCulture,
						"Doc hash: '{0}'. DefRecord hash: '{1}'",
						doc.GetHashCode(),
						(generalSettingsRecset as IRecSetInternal).DefRecord.GetHashCode());

					var exceptionDetails = exceptionInfo.ToString();
					var logger = BlLogManager.GetLogger("Exception_Logger");
					logger.Error(Call, exceptionDetails);
				}

				// A document with a faulty GeneralSettings structure is still returned here; the
				// check above only reports it.
				return doc;
			}
			catch
			{
				// Disposal happens only if CreateDefaultConfigurationStructure returned a
				// document. The bare throw rethrows the original exception with its stack trace.
				if (document != null)
				{
					document.Dispose();
				}
				throw;
			}
		}

		/// <summary>
		/// Generates the configuration with a null MVO, appends radio records with the given MVO,
		/// then applies that MVO with Test_CommitChangeForTest. CreateDefaultFullDocument instead
		/// uses the MVO read back from the document and ActionTypes.Change.
		/// </summary>
		public IBLDocument TestApplyMVOForCompile(ProductFamily productFamily, MVOEntry mvoEntry)
		{
			PACType pacType = productFamily.Convert();
			IBLDocument config = BLLoaderFactory.Instance.GetBlLoader(pacType)
				.GenerateDefaultConfiguration(productFamily, null, false);
			IBLDocument doc = this.AppendDefaultRadioRecord2Configuration(config, mvoEntry);
			IBLDocument compilableDoc = MVOHandlerFactory.Instance().GetMvoHanlder(pacType).ApplyMVO(doc, mvoEntry, ActionTypes.Test_CommitChangeForTest);

			// Construct mode begins on the handler's returned document, which is also the value
			// returned.
			DocumentFactorySingleTon.Factory.BeginConstructDocument(compilableDoc);
			return compilableDoc;
		}

		/// <summary>
		/// pacType both selects the loader and is passed to it as the argument.
		/// </summary>
		public List<string> RetreiveSetsList(PACType pacType)
		{
			return BLLoaderFactory.Instance.GetBlLoader(pacType)
				.RetrieveSharedSetList(pacType);
		}

		/// <summary>
		/// Same loader call as the first step of CreateDefaultFullDocument, except that
		/// isForCompile comes from the caller.
		/// </summary>
		public IBLDocument CreateDefaultConfigurationStructure(
			ProductFamily productFamily,
			MVOEntry mvoEntry,
			bool isForCompile)
		{
			PACType pacType = productFamily.Convert();
			IBLDocument doc = BLLoaderFactory.Instance.GetBlLoader(pacType)
				.GenerateDefaultConfigurationStructure(productFamily, mvoEntry, isForCompile);
			return doc;
		}

		/// <summary>
		/// Passes true where CreateDefaultConfiguration passes false; the rest is identical.
		/// </summary>
		public IBLDocument CreateMaxConfiguration(ProductFamily productFamily, MVOEntry mvoEntry)
		{
			PACType pacType = productFamily.Convert();
			return BLLoaderFactory.Instance.GetBlLoader(pacType)
				.GenerateDefaultConfiguration(productFamily, mvoEntry, true);
		}

		public IBLDocument ApplyMVO(IBLDocument doc, MVOEntry mvoEntry, ActionTypes actionType = ActionTypes.Change)
		{
			// Compiler-mode documents are rejected before any loader work. nameof gives the
			// message "DocMode is Compiler", formatted in invariant culture.
			if (doc.DocMode == DocMode.Compiler)
			{
				throw new LegacyCommonException(
					CommonErrorCode.InternalErrorCode,
					FormattableString.Invariant($"{nameof(doc.DocMode)} is {DocMode.Compiler}"));
			}
			
			PACType pacType = doc.ProductLine.Convert();

			// The virtual radio info structure is appended before the MVO is applied, and both
			// steps use the PACType from the document's ProductLine.
			BLLoaderFactory.Instance.GetBlLoader(pacType).AppendVirtualRadionInfoStructure(doc, mvoEntry);

			return MVOHandlerFactory.Instance().GetMvoHanlder(pacType).ApplyMVO(doc, mvoEntry, actionType);
		}

		public List<string> GetPCIFields(IBLDocument doc, MVOEntry mvo)
		{
			PACType pacType = doc.ProductLine.Convert();
			return MVOHandlerFactory.Instance().GetMvoHanlder(pacType).GetPCIFields(doc, mvo);
		}

		public List<KeyValuePair<string, bool>> GetPCIFieldsByFirmware(
			IBLDocument doc,
			MVOEntry mvo,
			string firmwareVersion)
		{
			PACType pacType = doc.ProductLine.Convert();
			return
				MVOHandlerFactory.Instance().GetMvoHanlder(pacType).GetPCIFieldsByFirmware(
					doc,
					mvo,
					firmwareVersion);
		}

		/// <summary>
		/// Always uses ActionTypes.Change, while ApplyMVO lets the caller choose the action type.
		/// </summary>
		public IRecSet ApplyMVORecSet(PACType pacType, IRecSet recSet, MVOEntry mvo)
		{
			
			return MVOHandlerFactory.Instance().GetMvoHanlder(pacType).ApplyMVORecSet(
				recSet,
				mvo,
				ActionTypes.Change);
		}

		public IList<string> GetProductIdentifierList(
			ProductFamily productFamily,
			BLVersion version,
			RegionName region)
		{
			PACType pacType = productFamily.Convert();
			return MVOHandlerFactory.Instance().GetMvoHanlder(pacType).GetProductIdentifierList(
				productFamily,
				version,
				region);
		}

		public IList<BLVersion> GetSupportedVersions(ProductFamily productFamily)
		{
			PACType pacType = productFamily.Convert();
			return MVOHandlerFactory.Instance().GetMvoHanlder(pacType).GetSupportedVersions(productFamily);
		}

		public IList<string> GetModelNumberList(
			ProductFamily productFamily,
			BLVersion version,
			string productIdentifier,
			RegionName region)
		{
			PACType pacType = productFamily.Convert();
			return MVOHandlerFactory.Instance().GetMvoHanlder(pacType).GetModelNumberList(
				productFamily,
				version,
				productIdentifier,
				region);
		}

		public List<HOption> GetAvailableOptions(
			ProductFamily productFamily,
			BLVersion version,
			string modelNumber,
			RegionName region)
		{
			PACType pacType = productFamily.Convert();
			// Only family, version, model number and region are set; every other MVOEntry member
			// keeps its default value when the handler sees it.
			var mvo = new MVOEntry
			{
				Productfamily = productFamily,
				Version = version,
				ModelNumber = modelNumber,
				Region = region
			};
			return MVOHandlerFactory.Instance().GetMvoHanlder(pacType)
				.GetAvailableOptions(mvo);
		}

		public Dictionary<string, string> GetOptionsFieldName(string modelNumber, string flashCode)
		{
			// Always uses the handler for PACType.ASTRO, whatever the model number or flash code.
			return MVOHandlerFactory.Instance().GetMvoHanlder(PACType.ASTRO)
				.GetOptionsFieldName(modelNumber, flashCode);
		}

		public List<HOption> GetAvailableFeatureList(MVOEntry mvoEntry)
		{
			// The PACType comes from the entry's own family, so mvoEntry must not be null.
			PACType pacType = mvoEntry.Productfamily.Convert();

			return MVOHandlerFactory.Instance().GetMvoHanlder(pacType)
				.GetAvailableFeatureList(mvoEntry);
		}

		public List<HOption> GetAvailableFeatureList(
			ProductFamily productFamily,
			BLVersion version,
			string modelNumber,
			RegionName region,DeviceInfo devInfo)
		{
			PACType pacType = productFamily.Convert();
			var mvo = new MVOEntry
			{
				Productfamily = productFamily,
				Version = version,
				ModelNumber = modelNumber,
				Region = region
			};
			// Builds the same partial MVOEntry as GetAvailableOptions and also passes devInfo to
			// the handler.
			return MVOHandlerFactory.Instance().GetMvoHanlder(pacType)
				.GetAvailableFeatureList(mvo,devInfo);
		}


		public IDictionary<string, string> GetSetFullPath(PACType pacType)
		{
			return BLLoaderFactory.Instance.GetBlLoader(pacType).GetSetFullPath();
		}

		public IReadOnlyList<ConsMethodInfo> RetrievePerSetDepMethodInfo(PACType pacType, string setName)
		{
			// This method and the next two use LoaderForTestInstance rather than GetBlLoader to
			// reach per-set constraint data.
			return BLLoaderFactory.Instance.LoaderForTestInstance(pacType).RetrievePerSetDepMethodInfo(setName);
		}

		public IList<string> RetrieveSplitLogicData(PACType pacType, string setName)
		{
			return BLLoaderFactory.Instance.LoaderForTestInstance(pacType).RetrieveSplitLogicMethodInfo(setName);
		}

		public ConsMethodInfo GetConsMethodInfo(string TestClass, string TestConstraint, PACType _PacType)
		{
			return BLLoaderFactory.Instance.LoaderForTestInstance(_PacType).GetConsMethodInfo(TestClass, TestConstraint);
		}

		public IDictionary<string, IDictionary<string, IList<KeyValuePair<string, ConsMethodInfo>>>>
			GetConstraintMap(PACType _PACType)
		{
			return BLLoaderFactory.Instance.LoaderForTestInstance(_PACType).GetConstraintMap();
		}

		public string RetreiveErrorMessages()
		{
			// Reads the shared MemoryErrorLog; this class keeps no error state of its own.
			return MemoryErrorLog.Instance.RetrieveErrorMessage();
		}

		/// <summary>
		/// This overload passes null where the ICPDocument overload passes the earlier PBA, and
		/// lets the caller turn off the spell check.
		/// </summary>
		public PbaObject Compile(IBLDocument doc, bool runSpellCheck = true)
		{
			return CompileServiceSingleton.Instance.Compile(doc, null, runSpellCheck);
		}
        public PbaObject Compile(ICPDocument doc, PbaObject original_Pba, DeviceInfo original_DeviceInfo)
		{
			return CompileServiceSingleton.Instance.Compile(doc, original_Pba, original_DeviceInfo);
		}

		public IBLDocument Decompile(IBLDocument doc, PbaObject pba, DeviceInfo devInfo, Boolean checkFieldExistence = true)
		{
			DocumentFactorySingleTon.Factory.BeginConstructDocument(doc);
			IBLDocument result = CompileServiceSingleton.Instance.Decompile(doc, pba, devInfo, checkFieldExistence);
			// Edit mode is begun only when the result is not already in it, so BeginEditDocument
			// is not called on a result that is already editable.
			if (!result.IsEditMode)
			{
				DocumentFactorySingleTon.Factory.BeginEditDocument(result);
			}
			return result;
		}

		public ICPDocument Decompile(ProductFamily productFamily, PbaObject pba, DeviceInfo devInfo)
		{
			return CompileServiceSingleton.Instance.Decompile(productFamily, pba, devInfo);
		}

		public string ConvertPBA2XML(PbaObject pba, ProductFamily productFamily, DeviceInfo devInfo)
		{
			return CompileServiceSingleton.Instance.ConvertPBA2XML(pba, productFamily, devInfo);
		}

		public Radio ConvertPBA2EM(PbaObject pba, ProductFamily productFamily, DeviceInfo devInfo)
		{
			// Imports with no password required and the family cast to its Int32 value. The radio
			// is EMRadio's key; its value becomes the working codeplug, whose Configuration is
			// then set from ConfigColumn.
			ResultOfImportPBA resu = CompileIntegration.SingleInstance.ImportPBA(pba, devInfo, new ImportParameter() { IsPasswordRequired = false }, (Int32)productFamily, true);
			Radio result = resu.EMRadio.Key;
			result.WorkingCodeplug = resu.EMRadio.Value;
			result.WorkingCodeplug.Configuration = resu.ConfigColumn;
			// Only the Radio is returned, so the unpacked document is disposed here when the
			// import produced one.
			if (resu.UnpackedDoc != null)
			{
				resu.UnpackedDoc.Dispose();
			}
			return result;
		}

		public SpellCheckResult SpellCheck(IBLDocument doc)
		{
			return CompileServiceSingleton.Instance.SpellCheck(doc, false);
		}

		public List<ValidationFieldsItem> PopulateValidationFields(List<ValidationInformation> ValidationInforList, ProductFamily productFamily, Pritatro.Common.Communication.Pba.PbaObject Pba, DeviceInfo devInfo)
		{
			return CompileServiceSingleton.Instance.PopulateValidationFields(ValidationInforList, productFamily, Pba, devInfo);
		}

		public List<DataBlockType> GetDataBlockTypeList(ProductFamily productFamily, BLVersion blVersion)
		{
			return CompileServiceSingleton.Instance.GetDataBlockTypeList(productFamily, blVersion);
		}

		public List<ICPFieldData> ExtractFieldValueFromPBA(ProductFamily productFamily, Pritatro.Common.Communication.Pba.PbaObject pba, string fieldName, DeviceInfo devInfo)
		{
			return CompileServiceSingleton.Instance.ExtractFieldValueFromPBA(productFamily, pba, fieldName, devInfo);
		}

		public MVOEntry GenerateMVOEntryFromPBA(PbaObject pba, ProductFamily productFamily, DeviceInfo devInfo)
		{
			return CompileServiceSingleton.Instance.GenerateMVOEntryFromPBA(pba, productFamily, devInfo);
		}

		public DBNode GetStructureHeader(PACType pacType, string setName)
		{
			return BLLoaderFactory.Instance.GetBlLoader(pacType).GetStructureHeader(setName);
		}

		public IBLDocument AppendDefaultRadioStructure2Configuration(IBLDocument docOfConfig, MVOEntry mvoEntry)
		{
			if (docOfConfig.DocMode == DocMode.Compiler)
			{
				throw new LegacyCommonException(
					CommonErrorCode.InternalErrorCode,
					FormattableString.Invariant($"{nameof(docOfConfig.DocMode)} is {DocMode.Compiler}"));
			}
			
			var pacType = docOfConfig.ProductLine.Convert();

			return BLLoaderFactory.Instance.GetBlLoader(pacType).AppendDefaultRadioStructure2Configuration(docOfConfig, mvoEntry);
		}

		/// <summary>
		///     under AppendDefaultRadioStructure, it need 2 params, 1 for mvo, 1 for dblogic,then it can add virtual record and
		///     records.
		///     but some situation, we don't have dblogic, then it need mvo
		///     to append virtual records and records.
		///     it will only work if the structure is constructed by appendradiostructurewithoutmvo
		/// </summary>
		public IBLDocument AppendDefaultRadioRecord2Configuration(
			IBLDocument docOfConfig,
			MVOEntry mvoEntry)
		{
			if (docOfConfig.DocMode == DocMode.Compiler)
			{
				throw new LegacyCommonException(
					CommonErrorCode.InternalErrorCode,
					FormattableString.Invariant($"{nameof(docOfConfig.DocMode)} is {DocMode.Compiler}"));
			}

			PACType pacType = docOfConfig.ProductLine.Convert();

			BLLoaderFactory.Instance.GetBlLoader(pacType)
				.AppendDefaultRadioRecord2Configuration(docOfConfig, mvoEntry);

			// Version and timing fields are updated on the same document after the records are
			// appended. The method returns its input, not a new document.
			RadioDataTransporter.CreateInstance(pacType).UpdateVersionAndTimingFieldsOfRadio_WhileNewDefault(docOfConfig);
			return docOfConfig;
		}

		public Dictionary<IRecord, OptionsCollection> EvalutationMinimumOptionPerRecord(
			PACType pacType,
			IList<IRecord> records)
		{
			// A null or empty list returns a new empty dictionary without looking up a handler;
			// the next method follows the same rule.
			if (records == null
				|| !records.Any())
			{
				return new Dictionary<IRecord, OptionsCollection>();
			}
			return MVOHandlerFactory.Instance().GetMvoHanlder(pacType).EvalutationMinimumOptionPerRecord(
				records);
		}

		public Dictionary<IRecord, IOptionMismatchDetails> EvalutationMinimumOptionPerRecordWithDetails(
			PACType pacType,
			IList<IRecord> records)
		{
			if (records == null
				|| !records.Any())
			{
				return new Dictionary<IRecord, IOptionMismatchDetails>();
			}
			return MVOHandlerFactory.Instance().GetMvoHanlder(pacType).EvalutationMinimumOptionPerRecordWithDetails(
				records);
		}

		public List<string> GetMessageForMismatchedOptions(
			IBLDocument doc,
			List<ASTRO_OptionIDs> mismatchedOptionIds)
		{
			// This check comes before the Compiler-mode check, so an empty or null id list returns
			// an empty list even for a Compiler-mode or null doc.
			if (mismatchedOptionIds == null
				|| !mismatchedOptionIds.Any())
			{
				return new List<string>();
			}

			if (doc.DocMode == DocMode.Compiler)
			{
				throw new LegacyCommonException(
					CommonErrorCode.InternalErrorCode,
					FormattableString.Invariant($"{nameof(doc.DocMode)} is {DocMode.Compiler}"));
			}
			PACType pacType = doc.ProductLine.Convert();
			return MVOHandlerFactory.Instance().GetMvoHanlder(pacType).GetMessageForMismatchedOptions(
				doc,
				mismatchedOptionIds);
		}

		public List<string> RetrieveMandantorySets(PACType pacType)
		{
			return BLLoaderFactory.Instance.GetBlLoader(pacType).RetrieveMandantorySets();
		}

		public List<IField> RetrieveMandantoryFields(PACType pacType, List<IRecord> records)
		{
			return BLLoaderFactory.Instance.GetBlLoader(pacType).RetrieveMandantoryFields(records);
		}

		public Dictionary<string, List<string>> RetrieveDependSets(PACType curPac, List<string> setNameLst)
		{
			// A null or empty set list returns an empty dictionary without a loader lookup.
			if (setNameLst == null || !setNameLst.Any())
			{
				return new Dictionary<string, List<string>>();
			}

			return BLLoaderFactory.Instance.GetBlLoader(curPac).RetrieveDependSets(setNameLst);
		}

		public string RetrieveTypeField(string setName, PACType curPac)
		{
			// A null or empty setName returns string.Empty without a loader lookup.
			if (string.IsNullOrEmpty(setName))
			{
				return string.Empty;
			}

			return BLLoaderFactory.Instance.GetBlLoader(curPac).RetrieveTypeField(setName);
		}

		public KeyValuePair<string, IList<string>> GetTypesOfTopSetInSetMode(
			string setName,
			PACType pacType,
			bool bNeedPrecheck = false)
		{
			// Finds the top set that holds setName, builds that set's default structure, and
			// searches it for setName's recset with a structure-only visit.
			string topSet = OperationFactory.Instance.GetTopSetName(pacType, setName);

			// The temporary document is disposed when this block ends, after GetAvailableWeakTypes
			// has run on its recset.
			using (IBLDocument doc = this.CreateDefStructureOfSet(topSet, pacType))
			{
				var setNames = new List<string>();
				setNames.Add(setName);
				IRecSet bridgeRecSet = null;
				using (FindSpecifiedRecSetsVisitor visitor = new FindSpecifiedRecSetsVisitor(setNames))
				{
					doc.Root.AcceptStructureOnly(visitor);

					// Only one name was requested, so the first collected recset is used as the
					// set to query.
					bridgeRecSet = visitor.BLRecsets[0];
				}
				return bridgeRecSet.GetAvailableWeakTypes(bNeedPrecheck);
			}
		}

		public List<IRecSet> FindRecSetByName(IBLDocument doc, List<string> setNames)
		{

			using (var visitor = new FindSpecifiedRecSetsVisitor(setNames))
			{
				// Walks structure only, with no record data, and returns the recsets the visitor
				// gathered for the given names.
				doc.Root.AcceptStructureOnly(visitor);
				return visitor.BLRecsets;
			}
		}

		public string GetBlockNameByType(ProductFamily productFamily, Pritatro.Common.Communication.Pba.PbaObject pba, int BlockType)
		{
			return CompileServiceSingleton.Instance.GetBlockNameByType(productFamily, pba, BlockType);
		}

		public List<String> GetSynchronizationBlockList(ProductFamily productFamily, Pritatro.Common.Communication.Pba.PbaObject pba, string blockName)
		{
			return CompileServiceSingleton.Instance.GetSynchronizationBlockList(productFamily, pba, blockName);
		}

		public ICPFieldData GeneralGetFieldValueFromBlockData(
			byte[] block,
			string fieldName,
			ProductFamily productFamily,
			string CPLayoutVersion)
		{
			// Offset zero, so reading starts at the beginning of the block;
			// GetFieldValueFromBlockData lets the caller choose the offset.
			int Blockoffset = 0;
			return CompileServiceSingleton.Instance.GetFieldValueFromBlockData(block, fieldName, Blockoffset, productFamily, CPLayoutVersion);
		}

		public ICPFieldData GetFieldValueFromBlockData(
			byte[] block,
			string fieldName,
			int Blockoffset,
			ProductFamily productFamily,
			string CPLayoutVersion)
		{
			return CompileServiceSingleton.Instance.GetFieldValueFromBlockData(block, fieldName, Blockoffset, productFamily, CPLayoutVersion);
		}

		public byte[] GetBlockDataFromFieldList(List<KeyValuePair<string, object>> FieldList,ProductFamily productFamily,string CPLayoutVersion)
		{
			return CompileServiceSingleton.Instance.GetBlockDataFromFieldList(FieldList, productFamily, CPLayoutVersion);
		}

		public MVOEntry GetMVOEntryFromBLDocument(IBLDocument doc)
		{
			return MVOHandlerFactory.Instance().GetMvoHanlder(doc.ProductLine.Convert()).GetMVOEntryFromBLDocument(doc);
		}

		public UpdatedData FillMissedConfigurationRecords(Configuration config, ProductFamily productFamily, MVOEntry mvo, ActionTypes actionType)
		{
			PACType pacType = productFamily.Convert();
			return BLLoaderFactory.Instance.GetBlLoader(pacType).FillMissedConfigurationRecords(config, productFamily, mvo, actionType);
		}

		public object GetFieldCPValueFromBLDocument(IBLDocument Doc, string FieldPath)
		{
			return CompileServiceSingleton.Instance.GetFieldCPValueFromBLDocument(Doc, FieldPath);
		}

		public List<string> GetFPSFieldsName(PACType pacType, MVOEntry mvoEntry, BLVersion codeplugVersion)
		{
			return MVOHandlerFactory.Instance().GetMvoHanlder(pacType).GetFPSFieldsName(mvoEntry, codeplugVersion);
		}

		public List<HOption> GetFPSEnabledOptions(PACType pacType, MVOEntry mvoEntry, Dictionary<string, string> fpsFieldsValue)
		{
			return MVOHandlerFactory.Instance().GetMvoHanlder(pacType).GetFPSEnabledOptions(mvoEntry, fpsFieldsValue);
		}

		public DeviceInfo GenerateDeviceInfofromBLDocument(Core.Interface.IBLDocument doc)
		{
			PACType pacType = doc.ProductLine.Convert();
			return RFHandlerFactory.Instance().GetCMDBLLLogicManager(pacType).GenerateDeviceInfofromBLDocument(doc);
		}

		public bool RequirePBAUnpackProcess(ProductFamily productFamily)
		{
			PACType pacType = productFamily.Convert();
			return RFHandlerFactory.Instance().GetCMDBLLLogicManager(pacType).RequireUnpackCodeplug(productFamily);
		}

		public bool RequirePBAPackProcess(ProductFamily productFamily)
		{
			PACType pacType = productFamily.Convert();
			return RFHandlerFactory.Instance().GetCMDBLLLogicManager(pacType).RequirePackCodeplug(productFamily);
		}

		public void ProcessNotRequireUnpackCodeplug(ResultOfImportPBA result, PbaObject pba, ProductFamily productFamily, KeyValuePair<Radio, Codeplug>? EMRadioOnServer)
		{
			PACType pacType = productFamily.Convert();
			RFHandlerFactory.Instance().GetCMDBLLLogicManager(pacType).ProcessNotRequireUnpackCodeplug(result, pba, productFamily, EMRadioOnServer);
		}

		public IBLDocument CloneDocument(IBLDocument srcDoc)
		{
			return DocumentFactorySingleTon.Factory.CloneDocument(srcDoc);
		}

		public void SetApplicationLicenses(IList<string> appLicensesID)
		{
			HostApplicationHandlerSingleton.SetApplicationLicenses(appLicensesID);
		}

		public List<KeyValuePair<int, KeyValuePair<int, int>>> GetDynamicBlockSizeList(ProductFamily productFamily, string version)
		{
			return CompileServiceSingleton.Instance.GetDynamicBlockSizeList(productFamily, version);
		}

		public MTFData GetFieldDescByMVO(
			IField field,
			MVOEntry mvoEntry)
		{
			var pacType = mvoEntry.Productfamily.Convert();

			// Builds a one-entry map from recset name to field name.
			Dictionary<string, string> dicRecord2Field = new Dictionary<string, string>() { { field.RecSet.Name, field.Name } };

			// The handler's result is read with the key "RecSet.Field". For example, recset "Zone"
			// and field "Name" give the key "Zone.Name".
			string key = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", field.RecSet.Name, field.Name);
			return MVOHandlerFactory.Instance().GetMvoHanlder(pacType).GetMTFData(dicRecord2Field, mvoEntry)[key];
		}

		public IBLDocument CreateDefaultFullDocument(ProductFamily productFamily, MVOEntry mvoEntry,bool forTest=false)
		{
			PACType pacType = productFamily.Convert();

			// create configuration only with default set and record
			var config = BLLoaderFactory.Instance.GetBlLoader(pacType)
				.GenerateDefaultConfigurationStructure(productFamily, mvoEntry, false);

			// append radio structure based on the configurtion
			var doc = this.AppendDefaultRadioRecord2Configuration(config, mvoEntry);

			// get the mvo
			MVOEntry newMVOEntry = MVOHandlerFactory.Instance().GetMvoHanlder(productFamily.Convert())
				.GetMVOEntryFromBLDocument(doc);

			// check if there is any difference
			if (!forTest && this.IsDifferent(mvoEntry, newMVOEntry))
			{
				// A mismatch is only logged to Constructor_Logger; processing continues. When
				// forTest is true the comparison is skipped.
				const string Msg = "Generated configuration's MVO is different with the input MVO";
				var logger = BlLogManager.GetLogger("Constructor_Logger");
				logger.Error(
					Msg,
					FormattableString.Invariant($"{mvoEntry} != {newMVOEntry}"));
			}

			// apply mvo to radio
			var compilableDoc = MVOHandlerFactory.Instance().GetMvoHanlder(pacType).ApplyMVO(
				doc,
				newMVOEntry,
				ActionTypes.Change);

            // The MVO applied above is the one read back from the document, not the input MVO.
            // Construct mode then begins on the handler's result, which is returned.
            DocumentFactorySingleTon.Factory.BeginConstructDocument(compilableDoc);
			return compilableDoc;
		}

		/// <summary>
		/// Returns true when MVOEntry.IsEqual reports the two entries as unequal.
		/// </summary>
		private bool IsDifferent(MVOEntry mvoEntry, MVOEntry newMVOEntry)
		{
			// don't care productionIdentifier
			return !MVOEntry.IsEqual(mvoEntry, newMVOEntry);
		}
	}
}
