using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using BL.Compile.Interface;
using BL.Compile.Interface.DataContract;
using BL.Core.Interface;
using BL.RadioDataHandler.Interface;
using BL.Constructor.Interface;
using BL.Constructor.Interface.Object;

namespace BL.Operations.Interface
{
	/// <summary>
	/// A internal utility interface that provides some internal functionality.
	/// Standard or OEM devs should not call this interface directly.
	/// </summary>
	public interface IBLOperationInternalUtility
	{
		/// <summary>
		/// CreateDefaultConfiguration
		/// Create Business Layer's Configuration(MDM/DDM-4/DDM-8) document with all default data.
		/// </summary>
		/// <param name="productFamily">The product family.</param>
		/// <param name="mvoEntry">The mvo entry contains radio model number, product identifier, and BL version.</param>
		/// <returns></returns>
		IBLDocument CreateDefaultConfiguration(ProductFamily productFamily, MVOEntry mvoEntry);

		/// <summary>
		/// CreateDefStructureOfSet
        /// create default structure of the specified set
		/// </summary>
		/// <param name="setName"></param>
		/// <param name="pacType"></param>
		/// <returns></returns>
		IBLDocument CreateDefStructureOfSet(string setName, PACType pacType);

		/// <summary>
		/// GetBlankBusinessModel
		/// A blank document contains Business Code default data.
		/// </summary>
		/// <param name="productFamily">The product family.</param>
		/// <returns></returns>
		IBLDocument GetBlankBusinessModel(ProductFamily productFamily);

		/// <summary>
		/// OpenBLDocument
		/// Get a Business Layer document from an EM Configuration of the input type with data in whole the configuration.
		/// </summary>
		/// <param name="pacType">Configuration type of of the configuration parameter.</param>
		/// <param name="config">The configuration of database that contains configuration data</param>
		/// <param name="productFamily">The product family.</param>
		/// <param name="docMode">Radio Model, Configuration Model, or Extreme Configuration Model</param>
		/// <param name="mvo">The mvo entry (Optional)</param>
		/// <returns></returns>
		IBLDocument OpenBLDocument(PACType pacType, Configuration config, ProductFamily productFamily, DocMode docMode, MVOEntry mvo = null);

		/// <summary>
		/// UpdateBLDocument
		/// update Business Layer Document
		/// </summary>
		/// <param name="pacType"></param>
		/// <param name="doc"></param>
		/// <param name="dbNode"></param>
		/// <returns></returns>
		IBLDocument UpdateBLDocument(PACType pacType, IBLDocument doc, DBNode dbNode);

		/// <summary>
		/// Create default structure of the dependent object of radio and configuration, mostly is for Compiler team and Radio Model
		/// </summary>
		IBLDocument CreateStructureOfRadioAndConfiguration(ProductFamily productFamily, MVOEntry mvoEntry, bool isForCompile);

		/// <summary>
		/// TestApplyMVOForCompile
        /// a temp interface for Compiler use. 
		/// </summary>
        /// <param name="productFamily">The product family.</param>
        /// <param name="mvoEntry">The mvo entry.</param>
        /// <returns>IBLDocument.</returns>
		IBLDocument TestApplyMVOForCompile(ProductFamily productFamily, MVOEntry mvoEntry);

		/// <summary>
		/// RetreiveSetsList
		/// get all set names of the specified configuration type
		/// </summary>
		/// <param name="pacType"></param>
		/// <returns></returns>
		List<string> RetreiveSetsList(PACType pacType);

		/// <summary>
		/// Create default structure of the specified configuration type, for Compiler
		/// </summary>
		/// <returns></returns>
		IBLDocument CreateDefaultConfigurationStructure(ProductFamily productFamily, MVOEntry mvoEntry, bool isForCompile);

		/// <summary>
		/// Create default maximum configuration. The sets are all together with an unknown equipped option and non-equipped options. 
		/// In the maximum configuration, all sets are configured.
		/// </summary>
		/// <param name="productFamily"></param>
		/// Mvo for each product family and platform/Flash
		/// <param name="mvoEntry"></param>
		IBLDocument CreateMaxConfiguration(ProductFamily productFamily, MVOEntry mvoEntry);
		
		/// <summary>
		/// generate configuration document with fieldValues
		/// </summary>
		/// <param name="doc"> doc is a configuration document</param>
		/// <param name="mvoEntry"></param>
		/// whether contain default radio structure
		/// <param name="actionType"></param>
		/// <returns></returns>
		IBLDocument ApplyMVO(IBLDocument doc, MVOEntry mvoEntry, ActionTypes actionType = ActionTypes.AllCreation);

		/// <summary>
		/// GetPCIFields
        /// get the PCI fields name in full path format.
        /// The Fields have critical meaning. If any value of this field is changed, they will impact to all downstream data that depends on it.
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="mvo"> </param>
		/// <returns></returns>
		List<string> GetPCIFields(IBLDocument doc, MVOEntry mvo);

		/// <summary>
		/// get the synchronizing fields in full path along with it's flag for configuration display.GPT-4303
		/// </summary>
		/// <returns>list of keyvalue pair with synchronizing field path and flag</returns>
		List<KeyValuePair<string, bool>> GetPCIFieldsByFirmware(IBLDocument doc, MVOEntry mvo, string firmwareVersion);

    /// <summary>
    /// ApplyMVORecSet
		/// Create a separate record set with PCI constraints decided by the 'refresh' parameter.
    /// Normally used by compiler team
    /// </summary>
    /// <param name="pacType">Type of the pac.</param>
    /// <param name="recSet">The REC set.</param>
    /// <param name="mvo">The MVO.</param>
    /// <returns>IRecSet.</returns>
		IRecSet ApplyMVORecSet(PACType pacType, IRecSet recSet, MVOEntry mvo);

		/// <summary>
		/// GetProductIdentifierList
		/// get product identifiers by radio type, mdbr version and region
		/// </summary>
		IList<string> GetProductIdentifierList(ProductFamily productFamily, BLVersion version, RegionName region);

		/// <summary>
		/// GetSupportedMdbrVersions
		/// get platform versions of specified radio type
		/// </summary>
		/// <param name="productFamily">The product family.</param>
		IList<BLVersion> GetSupportedVersions(ProductFamily productFamily);

		/// <summary>
		/// GetModelNumbersList
		/// get product model numbers by radio type, platform version, product identifier and region
		/// </summary>
		IList<string> GetModelNumberList(ProductFamily productFamily, BLVersion version, string productIdentifier, RegionName region);

		/// <summary>
		/// GetAvailableOptions
		/// get available options by radio type, platform version, model number and region
		/// </summary>
		/// <param name="productFamily">The product family.</param>
		/// <param name="version">The version.</param>
		/// <param name="modelNumber">The model number.</param>
		/// <param name="region">The region.</param>
		/// <returns>List&lt;HOption&gt;.</returns>
		List<HOption> GetAvailableOptions(ProductFamily productFamily, BLVersion version, string modelNumber, RegionName region);


		/// <summary>
		/// Gets the options field name.
		/// </summary>
		/// <param name="modelNumber">The model number.</param>
		/// <param name="flashCode">The flash code.</param>
		/// <returns>System.String.</returns>
		Dictionary<string, string> GetOptionsFieldName(string modelNumber, string flashCode);

		/// <summary>
		/// GetAvailableFeatureList
		/// get available features
		/// </summary>
		/// <returns></returns>
		List<HOption> GetAvailableFeatureList(MVOEntry mvoEntry);

    	/// <summary>
		/// GetAvailableFeatureList
		/// get available features
		/// </summary>
		/// <returns></returns>
    	List<HOption> GetAvailableFeatureList(ProductFamily productFamily, BLVersion version, string modelNumber, RegionName region, DeviceInfo devInfo);
 
		/// <summary>
		/// Gets the set full path.
		/// </summary>
		/// <param name="pacType">Type of the pac.</param>
		/// <returns>IDictionary&lt;System.String, System.String&gt;.</returns>
		IDictionary<string, string> GetSetFullPath(PACType pacType);

		//================================================================================================
		// Get all methods that create dependent objects for testing getchanged record
		//================================================================================================
		/// <summary>
		/// Retrieves all methods that create "dependent objects" defined in the constructor's base set
		/// This is not defined explicitly in CreatedDependents TAG
		/// </summary>
		/// PAC Attibute CreatedDependents is explicit definition of method that creates dependent set (dependent set is a set that are
		/// not inherited from the base set and not the same as the set that creates themselves)
		/// This method also retrieves implicitly defined dependent set,  i.e. the methods that do not have PAC attribute CreatedDependents
		/// but its parameter that matches the base set data type
		/// <returns>list of methods (that creates dependent set of the base set)</returns>
		IReadOnlyList<ConsMethodInfo> RetrievePerSetDepMethodInfo(PACType pacType, string setName);

		//================================================================================================
		// Get all sets to be split into multiple sets based on split condition
		// Returns the complete expression (with all the R1|| R2|| ... Rn)
		//================================================================================================
		/// <summary>
		/// Retrieve all sets under that can be split into multiple sets (based on its value).
		/// The set that will be spit is defined at split logic method's PAC CreatedDependents
		/// Split condition is defined in the RecordAttr of the radio model repository (ie: RecordAttr[Value="0"] || RecordAttr[Value="1"] ...)
		/// In creating the set, the logic simply iterate thru each condition in the list. For example:
		/// <para>for example: Set SingleZoneData_SCAN will be split when there's a split logic defined </para>
		/// <para>if there is a split logic method that has PAC.CreatedDependents </para>
		/// <para>[PacCreatedDependent(CreatedDependentType.SplitLogic, new string[] { "SingleZoneData_SCAN" })] </para> 
		/// <para>ConstraintMethodInfo.TestConstraint = ""R1|| R2|| ... Rn" </para> 
		/// </summary>
		/// <returns>list of split logic methods</returns>
		IList<string> RetrieveSplitLogicData(PACType pacType, string setName);

		/// <summary>
		/// Get constraint method info (provides all the info of this method)
		/// </summary>
		/// <returns>list of constraint method info</returns>
		ConsMethodInfo GetConsMethodInfo(string TestClass, string TestConstraint, PACType _PacType);

		/// <summary>
		/// Get map of constraint method info (provides all the info of this method). For performance
		/// </summary>
		/// <returns>Constraint method info map</returns>
		IDictionary<string, IDictionary<string, IList<KeyValuePair<string, ConsMethodInfo>>>> GetConstraintMap(PACType _PACType);

		/// <summary>
		/// Gets error messages from internal error log.
		/// </summary>
		/// <returns>Return all the error messages generated by BL Operation, delimited by line break</returns>
		string RetreiveErrorMessages();

		//================================================================================================
		// Compiling functions
		//================================================================================================
		/// <summary>
		/// Compiles the specified doc.
		/// </summary>
		/// <param name="doc">The doc.</param>
		/// <returns>The Pba Object of the specified configuration type, product family and Dynamic Field Object</returns>
		/// <exception cref="BLCompilerCoreException"></exception>
		/// <exception cref="CompileSpellCheckFailedException"></exception>
		/// <exception cref="CompileFailedException"></exception>
		PbaObject Compile(IBLDocument doc, bool runSpellCheck = true);

		/// <summary>
		/// Decompiles the specified doc.
		/// </summary>
		/// <param name="doc">The doc.</param>
		/// <param name="pba">The pba.</param>
		/// <param name="devInfo">The device info.</param>
		/// <param name="checkFieldExistence">if set to <c>true</c> [check field existence].</param>
		/// <returns>IBLDocument.</returns>
		/// <exception cref="BL.Operations.Interface.Exceptions.CPOperationFailureDataException">pba.Version[0] == 0x00 && (devInfo == null || devInfo.Target_CalibrationVersion == 0)</exception>
		/// <exception cref="BL.Compile.Interface.Exceptions.BLCompilerCoreException">BL.Compiler Core has a problem with end user data format or parameters.;or;BL.Compiler Core has an internal problem.;or;BL.Compiler Core test has a problem.;or;Unknown error type exception.</exception>
		/// <exception cref="BLDecompileFailedException"></exception>
		IBLDocument Decompile(IBLDocument doc, PbaObject pba, DeviceInfo devInfo, bool checkFieldExistence = true);

	  /// <summary>
      /// Converts the pba to XML (ie: this xml can the be opened by Pritatro Operation assembly - OpenConfiguration from XML ).
      /// </summary>
      /// <param name="pba">The pba.</param>
      /// <param name="productFamily">The product family.</param>
	  /// <param name="devInfo">The device info.</param>
      /// <returns></returns>
      /// <exception cref="System.Exception"></exception>
	  /// <exception cref="InvaildBLDocumentOnServerExecption"></exception>
	  /// <exception cref="InternalOperationEngineExecption"></exception>
		  string ConvertPBA2XML(PbaObject pba, ProductFamily productFamily, DeviceInfo devInfo);

		  /// <summary>
		/// Converts the pba to em
		/// </summary>
		/// <param name="pba">The pba.</param>
		/// <param name="productFamily">The product family.</param>
		/// <param name="devInfo">The device info.</param>
		/// <returns></returns>
		/// <exception cref="System.Exception"></exception>
		Radio ConvertPBA2EM(PbaObject pba, ProductFamily productFamily, DeviceInfo devInfo);

		/// <summary>
		/// Spells the check.
		/// </summary>
		/// <param name="doc">The doc.</param>
		/// <returns>SpellCheckResult.</returns>
		/// <exception cref="BL.Compile.Interface.Exceptions.BLCompilerCoreException">BL.Compiler Core has a problem with end user data format or parameters.;or;BL.Compiler Core has an internal problem.;or;BL.Compiler Core test has a problem.;or;Unknown error type exception.</exception>
		SpellCheckResult SpellCheck(IBLDocument doc);

		/// <summary>
		/// Builds validation field items from the validation information list, reading values from
		/// the given PBA for the product family and device info. ICompileIntegration declares the
		/// same signature, so a class that implements both interfaces satisfies both with one
		/// method. Changing the parameter types here splits them into two members. The first
		/// parameter is named ValidationInforList here but ValidationInfoList in
		/// ICompileIntegration. A caller who passes it as a named argument must use the spelling of
		/// the interface type it calls through.
		/// </summary>
		List<ValidationFieldsItem> PopulateValidationFields(
			List<ValidationInformation> ValidationInforList, ProductFamily productFamily, PbaObject Pba, DeviceInfo devInfo);

		/// <summary>
		/// GetDataBlockTypeList
		/// </summary>
		/// <param name="productFamily">The product family.</param>
		/// <param name="blVersion"></param>
		/// <returns>List&lt;DataBlockType&gt;.</returns>
		List<DataBlockType> GetDataBlockTypeList(ProductFamily productFamily, BLVersion blVersion);

		/// <summary>
		/// Extracts the field value of configurations from PBA.
		/// </summary>
		/// <param name="productFamily">The product family.</param>
		/// <param name="pba">The pba.</param>
		/// <param name="fieldName">Name of the field.</param>
		/// <param name="devInfo">The device info.</param>
		/// <returns>List&lt;ICPFieldData&gt;.</returns>
		List<ICPFieldData> ExtractFieldValueFromPBA(ProductFamily productFamily, PbaObject pba, string fieldName, DeviceInfo devInfo);


		/// <summary>
		/// Generate MVO of config
		/// </summary>
		/// <param name="pba">The pba.</param>
		/// <param name="productFamily">The product family.</param>
		/// <param name="devInfo">The device info.</param>
		/// <returns></returns>
		MVOEntry GenerateMVOEntryFromPBA(PbaObject pba, ProductFamily productFamily, DeviceInfo devInfo);

		/// <summary>
		/// Compiles the specified CP document.
		/// </summary>
		/// <param name="doc">The doc.</param>
		/// <param name="original_Pba">The original pba.</param>
		/// <param name="original_DeviceInfo">The original device info.</param>
		/// <exception cref="System.ArgumentNullException">pba;doc parameter is null.</exception>
		/// <exception cref="System.ArgumentNullException">info</exception>
		/// <exception cref="System.ArgumentNullException">pba - pba parameter is null.\n</exception>
		/// 
		/// <exception cref="BL.Operations.Interface.Exceptions.BLCompilerCoreException">BL.Compiler Core has a problem with end user data format or parameters.;or;BL.Compiler Core has an internal problem.;or;BL.Compiler Core test has a problem.;or;Unknown error type exception.</exception>
		PbaObject Compile(ICPDocument doc, PbaObject original_Pba, DeviceInfo original_DeviceInfo);

		/// <summary>
		/// Decompiles the specified data block.
		/// </summary>
		/// <param name="productFamily">The product family.</param>
		/// <param name="pba">The pba.</param>
		/// <param name="devInfo">The information.</param>
		/// <returns>ICPDocument.</returns>
		ICPDocument Decompile(ProductFamily productFamily, PbaObject pba, DeviceInfo devInfo);

		//RHD to CPS
		/// <summary>
		/// Gets the structure header list from database.
		/// </summary>
		/// <param name="pacType">Type of the pac.</param>
		/// <param name="setName">The set name.</param>
		/// <returns>DBNode.</returns>
		DBNode GetStructureHeader(PACType pacType, string setName);

		/// <summary>
		/// Appends all radio structure into Default Configuration.
		/// </summary>
		/// <param name="docOfConfig">The document of configuration.</param>
		/// <param name="mvoEntry">The mvo entry.</param>
		/// <returns>IBLDocument.</returns>
		IBLDocument AppendDefaultRadioStructure2Configuration(IBLDocument docOfConfig, MVOEntry mvoEntry);

		/// <summary>
		/// Appends Radio Structure with all information based on the specific Product Identifier.
		/// </summary>
		/// <param name="docOfConfig">The document of configuration.</param>
		/// <param name="mvoEntry">The mvo entry.</param>
		/// <returns>IBLDocument.</returns>
		IBLDocument AppendDefaultRadioRecord2Configuration(IBLDocument docOfConfig, MVOEntry mvoEntry);

		/// <summary>
		/// an evaluation method which is for Compile integration - getting some a batch of minimum options. which is designed to group record into number of same 'minimum option' records.
		/// </summary>
		/// <param name="pacType"></param>
		/// <param name="records"></param>
		/// <returns>Minimum Options vs Radio</returns>
		Dictionary<IRecord, OptionsCollection> EvalutationMinimumOptionPerRecord(PACType pacType, IList<IRecord> records);

		/// <summary>
		/// return a minimum option dictionary per record, along with mismatched minimum option list per each record
		/// </summary>
		/// <param name="pacType">pac type</param>
		/// <param name="records">records</param>
		/// <returns>Min Option vs radio and mismatchedOption vs record</returns>
		Dictionary<IRecord, IOptionMismatchDetails> EvalutationMinimumOptionPerRecordWithDetails(PACType pacType, IList<IRecord> records);

		/// <summary>
		/// Gets the message for mismatched options.
		/// </summary>
		/// <param name="doc">The document.</param>
		/// <param name="mismatchedOptionIds">List of match witdh document and mismatched with radio.</param>
		/// <returns>String.</returns>
		List<string> GetMessageForMismatchedOptions(IBLDocument doc, List<ASTRO_OptionIDs> mismatchedOptionIds);

		/// <summary>
		/// Retrieves the mandantory sets under the specified PAC Type
		/// </summary>
		/// <returns></returns>
		List<string> RetrieveMandantorySets(PACType pacType);
		
		/// <summary>
		/// Retrieves the mandantory fields for the specified set of PAC Type and all the records in the set
		/// </summary>
		List<IField> RetrieveMandantoryFields(PACType pacType, List<IRecord> records);


		/// <summary>
		/// Retrieves all the Radio model sets (org/lbl) that depend on the specific set
		/// as covered in MTO 32a section 2.17
		/// </summary>
		Dictionary<string, List<string>> RetrieveDependSets(PACType curPac, List<string> setNameLst);

		/// <summary>
		/// Retrieves the type field of the specified set.
		///			Return "null" if the set had no type field.
		///			Return a field name value if the set has a type field
		/// Note: logic-wise, all sets except Admin_Info has a type field (under its PAC name)
		/// </summary>
		string RetrieveTypeField(string setName, PACType curPac);

		/// <summary>
		/// Returns:
		///	KEY =				Top set in set mode 
		///	VALUE.KEY =		PAC filter category name that the set is the root of
		///	VALUE.VALUE =	List of actual Type value of the set
		///	NOTE: VALUE could be "null"
		/// bNeedPrecheck - sets could have bag/table/type with null, we need pre-check to see whether these exist
		/// </summary>
		KeyValuePair<string, IList<string>> GetTypesOfTopSetInSetMode(string setName, PACType pacType, bool bNeedPrecheck = false);

		/// <summary>
		/// Returns the specified list of IRecSet based on a list of set names
		/// </summary>
		/// <returns>List of IRecSet</returns>
		List<IRecSet> FindRecSetByName(IBLDocument doc, List<string> setNames);

		/// <summary>
		/// Get the block name by block type
		/// </summary>
		/// <param name="productFamily">The current product family</param>
		/// <param name="pba">The parsed pba</param>
		/// <param name="BlockType">The block type</param>
		/// <returns>block name. Empty string if not found.</returns>
		string GetBlockNameByType(ProductFamily productFamily, PbaObject pba, int BlockType);

		/// <summary>
		/// Get a list of synchoronization block name in the same partition.
		/// </summary>
		/// <param name="productFamily">The product family.</param>
		/// <param name="pba">pba</param>
		/// <param name="blockName">The block name.</param>
		/// <returns>List of block name which contain ASTRO synchoronization Ids</returns>
		List<string> GetSynchronizationBlockList(ProductFamily productFamily, PbaObject pba, string blockName);

		/// <summary>
		/// Generals the get field value from block data.
		/// </summary>
		/// <param name="block">The block.</param>
		/// <param name="fieldName">Name of the field.</param>
		/// <param name="productFamily">The product family.</param>
		/// <param name="CPLayoutVersion">The cp layout version.</param>
		/// <returns>BL.Compile.Interface.ICPFieldData.</returns>
		ICPFieldData GeneralGetFieldValueFromBlockData(byte[] block, string fieldName, ProductFamily productFamily, string CPLayoutVersion);

		/// <summary>
		/// Gets the field value from block data.
		/// </summary>
		/// <param name="block">The block.</param>
		/// <param name="fieldName">Name of the field.</param>
		/// <param name="Blockoffset">The blockoffset.</param>
		/// <param name="productFamily">The product family.</param>
		/// <param name="CPLayoutVersion">The cp layout version.</param>
		/// <returns>BL.Compile.Interface.ICPFieldData.</returns>
		ICPFieldData GetFieldValueFromBlockData(byte[] block, string fieldName, int Blockoffset, ProductFamily productFamily, string CPLayoutVersion);

		/// <summary>
		/// Gets the block data from field list.
		/// </summary>
		/// <param name="FieldList">The field list.</param>
		/// <param name="productFamily">The product family.</param>
		/// <param name="CPLayoutVersion">The CPLayout version</param>
		/// <returns>System.Byte[].</returns>
		byte[] GetBlockDataFromFieldList(List<KeyValuePair<string, object>> FieldList, ProductFamily productFamily, string CPLayoutVersion);

		/// <summary>
		/// Gets the MVO entry from bl document.
		/// </summary>
		/// <param name="doc">The doc.</param>
		/// <returns>MVOEntry.</returns>
		MVOEntry GetMVOEntryFromBLDocument(IBLDocument doc);

		/// <summary>
		/// Fills the missed configuration records.
		/// </summary>
		/// <param name="config">The configuration.</param>
		/// <param name="productFamily">The product family.</param>
		/// <param name="mvo">The MVO.</param>
		/// <param name="actionType">Type of the action.</param>
		/// <returns>UpdatedData.</returns>
		UpdatedData FillMissedConfigurationRecords(Configuration config, ProductFamily productFamily, MVOEntry mvo, ActionTypes actionType = ActionTypes.None);

		/// <summary>
		/// Gets the cp value from BL document.
		/// </summary>
		/// <param name="Doc">The document.</param>
		/// <param name="FieldPath">The field path.</param>
		/// <returns>System.Object.</returns>
		object GetFieldCPValueFromBLDocument(IBLDocument Doc, string FieldPath);

		/// <summary>
        /// return a single FPS fields name if User select a product which do not support the FPS.
        /// return a list contains all FPS fields name if User select a product which have the FPS.
		/// </summary>
		/// <returns></returns>
		List<string> GetFPSFieldsName(PACType pacType, MVOEntry mvoEntry, BLVersion codeplugVersion);

		/// <summary>
		/// Gets the option enabled by component with Enhanced FPS support.
		/// </summary>
		/// <param name="pacType">Type of the pac.</param>
		/// <param name="mvoEntry">The mvo entry.</param>
		/// <param name="fpsFieldsValue">The FPS fields value.</param>
		/// <returns>Checked Options</returns>
		//GetFPSEnabledOptions() is for finding out whether the options enabled or not once the Compoent was changed.
		List<HOption> GetFPSEnabledOptions(PACType pacType, MVOEntry mvoEntry, Dictionary<String, String> fpsFieldsValue);

		/// <summary>
		/// Generates the device infofrom business layer document.
		/// </summary>
		/// <param name="doc">The document.</param>
		/// <returns>DeviceInfo.</returns>
		DeviceInfo GenerateDeviceInfofromBLDocument(IBLDocument doc);

		/// <summary>
		/// Require PBA unpack process
		/// </summary>
		/// <param name="productFamily">The product family.</param>
		/// <returns><c>true</c> if [require PBA unpack process] [the specified product family]; otherwise, <c>false</c>.</returns>
		bool RequirePBAUnpackProcess(ProductFamily productFamily);

		/// <summary>
		/// Require PBA pack process
		/// </summary>
		/// <param name="productFamily">The product family.</param>
		/// <returns><c>true</c> if [require PBA pack process] [the specified product family]; otherwise, <c>false</c>.</returns>
		bool RequirePBAPackProcess(ProductFamily productFamily);

		/// <summary>
		/// Process Client Pba Center side which not require unpack codeplug process 
		/// </summary>
		/// <param name="result">The result of import PBA operation.</param>
		/// <param name="pba">The PBA object.</param>
		/// <param name="productFamily">The product family.</param>
		/// <param name="EMRadioOnServer">The EM radio on server (Optional. Required for display in client.)</param>
		void ProcessNotRequireUnpackCodeplug(ResultOfImportPBA result, PbaObject pba, ProductFamily productFamily, KeyValuePair<Radio, Codeplug>? EMRadioOnServer);

		/// <summary>
		/// Clones the document.
		/// </summary>
		/// <param name="srcDoc">The source document.</param>
		/// <returns>IBLDocument.</returns>
		IBLDocument CloneDocument(IBLDocument srcDoc);

		/// <summary>
		/// query and set a installed app lics 
        /// </summary>
		/// <param name="appLicensesID">The app licenses.</param>
		void SetApplicationLicenses(IList<string> appLicensesID);

		/// <summary>
		/// Gets the dynamic size of the block.
		/// </summary>
		/// <param name="productFamily">The product family.</param>
		/// <param name="version">The CP layout version.</param>
		/// <returns>List&lt;KeyValuePair&lt;System.Int32, KeyValuePair&lt;System.Int32, System.Int32&gt;&gt;&gt;.</returns>
		List<KeyValuePair<int, KeyValuePair<int, int>>> GetDynamicBlockSizeList(ProductFamily productFamily, string version);

		/// <summary>
		/// Gets the field description by MVO.
		/// </summary>
		/// <param name="field">The field.</param>
		/// <param name="mvoEntry">The MVO entry.</param>
		/// <returns>MTFData.</returns>
		MTFData GetFieldDescByMVO(IField field, MVOEntry mvoEntry);

		/// <summary>
		/// CreateDefaultFullDocument
		/// Create Business Layer's whole configuration(MDM/DDM-4/DDM-8) document with all default data.
		/// </summary>
		/// <param name="productFamily">The product family.</param>
		/// <param name="mvoEntry">The mvo entry contains radio model number, product identifier, and BL version.</param>
		/// <returns></returns>
		IBLDocument CreateDefaultFullDocument(ProductFamily productFamily, MVOEntry mvoEntry ,bool forTest = false);
	}
}
