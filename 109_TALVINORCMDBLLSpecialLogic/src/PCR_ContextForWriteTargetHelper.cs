/*
 * Collects what a write job needs for one radio target. It builds a device-info record from a
 * configuration document and answers model-type questions through a cached model-info object. It
 * also gathers the file sets and resource lists a write sends: welcome bitmap, WoC configuration
 * file, provisioning package, voice announcements, language packs, sensor files and WoC files.
 * Context-based model checks all go through GetPCRModelInfo, which keeps one cached entry for the
 * most recent context, so alternating between two contexts rebuilds the model info on every
 * switch. The codeplug list accessors return a new empty list, not null, when the target codeplug
 * is not a MatrixCodeplug or the list is absent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac.Features.AttributeFilters;
using BL.Compile.Interface;
using BL.Compile.Interface.Parameters;
using BL.Constructor.Interface;
using BL.Core.Interface;
using BL.Operations.Interface;
using BL.RadioDataHandler.Interface;
using BL.RadioDataHandler.Interface.DataContract;
using BL.RFHooksInterfaces;
using BL.Utility;
using CommonUtility;
using DependencyInjectionMainContainer;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using PCR.SpecialFeatures;

namespace TALVINOR.CMDBLL.SpecialLogic
{
	public class PCR_ContextForWriteTargetHelper : ContextForWriteTargetHelper
	{
		/// <summary>
		/// Directory on the radio for the WoC configuration file; GetWoCConfigFileSet(IBLDocument)
		/// joins it with the document's file name, so "a.json" becomes
		/// "/opt/pcr/rel/data/kodiak/json/a.json".
		/// </summary>
		public const string WOCCONFIGFILEPATH = "/opt/pcr/rel/data/kodiak/json/";

		/// <summary>
		/// Holds at most one entry, because GetPCRModelInfo clears it before each insert; every
		/// access happens under a lock on this dictionary.
		/// </summary>
		private readonly Dictionary<ContextForWriteTarget, PCRMVOInfo> DicOfPCRModelInfo = new Dictionary<ContextForWriteTarget, PCRMVOInfo>();

		private static PCR_ContextForWriteTargetHelper _SingleInstance;

		/// <summary>
		/// Copied unchanged into AvailableMemory of every device info built from a document.
		/// </summary>
		private const int AVAILABLEMEMORY = 327680;

		private readonly IMVOHanlder _mvoHanlder;

		private readonly IOperations _operations;

		private readonly IMVOProvider _mvoProvider;

		/// <summary>
		/// Resolved from the dependency-injection container on the first read and reused by every
		/// later read.
		/// </summary>
		public static PCR_ContextForWriteTargetHelper SingleInsance
		{
			get
			{
				if (_SingleInstance == null)
				{
					_SingleInstance = MainDependencyInjectionContainer.GetInstance<PCR_ContextForWriteTargetHelper>();
				}
				return _SingleInstance;
			}
		}

		/// <summary>
		/// The KeyFilter attribute makes Autofac inject the handler registered under the PCR key,
		/// so GenerateDeviceInfofromBLDocument can cast its entry to PCRMVOEntry.
		/// </summary>
		public PCR_ContextForWriteTargetHelper([KeyFilter(PACType.PCR)] IMVOHanlder mvoHanlder, IOperations operations, IMVOProvider mvoProvider)
		{
			_mvoHanlder = mvoHanlder;
			_operations = operations;
			_mvoProvider = mvoProvider;
		}

		/// <summary>
		/// Device info already attached to the context takes precedence. Only when there is none is
		/// it built from the context's document, and an ArgumentException is thrown when the
		/// context has neither.
		/// </summary>
		public DeviceInfo GetDeviceInfo(ContextForWriteTarget context)
		{
			DeviceInfo deviceInfo = ContextForWriteTargetHelper.GetDeviceInfo(context);
			if (deviceInfo != null)
			{
				return deviceInfo;
			}
			IBLDocument document = ContextForWriteTargetHelper.GetBLDocument(context);
			if (document != null)
			{
				return GenerateDeviceInfofromBLDocument(document);
			}
			throw new ArgumentException("document is null");
		}

		public DeviceInfo GenerateDeviceInfofromBLDocument(IBLDocument doc)
		{
			PCRDeviceInfo pcrDeviceInfo = new PCRDeviceInfo();
			PCRMVOEntry pcrMvoEntry = (PCRMVOEntry)_mvoHanlder.GetMVOEntryFromBLDocument(doc);
			// Model-level fields come from the first VirtualRadioModel record and device-level
			// fields from the first Radios record.
			IRecord virtualRadioModel = doc.Root.GetFirstRecordOfTopLevel("VirtualRadioModel");
			IRecord radioRecord = doc.Root.GetFirstRecordOfTopLevel("Radios");
			pcrDeviceInfo.Family = ProductFamilyConverter.ToCCCProduectFamily(doc.ProductLine);
			pcrDeviceInfo.ModelNumber = virtualRadioModel.GetFieldNotNull<IStrField>("RS_MODELNUM").Value;
			pcrDeviceInfo.SerialNumber = radioRecord.GetFieldNotNull<IStrField>("RS_DEVICESERIALNUM").Value;
			pcrDeviceInfo.TanapaNumber = virtualRadioModel.GetFieldNotNull<IStrField>("RS_TANAPANUM").Value;
			pcrDeviceInfo.UUID = GetDatabaseUUID(doc);
			// Dots are stripped before RemoveVersionTag runs, so "1.2.3" reaches it as "123".
			pcrDeviceInfo.CodeplugVersion = radioRecord.GetFieldNotNull<IStrField>("RS_SECVERS").Value.Replace(".", "").RemoveVersionTag();
			pcrDeviceInfo.Is32MPlatform = pcrMvoEntry.Is32MRepeater();
			pcrDeviceInfo.AvailableMemory = AVAILABLEMEMORY;
			// These optional fields use GetDeviceInfoFieldFromRadioRecord with an IStrField cast,
			// unlike the GetFieldNotNull reads around them.
			pcrDeviceInfo.ApWifiMacAddress = (radioRecord.GetDeviceInfoFieldFromRadioRecord("CS_APWIFIMACADDRESS") as IStrField).Value;
			pcrDeviceInfo.BootloaderVersion = (radioRecord.GetDeviceInfoFieldFromRadioRecord("CS_BLVER") as IStrField).Value;
			pcrDeviceInfo.BluetoothMacAddress = (radioRecord.GetDeviceInfoFieldFromRadioRecord("CS_BTMACADDRESS") as IStrField).Value;
			pcrDeviceInfo.IMEI = (radioRecord.GetDeviceInfoFieldFromRadioRecord("RI_IMEI") as IStrField).Value;
			pcrDeviceInfo.IMEI2 = (radioRecord.GetDeviceInfoFieldFromRadioRecord("RI_IMEI2") as IStrField).Value;
			pcrDeviceInfo.SoftwareVersion = radioRecord.GetFieldNotNull<IStrField>("CS_FWVER").Value;
			pcrDeviceInfo.PsdtVersion = (radioRecord.GetDeviceInfoFieldFromRadioRecord("CS_PSDTVER") as IStrField).Value.Replace(".", "");
			string firmwareType = radioRecord.GetFieldNotNull<IListField>("CS_FWTYPE").Value;
			// DSP counts as enabled for every firmware type except analog, compared
			// case-insensitively, so an unrecognised type also yields true.
			pcrDeviceInfo.IsDSPEnabled = !firmwareType.Equals(CS_FWTYPE_Lov.FWTYPE_ANALOG.Key, StringComparison.OrdinalIgnoreCase);
			string firmwareDtp = radioRecord.GetFieldNotNull<IListField>("CS_FWDTPEN").Value;
			// Likewise, DTP is enabled for any value other than the no-DTP choice.
			pcrDeviceInfo.IsDTPEnabled = !firmwareDtp.Equals(CS_FWDTPEN_Lov.NONEFWDTP.Key, StringComparison.OrdinalIgnoreCase);
			IListField regionField = virtualRadioModel.GetFieldNotNull<IListField>("RS_RGNID");
			// The list's string value is mapped back to its numeric code-plug value through the
			// choice map, then narrowed to a byte.
			pcrDeviceInfo.Region = (byte)regionField.ValueChoiceMap.FindCPValueByStringValue(regionField.Value);
			pcrDeviceInfo.PhysicalSerialNumber = radioRecord.GetFieldNotNull<IStrField>("CS_PHYSICALSERIALNUM").Value;
			return pcrDeviceInfo;
		}

		/// <summary>
		/// Builds model information for a context and caches it for later calls; the lock
		/// serialises access because the dictionary is not thread-safe. Only the most recent
		/// context is kept, so earlier contexts are released when a new one is cached.
		/// </summary>
		private PCRMVOInfo GetPCRModelInfo(ContextForWriteTarget context, DeviceInfo devInfo)
		{
			lock (DicOfPCRModelInfo)
			{
				if (!DicOfPCRModelInfo.ContainsKey(context))
				{
					PCRMVOInfo modelInfo;
					// A context that carries a document uses it directly. Otherwise a default
					// document is synthesised: an MVO entry is derived from the target PBA object,
					// product family and devInfo, a default structure is created for it, and the
					// MVO is applied with an empty option map.
					if (ContextForWriteTargetHelper.GetBLDocument(context) != null)
					{
						modelInfo = new PCRMVOInfo(ContextForWriteTargetHelper.GetBLDocument(context));
					}
					else
					{
						PbaObject targetPbaObject = ContextForWriteTargetHelper.GetTargetPbaObject(context);
						ProductFamily productFamily = ContextForWriteTargetHelper.GetProductFamily(context);
						MVOEntry mvoEntry = _operations.GenerateMVOEntryFromPBA(targetPbaObject, productFamily, devInfo);
						IBLDocument document = _operations.CreateDefaultConfigurationStructure(mvoEntry.Productfamily, mvoEntry);
						MVOArgs args = new MVOArgs
						{
							MvoEntry = mvoEntry,
							Fields_OfOptions = new Dictionary<string, string>()
						};
						document = _mvoProvider.ApplyMVO(document, args);
						modelInfo = new PCRMVOInfo(document);
					}
					// Clearing before the insert keeps only the newest context, so a call for a
					// different context discards the previous model info.
					DicOfPCRModelInfo.Clear();
					DicOfPCRModelInfo[context] = modelInfo;
				}
				return DicOfPCRModelInfo[context];
			}
		}

		/// <summary>
		/// A model-specific UUID wins over the product-line one. For example, a P8020 document
		/// whose model matches IsMalta gets the Malta constant, not the P8020 constant. The result
		/// is empty only when both lookups are empty.
		/// </summary>
		private string GetDatabaseUUID(IBLDocument doc)
		{
			string databaseUUIDFromProductLine = GetDatabaseUUIDFromProductLine(doc.ProductLine);
			string databaseUUIDFromModel = GetDatabaseUUIDFromModel(DeviceRelatedUtil.GetVirtualRadioModelSet(doc.Root));
			if (!string.IsNullOrEmpty(databaseUUIDFromModel))
			{
				return databaseUUIDFromModel;
			}
			return databaseUUIDFromProductLine;
		}

		/// <summary>
		/// Several families share one UUID; any family not listed yields string.Empty, which leaves
		/// the decision to the model lookup.
		/// </summary>
		private string GetDatabaseUUIDFromProductLine(ProductFamily productLine)
		{
			switch (productLine)
			{
			case ProductFamily.P8020:
			case ProductFamily.P8020A:
				return "D105ADD323864E539B513A65076458D3";
			case ProductFamily.R7A:
			case ProductFamily.R7B:
			case ProductFamily.R7C:
				return "0C78E1B906C54D3A8F264CE5C4F0B9DF";
			case ProductFamily.P25DVRS:
				return "06CE7B7163C0456A845A6E13421F0AE4";
			case ProductFamily.R17A:
				return "AF5DAB63F4FC4926BB9000A6F18AF3DC";
			default:
				return string.Empty;
			}
		}

		/// <summary>
		/// Checks run in a fixed order (Paradise group, then Paradise-light group, then Mackenzie),
		/// and the first non-empty result wins. If none match, the empty string from the light
		/// lookup is returned.
		/// </summary>
		private static string GetDatabaseUUIDFromModel(IRecord virtualRadioModel)
		{
			string modelDatabaseUUID = GetDatabaseUUIDFromModelParadise(virtualRadioModel);
			if (!string.IsNullOrEmpty(modelDatabaseUUID))
			{
				return modelDatabaseUUID;
			}
			modelDatabaseUUID = GetDatabaseUUIDFromModelParadiseLight(virtualRadioModel);
			if (!string.IsNullOrEmpty(modelDatabaseUUID))
			{
				return modelDatabaseUUID;
			}
			if (DeviceRelatedUtil.IsMackenzie(virtualRadioModel))
			{
				return "A36E7094861543C78796A6CDD04290B4";
			}
			return modelDatabaseUUID;
		}

		/// <summary>
		/// Predicates are tested in order, so a model matching more than one gets the UUID of the
		/// first branch it matches.
		/// </summary>
		private static string GetDatabaseUUIDFromModelParadise(IRecord virtualRadioModel)
		{
			if (DeviceRelatedUtil.IsAndorra(virtualRadioModel) || DeviceRelatedUtil.IsAndorraP(virtualRadioModel) || DeviceRelatedUtil.IsNile(virtualRadioModel) || DeviceRelatedUtil.IsDanubeD(virtualRadioModel) || DeviceRelatedUtil.IsDanubeP(virtualRadioModel))
			{
				return "0571AFE244664F999A96B020E82DC69C";
			}
			if (DeviceRelatedUtil.IsTongaPlus(virtualRadioModel))
			{
				return "EBCCE9BF33B14896B5C2E7E3AA19AF0F";
			}
			if (DeviceRelatedUtil.IsBelizeReunion(virtualRadioModel))
			{
				return "106F58B631044D63B41F0C0D7720758D";
			}
			if (DeviceRelatedUtil.IsTahitiPlus(virtualRadioModel))
			{
				return "C52A3D4953FE469D8E11F05B143E8C56";
			}
			if (DeviceRelatedUtil.IsMalta(virtualRadioModel))
			{
				return "9F6C2442C375421981A8987115FC9ADE";
			}
			return string.Empty;
		}

		private static string GetDatabaseUUIDFromModelParadiseLight(IRecord virtualRadioModel)
		{
			if (DeviceRelatedUtil.IsTimorP(virtualRadioModel) || DeviceRelatedUtil.IsTimorPRefresh(virtualRadioModel) || DeviceRelatedUtil.IsTimorPCrete(virtualRadioModel))
			{
				return "0C0D6EE58204FBDEBB8860C631AB465A";
			}
			if (DeviceRelatedUtil.IsTahiti(virtualRadioModel) || DeviceRelatedUtil.IsTahitiP(virtualRadioModel))
			{
				return "C4FC39D8DEF24B779D1CB719AF26A269";
			}
			if (DeviceRelatedUtil.IsAnyTonga(virtualRadioModel))
			{
				return "1EC82E1A4AE2B4F1A8AC27E8039CB7E4";
			}
			return string.Empty;
		}

		/// <summary>
		/// Each context-based check passes a null devInfo. The first call for a new context builds
		/// the cached model info, and later calls for the same context reuse it.
		/// </summary>
		public bool IsParadiseRepeater(ContextForWriteTarget context)
		{
			return GetPCRModelInfo(context, null).IsParadiseRepeater;
		}

		/// <summary>
		/// Builds fresh model info from the document on every call and does not touch the context
		/// cache.
		/// </summary>
		public bool IsParadiseLight(IBLDocument doc)
		{
			return new PCRMVOInfo(doc).IsParadiseLight;
		}

		public bool IsParadiseLight(ContextForWriteTarget context)
		{
			return GetPCRModelInfo(context, null).IsParadiseLight;
		}

		/// <summary>
		/// A model is convertible to digital when it is either Paradise-light or Nile.
		/// </summary>
		internal bool IsModelConvertableToDigital(ContextForWriteTarget context)
		{
			PCRMVOInfo modelInfo = GetPCRModelInfo(context, null);
			return modelInfo.IsParadiseLight || modelInfo.IsNile;
		}

		public bool IsAndorra(ContextForWriteTarget context)
		{
			return GetPCRModelInfo(context, null).IsAndorra;
		}

		public bool IsAndorraP(ContextForWriteTarget context)
		{
			return GetPCRModelInfo(context, null).IsAndorraP;
		}

		public bool IsTongaPlus(ContextForWriteTarget context)
		{
			return GetPCRModelInfo(context, null).IsTongaPlus;
		}

		public bool IsMalta(ContextForWriteTarget context)
		{
			return GetPCRModelInfo(context, null).IsMalta;
		}

		public bool IsBali(ContextForWriteTarget context)
		{
			return GetPCRModelInfo(context, null).IsBali;
		}

		public bool IsBelize(ContextForWriteTarget context)
		{
			return GetPCRModelInfo(context, null).IsBelize;
		}

		public bool IsMackenzie(ContextForWriteTarget context)
		{
			return GetPCRModelInfo(context, null).IsMackenzie;
		}

		public bool IsNile(ContextForWriteTarget context)
		{
			return GetPCRModelInfo(context, null).IsNile;
		}

		/// <summary>
		/// Text-to-speech packs take precedence: when the codeplug has any, an empty announcement
		/// list is returned even if announcements exist.
		/// </summary>
		public List<PCRVoiceAnnouncement> GetPCRVoiceAnnouncements(ContextForWriteTarget contextForWriteTarget)
		{
			if (ContextForWriteTargetHelper.GetTargetCodeplug(contextForWriteTarget) is MatrixCodeplug matrixCodeplug && matrixCodeplug.PCRVoiceAnnouncements != null)
			{
				if (matrixCodeplug.PCRTextToSpeechs != null && matrixCodeplug.PCRTextToSpeechs.Any())
				{
					return new List<PCRVoiceAnnouncement>();
				}
				return matrixCodeplug.PCRVoiceAnnouncements;
			}
			return new List<PCRVoiceAnnouncement>();
		}

		/// <summary>
		/// Same pattern as the other codeplug accessors: the stored list itself is returned, or a
		/// new empty list when absent.
		/// </summary>
		public List<PCRBluetoothSensorFile> GetPCRBluetoothSensorFiles(ContextForWriteTarget contextForWriteTarget)
		{
			if (ContextForWriteTargetHelper.GetTargetCodeplug(contextForWriteTarget) is MatrixCodeplug matrixCodeplug && matrixCodeplug.PCRBluetoothSensorFiles != null)
			{
				return matrixCodeplug.PCRBluetoothSensorFiles;
			}
			return new List<PCRBluetoothSensorFile>();
		}

		public List<PCRLanguagePack> GetPCRLanguagePacks(ContextForWriteTarget contextForWriteTarget)
		{
			if (ContextForWriteTargetHelper.GetTargetCodeplug(contextForWriteTarget) is MatrixCodeplug matrixCodeplug && matrixCodeplug.PCRLanguagePacks != null)
			{
				return matrixCodeplug.PCRLanguagePacks;
			}
			return new List<PCRLanguagePack>();
		}

		public List<PCRTextToSpeech> GetPCRTTSLanguagePacks(ContextForWriteTarget contextForWriteTarget)
		{
			if (ContextForWriteTargetHelper.GetTargetCodeplug(contextForWriteTarget) is MatrixCodeplug matrixCodeplug && matrixCodeplug.PCRTextToSpeechs != null)
			{
				return matrixCodeplug.PCRTextToSpeechs;
			}
			return new List<PCRTextToSpeech>();
		}

		/// <summary>
		/// Returns null unless the WelcomeBitmap record set exists, is non-empty and visible; only
		/// its first record's content is used. If the rendered bytes are null or empty, the
		/// returned FileSet has no items rather than being null.
		/// </summary>
		internal FileSet GetWelcomeBitMapSet(IBLDocument doc)
		{
			FileSet fileSet = null;
			IRecSet welcomeBitmapSet = doc.Root.GetRecSetOfTopLevel("WelcomeBitmap");
			if (welcomeBitmapSet != null && welcomeBitmapSet.Children.Length != 0 && welcomeBitmapSet.Visible)
			{
				fileSet = new FileSet("WelcomeBitmap");
				IField field = welcomeBitmapSet[0].GetField("WelcomeBitmapContent");
				byte[] bitmapBytes = PCRSpecialFeatures.Instance.WriteWelcomeBitmap(field);
				if (bitmapBytes != null && bitmapBytes.Any())
				{
					// Same first argument, 35, as the WoC configuration file item, with a fixed
					// target path on the radio.
					FileItem item = new FileItem(35, "/opt/pcr/rel/data/mmi/welcome_bitmap", bitmapBytes.Length, bitmapBytes);
					fileSet.FileItemsList.Add(item);
					return fileSet;
				}
			}
			return fileSet;
		}

		/// <summary>
		/// Chooses the source by job type. A normal write renders from the document. A restore
		/// copies the historical set named WelcomeBitmap, or returns null if none exists. A recover
		/// returns null. Any other job type throws InvalidParameter.
		/// </summary>
		internal FileSet GetWelcomeBitMapSet(ContextForWriteTarget contextForWriteTarget)
		{
			FileSet fileSet = null;
			if (ContextForWriteTargetHelper.IsNormalWriteJob(contextForWriteTarget))
			{
				IBLDocument document = ContextForWriteTargetHelper.GetBLDocument(contextForWriteTarget);
				return GetWelcomeBitMapSet(document);
			}
			if (ContextForWriteTargetHelper.IsRestoreJob(contextForWriteTarget))
			{
				PbaObject historicalPbaObject = ContextForWriteTargetHelper.GetHistoricalPbaObject(contextForWriteTarget);
				{
					foreach (FileSet historicalFileSet in historicalPbaObject.FileSetList)
					{
						if (historicalFileSet.Name == "WelcomeBitmap")
						{
							fileSet = historicalFileSet;
							break;
						}
					}
					return fileSet;
				}
			}
			if (ContextForWriteTargetHelper.IsRecoverJob(contextForWriteTarget))
			{
				return null;
			}
			throw new LegacyCommonException(CommonErrorCode.InvalidParameter);
		}

		/// <summary>
		/// Returns null only when the CPS file field exists and is hidden from the UI. Otherwise a
		/// FileSet is returned, and it stays empty when the Network record or the content is
		/// missing.
		/// </summary>
		internal FileSet GetWoCConfigFileSet(IBLDocument doc)
		{
			IRecord network = doc.Root.GetFirstRecordOfTopLevel("Network");
			IStrField contentField = network?.GetChildNotNull<IStrField>("WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE_CONTENT_CPS");
			IStrField fileNameField = network?.GetChildNotNull<IStrField>("WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE");
			IStrField cpsFileField = network?.GetChildNotNull<IStrField>("WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE_CPS");
			if (cpsFileField != null && !cpsFileField.UIVisible)
			{
				return null;
			}
			FileSet fileSet = new FileSet("WoCConfigFile");
			if (contentField != null && !string.IsNullOrEmpty(contentField.Value))
			{
				// The stored content is Base64 text, decoded here to the raw file bytes written to
				// the radio.
				byte[] fileBytes = Convert.FromBase64String(contentField.Value);
				FileItem item = new FileItem(35, Path.Combine(WOCCONFIGFILEPATH, fileNameField.Value), fileBytes.Length, fileBytes);
				fileSet.FileItemsList.Add(item);
			}
			return fileSet;
		}

		/// <summary>
		/// Only normal write jobs can carry a provisioning package; restore, recover and other jobs
		/// get null.
		/// </summary>
		internal FileSet GetProvisioningPackagetSet(ContextForWriteTarget context)
		{
			FileSet fileSet = null;
			if (!ContextForWriteTargetHelper.IsNormalWriteJob(context))
			{
				return null;
			}
			MatrixCodeplug matrixCodeplug = ContextForWriteTargetHelper.GetTargetCodeplug(context) as MatrixCodeplug;
			int? changeIndicator = matrixCodeplug.ChangeIndicator;
			// A package is produced only when bit 0x80 of ChangeIndicator is set and a
			// provisioning UUID exists. For example, 0x81 qualifies, while 0x01 returns null.
			if (changeIndicator.HasValue && ((changeIndicator = matrixCodeplug.ChangeIndicator) & 0x80) > 0 && matrixCodeplug.ProvisioningUuid.HasValue)
			{
				fileSet = new FileSet("TELTERAProvisioningPackage");
				FileItem item = new FileItem
				{
					URI = matrixCodeplug.Provisioning.FileUuid.ToString()
				};
				// changeIndicator is reused here to hold RebootCount, which goes into FileSize,
				// with 0 when the count is absent.
				changeIndicator = matrixCodeplug.Provisioning.RebootCount;
				item.FileSize = ((!changeIndicator.HasValue) ? 0 : matrixCodeplug.Provisioning.RebootCount.Value);
				fileSet.FileItemsList.Add(item);
			}
			return fileSet;
		}

		internal Dictionary<string, string> GetDerivedOptionsMap(ContextForWriteTarget context)
		{
			// The result comes from the injected handler alone and does not vary with the context
			// passed in.
			return _mvoHanlder.GetDerivedOptionsMap();
		}

		/// <summary>
		/// Returns the codeplug's own WoC file list, or a new empty list when the codeplug is not a
		/// MatrixCodeplug or has none.
		/// </summary>
		internal List<WoCConfigFile> GetWoCConfigFileSet(ContextForWriteTarget contextForWriteTarget)
		{
			if (ContextForWriteTargetHelper.GetTargetCodeplug(contextForWriteTarget) is MatrixCodeplug matrixCodeplug && matrixCodeplug.WoCConfigFiles != null)
			{
				return matrixCodeplug.WoCConfigFiles;
			}
			return new List<WoCConfigFile>();
		}
	}
}
