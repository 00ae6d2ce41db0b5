using BL.Compile.Interface;
using BL.Compile.Interface.DataContract;
using BL.Compile.Interface.Parameters;
using BL.Constructor.Interface;
using BL.Constructor.Interface.Object;
using BL.Core.Interface;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using System.Collections.Generic;

namespace BL.Operations.Interface
{
	/// <summary>
	/// Designed for Operation / Compile (Compiler integrator) engineer or some OEM.
	/// </summary>
	public interface ICompileIntegration
	{
		/// <summary>
		/// generate a BL document from EM ?
		/// </summary>
		/// <param name="config"></param>
		/// <param name="EMRadioOnServer"></param>
		/// <exception cref="InvaildBLDocumentOnServerExecption">The BL document get from the database is null.</exception>
		/// <returns></returns>
		UpdatedData GenerateBLDocumentFromDBNode(Configuration config, KeyValuePair<Radio, Codeplug> EMRadioOnServer, IList<string> appOptions);

		/// <summary>
		/// it is not required to call this API after import call.
		/// </summary>
		/// <param name="pba">The PBA</param>
		/// <param name="deviceInfo">Apply an CP object to re-generate a new business layer model or refresh the existing business layer model.</param>
		/// <param name="rmcProductFamily">For RMC product family: MDM =1, DDM3600=2, DDM3600_4MB=3, DDM3600_1_8 =4 </param>
		/// <param name="checkFieldExistence">if true, check where the fields returned by decompiled PBA are defined in the Record Layout embedded in PBA</param>
		/// <param name="importPara">more input parameters.</param>
		/// <returns></returns>
		ResultOfImportPBA ImportPBA(PbaObject pba, DeviceInfo deviceInfo, ImportParameter importPara, int rmcProductFamily = 1, bool checkFieldExistence = true);

		/// <summary>
		/// For Client Center only, Compare the dirty work to branch Radio Model
		/// </summary>
		/// <param name="pba"></param>
		/// <param name="deviceInfo"></param>
		/// <param name="importPara"></param>
		/// <returns></returns>
		ResultOfImportPBA ImportPBAWithDocument(PbaObject pba, DeviceInfo deviceInfo, ImportParameter importPara);

        /// <summary>
		/// Generate a PBA based on the EM configuration and system variables(platform, region, mode ....).
		/// NOTE: Call SpellCheck PBA before API ExportPBA
		/// </summary>
        /// <param name="config"></param>
		/// <param name="deviceInfo">The device file format input parameter (* binary file):  * The expected prviously defined formart is ASTRO 25 MCC7500 *</param>
		/// <param name="EMRadioOnServer"></param>
		/// <param name="prepackHandler"></param>
		/// <param name="provTables"></param>
		/// <returns></returns>
		ResultOfExportPBA ExportPBA(Configuration config, DeviceInfo deviceInfo, KeyValuePair<Radio, Codeplug> EMRadioOnServer, PrepackHandler prepackHandler, byte[] provTables);

		/// <summary>
		/// for CPS only to make raw CP patch with only user source fields change. non role based for patching
		/// </summary>
		/// <param name="sourceDoc"></param>
		/// <returns></returns>
		PbaObject ExportPBAForCPS(IBLDocument sourceDoc);

		/// <summary>
		/// The service for backup job
		/// </summary>
		/// <param name="pba">The Pba</param>
		/// <param name="deviceInfo">The device info</param>
		/// <param name="EMRadioOnServer">The EMRadio</param>
		/// <param name="importParameter">The import parameter</param>
		/// <returns>The ResultOfImportPBA</returns>
		ResultOfImportPBA ReadRadio(PbaObject pba, DeviceInfo deviceInfo, KeyValuePair<Radio, Codeplug>? EMRadioOnServer, ImportParameter importParameter);

        /// <summary>
		/// The service for backup job
		/// </summary>
		/// <param name="config">The configuration</param>
		/// <param name="deviceInfo">The device info</param>
		/// <param name="EMRadioOnServer">The EMRadio</param>
		/// <param name="prepackHandler">The prepackHandler</param>
		/// <param name="provTables">The provTables</param>
		/// <returns></returns>
		ResultOfExportPBA WriteRadio(Configuration config, DeviceInfo deviceInfo, KeyValuePair<Radio, Codeplug> EMRadioOnServer, PrepackHandler prepackHandler, byte[] provTables);

		/// <summary>
		/// The service for radio share
		/// </summary>
		/// <param name="document">The document</param>
		/// <param name="deviceInfo">The device info</param>
		/// <param name="EMRadioOnServer">The EMRadio</param>
		/// <param name="prepackHandler">The prepackHandler</param>
		/// <param name="provTables">The provTables</param>
		/// <returns>The result of export PBA</returns>
		ResultOfExportPBA WriteRadio(IBLDocument document, DeviceInfo deviceInfo, KeyValuePair<Radio, Codeplug> EMRadioOnServer, PrepackHandler prepackHandler, byte[] provTables);

		/// <summary>
		/// Check the whole configuration is valid or NOT
		/// </summary>
		/// <param name="config"></param>
		/// <param name="EMRadioOnServer"></param>
		/// <param name="prepackHandler"></param>
		/// <param name="appOptions"></param>
		/// <returns></returns>
		SpellCheckResult SpellCheck(Configuration config, KeyValuePair<Radio, Codeplug> EMRadioOnServer, PrepackHandler prepackHandler, IList<string> appOptions);

		/// <summary>
		///  Check the whole compiler specific configuration is valid or not
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="EMRadioOnServer"></param>
		/// <param name="prepackHandler"></param>
		/// <returns></returns>
		SpellCheckResult SpellCheck(IBLDocument doc, KeyValuePair<Radio, Codeplug> EMRadioOnServer, PrepackHandler prepackHandler);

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

		/// <summary>
		/// Extracts the password from pba.
		/// </summary>
		/// <param name="deviceInfo">The device info.</param>
		/// <param name="pbaObj">The pba object.</param>
		/// <returns>System.String.</returns>
		/// <exception cref="ClientPasswordNotAvailableException">Client Password not exists in the PBA file.</exception>
		string ExtractPasswordFromXPBAObjects(DeviceInfo deviceInfo, PbaObject pbaObj);

		/// <summary>
		/// Extracts the fields from pba.
		/// </summary>
		/// <param name="deviceInfo">The device info.</param>
		/// <param name="pbaObj">The pba object.</param>
		/// <param name="fields">The fields.</param>
		/// <returns>Dictionary&lt;System.String, System.String&gt;.</returns>
		Dictionary<string, string> ExtractFieldsFromPBA(DeviceInfo deviceInfo, PbaObject pbaObj, List<string> fields);
		/// <summary>
		/// Checks the wifi security type in XPBA objects.
		/// </summary>
		/// <param name="deviceInfo">The device info.</param>
		/// <param name="pbaObj">The pba object.</param>
		/// <returns><c>true</c> if [has wifi security type] [the specified device info]; otherwise, <c>false</c>.</returns>
		bool CheckWifiSecurityTypeInXPBAObjects(DeviceInfo deviceInfo, PbaObject pbaObj);

		/// <summary>
		/// Checks the analog channel existence in XPBA objects.
		/// </summary>
		/// <param name="deviceInfo">The device info.</param>
		/// <param name="pbaObj">The pba object.</param>
		/// <returns><c>true</c> if [has analog channel] [the specified device info]; otherwise, <c>false</c>.</returns>
		bool CheckAnalogChannelExistenceInXPBAObjects(DeviceInfo deviceInfo, PbaObject pbaObj);

		/// <summary>
		/// Gets the last program source.
		/// </summary>
		/// <param name="deviceInfo">The device info.</param>
		/// <param name="pbaObj">The pba object.</param>
		/// <returns>System.String.</returns>
		string GetLastProgramSource(DeviceInfo deviceInfo, PbaObject pbaObj);


		/// <summary>
		/// Extracts the values of the named configuration field from the PBA for the given product
		/// family and device info. It returns a list because one field name can yield more than one
		/// value. The signature matches IBLOperationInternalUtility.ExtractFieldValueFromPBA, so a
		/// class implementing both interfaces serves both through one method. Keep the two
		/// signatures in step, or each interface will need its own implementation.
		/// </summary>
		List<ICPFieldData> ExtractFieldValueFromPBA(ProductFamily productFamily, PbaObject pba, string fieldName, DeviceInfo devInfo);


		/// <summary>
		/// Same signature as IBLOperationInternalUtility.PopulateValidationFields, so one
		/// implementation can back both interfaces. The first parameter is spelled
		/// ValidationInfoList here and ValidationInforList there. Named-argument callers bind to
		/// the spelling of the interface type they call through, so renaming either one breaks only
		/// the callers that use that interface.
		/// </summary>
		List<ValidationFieldsItem> PopulateValidationFields(
			List<ValidationInformation> ValidationInfoList, ProductFamily productFamily, PbaObject Pba, DeviceInfo devInfo);

		/// <summary>
		/// Runs the prepack handler on the document.
		/// </summary>
		/// <param name="doc">The document.</param>
		/// <param name="data">The prepack data.</param>
		/// <param name="pacType">Type of the pac.</param>
		void RunPrePackHandler(IBLDocument doc, PrepackData data, PACType pacType);

		/// <summary>
        /// Modifies the target pba object_for restore job.
		/// </summary>
		/// <param name="productFamily">The product family.</param>
		/// <param name="TargetPba">The target pba.</param>
		/// <param name="inputParameters">The input parameters.</param>
		/// <param name="devInfo">The device info.</param>
		/// <returns>Pritatro.Common.Communication.Pba.PbaObject.</returns>
PbaObject ModifyTargetPbaObject_forRestoreJob(ProductFamily productFamily, PbaObject TargetPba, InputParamForModifyPba_ForRestoreJob inputParameters, DeviceInfo devInfo);

		/// <summary>
		/// GetDataBlockTypeList
		/// </summary>
		/// <param name="productFamily">The product family.</param>
		/// <param name="blVersion">The version name used in Cp layout folder.</param>
		/// <returns>List&lt;DataBlock&gt;.</returns>
		List<DataBlockType> GetDataBlockTypeList(ProductFamily productFamily, BLVersion blVersion);

		/// <summary>
		/// Gets the dynamic size of the block.
		/// </summary>
		/// <param name="productFamily">The product family.</param>
		/// <param name="version">The CP layout version.</param>
		/// <returns>List&lt;KeyValuePair&lt;System.Int32, KeyValuePair&lt;System.Int32, System.Int32&gt;&gt;&gt;.</returns>
		List<KeyValuePair<int, KeyValuePair<int, int>>> GetDynamicBlockSizeList(ProductFamily productFamily, string version);

		/// <summary>
		/// Resets the field.
		/// </summary>
		/// <param name="field">The field.</param>
		/// <param name="mvoEntry">The MVO entry.</param>
		/// <returns>ResetFieldResult.</returns>
		ResetFieldResult ResetFieldByMVO(IField field, MVOEntry mvoEntry);

		/// <summary>
		/// Sets the field value.
		/// </summary>
		/// <param name="field">The field.</param>
		/// <param name="defValue">The def value.</param>
		/// <returns>ResetFieldResult.</returns>
		ResetFieldResult SetFieldValue(IField field, object defValue);

		/// <summary>
		/// Determines whether [is supported cp version] [the specified cp v].
		/// </summary>
		/// <param name="cpV">The cp v.</param>
		/// <returns>bool.</returns>
		bool IsSupportedCPVersion(ProductFamily productFamily, string cpV);

		/// <summary>
        /// Gets the baseline CP version.
		/// </summary>
		/// <param name="productFamily">The product family.</param>
		/// <returns>System.String.</returns>
		string GetBaselineCPVersion(ProductFamily productFamily);

		/// <summary>
		/// Updates the field_ from document to device information.
		/// </summary>
		/// <param name="doc">The doc.</param>
		/// <param name="deviceInfo">The device information.</param>
		/// <param name="pACType">Type of the pac.</param>
		void UpdateField_FromDocToDeviceInfo(IBLDocument doc, DeviceInfo deviceInfo, PACType pACType);

		/// <summary>
		/// generate config object
		/// </summary>
		/// <param name="UnpackedDoc">The unpacked document.</param>
		/// <param name="changedLog">The changed log.</param>
		/// <param name="productFamily">The product family.</param>
		/// <param name="EMRadio">The em radio.</param>
		/// <returns>Configuration.</returns>
		Configuration CreateConfigurationColumn(IBLDocument UnpackedDoc, DocChangedLog changedLog, ProductFamily productFamily, KeyValuePair<Radio, Codeplug> EMRadio = default(KeyValuePair<Radio, Codeplug>));

		/// <summary>
		/// Checks the bluetooth sensor configured in XPBA objects.
		/// </summary>
		/// <param name="deviceInfo">The device information.</param>
		/// <param name="pbaObj">The pba object.</param>
		/// <returns><c>true</c> if [contains bluetooth sensor] [the specified device information]; otherwise, <c>false</c>.</returns>
		bool CheckBluetoothSensorConfiguredInXPBAObjects(DeviceInfo deviceInfo, PbaObject pbaObj);


		/// <summary>
		/// Check the digital feature purchased or not
		/// </summary>
		/// <param name="deviceInfo"></param>
		/// <param name="pbaObj"></param>
		/// <returns></returns>
		bool CheckDigitalFeaturePurchasedInXPBAObjects(DeviceInfo deviceInfo, PbaObject pbaObj);
	}
}
