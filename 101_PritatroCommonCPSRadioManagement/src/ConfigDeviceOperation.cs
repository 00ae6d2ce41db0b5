/*
 * Handles configuration-based radios: it reads PCR keys from a codeplug's configuration or from
 * the server, chooses import options, resolves copied radios, configuration names and IP program
 * systems while radios are imported from CSV, and builds application license lists. Both CSV
 * handlers first call HandleCopiedRadio, which sets hasMVO and productLine; the handlers then use
 * those values to decide whether the rest of the row applies. Lookups go through the shared
 * ImportCsvCache, so later rows reuse earlier server results. The constructor fills a static list
 * of default license names that every instance returns, and several IP validation overrides accept
 * any input.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Utility = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.SoftwareLicenseAdapter;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.RMDiscoveryServiceInterface;
using Pritatro.CommonCPS.Server.RMServerContract;
using RMCBLL;
using SharedUtility.Arguments;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
	internal class ConfigDeviceOperation : DeviceOperation
	{
		/// <summary>
		/// Stores the accessor that GetPCRKeys uses, and rebuilds the static default-name list on
		/// every construction, so each new instance replaces the list for all instances.
		/// </summary>
		internal ConfigDeviceOperation(IServerAccessor serverAccessor)
		{
			this._serverAccessor = serverAccessor;
			ConfigDeviceOperation._pcrLicenseNameList = this.CreatePCRDefaultAppLicenseNames();
		}

		/// <summary>
		/// Sync records in ConfigurationExt take priority over a server lookup by
		/// ConfigurationUuid. A missing device, working codeplug or key source gives a new empty
		/// PCRKeyData rather than null.
		/// </summary>
		public override PCRKeyData GetPCRKeys(Radio device)
		{
			PCRKeyData result;
			if (device != null && device.WorkingCodeplug != null)
			{
				PCRKeyData pcrkeyInfos = null;
				if (device.WorkingCodeplug.Configuration != null && device.WorkingCodeplug.Configuration.ConfigurationExt != null)
				{
					pcrkeyInfos = CommonUtility.PcrKeyCommonUtil.LoadDataFromSyncRecords(device.WorkingCodeplug.Configuration.ConfigurationExt, false);
				}
				else if (device.WorkingCodeplug.ConfigurationUuid != null)
				{
					// The cast is reached only after the null check above, so the nullable id
					// always has a value here.
					pcrkeyInfos = this._serverAccessor.GetPCRKeyIDsByConfigurationId((Guid)device.WorkingCodeplug.ConfigurationUuid);
				}
				if (pcrkeyInfos != null)
				{
					// Found key ids are passed back to the server accessor to fill in the full key
					// data.
					result = this._serverAccessor.FillPcrKeyData(pcrkeyInfos);
				}
				else
				{
					result = new PCRKeyData();
				}
			}
			else
			{
				result = new PCRKeyData();
			}
			return result;
		}

		/// <summary>
		/// Only the working codeplug's configuration is added to the validation list; nothing is
		/// added when the working codeplug or its configuration is null.
		/// </summary>
		public override void BuildValidateSetForPCRScheduleJob(Radio radio, Codeplug currentCodpelug, Codeplug workingCodeplug, ref ValidateEntitySet set)
		{
			if (((workingCodeplug != null) ? workingCodeplug.Configuration : null) != null)
			{
				Utility.AppendValidatedField(set.ValidateEntityList, workingCodeplug.Configuration);
			}
		}

		public override void ValidateCodeplugVersion(Radio radio)
		{
			// Both radio and radio.WorkingCodeplug are dereferenced without checks, so they must
			// be non-null; an unsupported codeplug version for the product family throws
			// UploadFile_version_not_supported.
			if (!((IConfigOperation)RadioFeatureOperationFactory.GetInstance()).IsSupportedCPVersion((ProductFamily)radio.ProductFamily, radio.WorkingCodeplug.CodeplugVersion))
			{
				throw new LegacyCommonException(CommonErrorCode.UploadFile_version_not_supported);
			}
		}

		public override void PreImportRadioToServer(string filePath, Radio deviceToImport, ImportOption option)
		{
			// An import with no working codeplug or no configuration leaves the radio unchanged.
			if (deviceToImport.WorkingCodeplug == null)
			{
				return;
			}
			if (deviceToImport.WorkingCodeplug.Configuration == null)
			{
				return;
			}
			deviceToImport.WorkingCodeplug.Configuration.ConfigurationBaseName = ServiceUtility.GetFileBaseName(filePath, 120);
			// Only ConfigurationBaseName, taken from the file path, is kept; Name is cleared.
			deviceToImport.WorkingCodeplug.Configuration.Name = null;
		}

		/// <summary>
		/// generateTemplateOrConfig plus applyToRadio gives ApplyConfigOrTemplateToRadio,
		/// generateTemplateOrConfig alone gives CheckOutAndApplyConfigOrTemplate, and without
		/// generateTemplateOrConfig applyToRadio is ignored and OnlyCheckOutFromStatusBar is
		/// returned.
		/// </summary>
		public override ImportOption GetServerReadyJobtOption(bool generateTemplateOrConfig, bool applyToRadio)
		{
			if (generateTemplateOrConfig)
			{
				if (applyToRadio)
				{
					return ImportOption.ApplyConfigOrTemplateToRadio;
				}
				return ImportOption.CheckOutAndApplyConfigOrTemplate;
			}
			else
			{
				return ImportOption.OnlyCheckOutFromStatusBar;
			}
		}

		public List<string> GetMandatorySetsList(PACType productLine)
		{
			return RMCBLLFactory.Get_FeatureOperations_SingleInstance().RetrieveMandantorySets(productLine);
		}

		private void HandleCopiedRadio(Radio existedRadio, string copiedRadioSN, ref bool hasMVO, ref int? productLine, ref Radio copiedRadio, ref ImportRadioFromCSVRequest radioRq, ref ImportCsvCache cache, ref List<string> warningList)
		{
			if (existedRadio != null && ServiceUtility.HasMVO(existedRadio))
			{
				hasMVO = true;
				productLine = existedRadio.ProductFamily;
				if (!string.IsNullOrEmpty(copiedRadioSN))
				{
					warningList.Add(WarningMessageConverter.OriginalToSource(PropertyHelper.GetPropertyName<string>(() => Resources.RMC_SkipCopiedRadio_Warning_For_ImportCSV), 0));
				}
				return;
			}
			// This check comes after the existing-radio check, so an existing MVO radio keeps its
			// own product family even under SRO.
			if (RuntimeInfo.PACIdentifier == PACIdentifier.SRO)
			{
				hasMVO = true;
				productLine = new int?(256);
				return;
			}
			if (!string.IsNullOrEmpty(copiedRadioSN))
			{
				if (cache.CopiedRadioCache.ContainsKey(copiedRadioSN))
				{
					copiedRadio = cache.CopiedRadioCache[copiedRadioSN];
				}
				else
				{
					// Server results are cached only when non-null, so a serial that does not
					// exist is queried again on each row that names it.
					copiedRadio = ServerAccessor.GetInstance(true, false).GetRadioByDeviceID(copiedRadioSN, true);
				}
				if (copiedRadio == null)
				{
					warningList.Add(WarningMessageConverter.OriginalToSource(PropertyHelper.GetPropertyName<string>(() => Resources.RMC_CopiedRadioNotExist_Warning_For_ImportCSV), 0));
					return;
				}
				if (!cache.CopiedRadioCache.ContainsKey(copiedRadioSN))
				{
					cache.CopiedRadioCache.Add(copiedRadioSN, copiedRadio);
				}
				// A copied radio without MVO is cached but not copied, and hasMVO stays false.
				if (!ServiceUtility.HasMVO(copiedRadio))
				{
					warningList.Add(WarningMessageConverter.OriginalToSource(PropertyHelper.GetPropertyName<string>(() => Resources.RMC_CopiedRadio_NoMVO_Warning_For_ImportCSV), 0));
					return;
				}
				KeyValuePair<Radio, Codeplug> copiedCPS;
				if (cache.RadioFromBLLCache.ContainsKey(copiedRadio))
				{
					copiedCPS = cache.RadioFromBLLCache[copiedRadio];
				}
				else
				{
					// The copy is built from the copied radio's current codeplug, not its working
					// one.
					copiedCPS = ((IConfigOperation)RadioFeatureOperationFactory.GetInstance()).GenerateNewEMRadioByAnotherRadio(new KeyValuePair<Radio, Codeplug>(copiedRadio, copiedRadio.CurrentCodeplug));
				}
				// An incomplete copy aborts the row with ErrorWhenCopyRadio, and nothing is cached
				// for that radio, so a later row retries the copy.
				if (copiedCPS.Key == null || copiedCPS.Value == null)
				{
					throw new LegacyCommonException(CommonErrorCode.ErrorWhenCopyRadio);
				}
				if (!cache.RadioFromBLLCache.ContainsKey(copiedRadio))
				{
					cache.RadioFromBLLCache.Add(copiedRadio, copiedCPS);
				}
				radioRq.CopiedRadio = new KeyValuePair<Radio, Codeplug>?(copiedCPS);
				hasMVO = true;
				productLine = copiedCPS.Key.ProductFamily;
			}
		}

		/// <summary>
		/// ConfigUuid is always reset first. With MVO, an empty or delete-char name leaves it null,
		/// while a known name sets the uuid and the mandatory sets. Without MVO, a given name only
		/// adds a warning. Example: an existing radio without MVO, no copied serial and config "A"
		/// gives ConfigUuid null plus the NoMVO warning.
		/// </summary>
		public override ImportRadioFromCSVRequest HandleTemplateAndConfigForImportCSV(Radio existedRadio, string templateName, string configName, string copiedRadioSN, ImportRadioFromCSVRequest radioRq, ImportCsvCache cache, ref List<string> warningList)
		{
			bool hasMVO = false;
			int? productLine = default(int?);
			Radio copiedRadio = null;
			this.HandleCopiedRadio(existedRadio, copiedRadioSN, ref hasMVO, ref productLine, ref copiedRadio, ref radioRq, ref cache, ref warningList);
			radioRq.ConfigUuid = null;
			if (hasMVO)
			{
				ConfigurationViewSummary config = null;
				// An empty name or the delete character both mean no configuration, and neither
				// adds a warning.
				if (string.IsNullOrEmpty(configName) || Utility.IsDeleteChar(configName))
				{
					radioRq.ConfigUuid = null;
				}
				else
				{
					if (cache.ConfigurationCahce.ContainsKey(configName))
					{
						config = cache.ConfigurationCahce[configName];
					}
					else
					{
						// As with copied radios, a name the server does not know is not cached and
						// is looked up again on later rows.
						config = ServerAccessor.GetInstance(true, false).GetConfigurationSummaryByName(configName);
					}
					if (config == null)
					{
						radioRq.ConfigUuid = null;
						warningList.Add(WarningMessageConverter.OriginalToSource(PropertyHelper.GetPropertyName<string>(() => Resources.RMC_ConfigNotExist_Warning_For_ImportCSV), 0));
					}
					else
					{
						if (!cache.ConfigurationCahce.ContainsKey(configName))
						{
							cache.ConfigurationCahce.Add(configName, config);
						}
						radioRq.ConfigUuid = new Guid?(config.Uuid);
						// Mandatory sets are taken for the current PAC type, not for the product
						// line that HandleCopiedRadio found.
						PACType productLineForMandatorySets = Utility.GetBLL_PAC();
						radioRq.MandatorySetsList = this.GetMandatorySetsList(productLineForMandatorySets);
					}
				}
			}
			else if (!string.IsNullOrEmpty(configName) && !Utility.IsDeleteChar(configName))
			{
				radioRq.ConfigUuid = null;
				warningList.Add(WarningMessageConverter.OriginalToSource(PropertyHelper.GetPropertyName<string>(() => Resources.RMC_NoMVO_Warning_For_ImportCSV), 0));
			}
			return radioRq;
		}

		/// <summary>
		/// ION and ION_R30 accept any IP program system except IPProgramSystemOther, LEX_L11
		/// accepts any except IPProgramSystemLE, and every other family is rejected. sys is passed
		/// by ref but is not changed.
		/// </summary>
		private bool DeviceSupportIPSystem(ref IPProgramSystem sys, ProductFamily family)
		{
			switch (family)
			{
			case ProductFamily.ION:
			case ProductFamily.ION_R30:
				return !(sys is IPProgramSystemOther);
			case ProductFamily.LEX_L11:
				return !(sys is IPProgramSystemLE);
			default:
				return false;
			}
		}

		public override ImportRadioFromCSVRequest HandleIPProgramSystemForImportCSV(Radio existedRadio, string ipProgramSystemAlias, string copiedRadioSN, ImportRadioFromCSVRequest radioRq, ImportCsvCache cache, ref List<string> warningList)
		{
			bool hasMVO = false;
			int? productLine = default(int?);
			Radio copiedRadio = null;
			this.HandleCopiedRadio(existedRadio, copiedRadioSN, ref hasMVO, ref productLine, ref copiedRadio, ref radioRq, ref cache, ref warningList);
			// Only matrix requests carry an IP program system; for other requests only
			// HandleCopiedRadio's effects on radioRq remain.
			ImportMatrixRadioFromCSVRequest matrixRequest = radioRq as ImportMatrixRadioFromCSVRequest;
			if (matrixRequest != null)
			{
				IPProgramSystem ipProgramSystem = null;
				if (string.IsNullOrEmpty(ipProgramSystemAlias) || Utility.IsDeleteChar(ipProgramSystemAlias))
				{
					matrixRequest.IPProgramSystemUuid = null;
				}
				else
				{
					if (cache.IPProgramSystemCache.ContainsKey(ipProgramSystemAlias))
					{
						ipProgramSystem = cache.IPProgramSystemCache[ipProgramSystemAlias];
					}
					else
					{
						ipProgramSystem = ServerAccessor.GetInstance(true, false).GetIPProgramSystemByAlias(ipProgramSystemAlias);
						// Unlike configurations, a null server result is cached too, so an unknown
						// alias is queried only once per cache.
						cache.IPProgramSystemCache.Add(ipProgramSystemAlias, ipProgramSystem);
					}
					if (ipProgramSystem == null)
					{
						matrixRequest.IPProgramSystemUuid = null;
						warningList.Add(WarningMessageConverter.OriginalToSource(PropertyHelper.GetPropertyName<string>(() => Resources.RMC_IPProgramSystemNotExist_Warning_For_ImportCSV), 0));
					}
					else
					{
						bool flag = true;
						if (hasMVO)
						{
							// This relies on HandleCopiedRadio having set productLine whenever it
							// set hasMVO.
							flag = this.DeviceSupportIPSystem(ref ipProgramSystem, (ProductFamily)productLine.Value);
						}
						else if (ipProgramSystem is IPProgramSystemOther)
						{
							flag = false;
						}
						if (!flag)
						{
							matrixRequest.IPProgramSystemUuid = null;
							warningList.Add(WarningMessageConverter.OriginalToSource(PropertyHelper.GetPropertyName<string>(() => Resources.RMC_IPProgramSystemNotSupported_Warning_For_ImportCSV), 0));
						}
						else
						{
							matrixRequest.IPProgramSystemUuid = new Guid?(ipProgramSystem.Uuid);
						}
					}
				}
			}
			return radioRq;
		}

		/// <summary>
		/// A row qualifies when a copied radio was attached to the request, or when the existing
		/// radio has MVO.
		/// </summary>
		public override bool IsQualifiedRadio(Radio existedRadio, ImportRadioFromCSVRequest rq)
		{
			bool result = false;
			if (rq.CopiedRadio != null)
			{
				result = true;
			}
			else if (existedRadio != null && ServiceUtility.HasMVO(existedRadio))
			{
				result = true;
			}
			return result;
		}

		public override RegionName? GetDefaultRegion()
		{
			return new RegionName?(RegionName.NA);
		}

		/// <summary>
		/// For each raw license name from the server, the name is split into a license name and a
		/// region. Names that fail to split, or that split into an empty license name, are skipped.
		/// The display name comes from resources and the summary is matched by the full raw name,
		/// so it is null when the server has no summary for it.
		/// </summary>
		public override List<AppLicenseInfo> GetRegisteredAppLicenses()
		{
			List<AppLicenseInfo> allRegisteredLicenses = new List<AppLicenseInfo>();
			List<string> rawLicenseNames = this.GetPCRAppLicenseNames();
			List<ApplicationFeatureSummary> rawFeatureSummaries = ServerAccessor.GetInstance(true, false).ListApplicationFeatureSummaries();
			foreach (string featureName in rawLicenseNames)
			{
				string licenseName;
				RegionName? region;
				if (ServiceContainer.Instance.AppLicenseService.SplitRawLicenseName(featureName, out licenseName, out region) && !string.IsNullOrEmpty(licenseName))
				{
					AppLicenseInfo info = new AppLicenseInfo
					{
						FeatureName = Resources.ResourceManager.GetString(licenseName),
						FeatureType = Utility.GetAppLicenseTypeByName(featureName),
						Region = region,
						RawFeatureCode = featureName
					};
					ApplicationFeatureSummary featureSummary = rawFeatureSummaries.FirstOrDefault((ApplicationFeatureSummary ft) => ft.FeatureName == featureName);
					info.AppFeatureSummary = featureSummary;
					// RSS_ONLINE_POD licenses are left out of the registered list.
					if (info.FeatureType != AppLicenseType.RSS_ONLINE_POD)
					{
						allRegisteredLicenses.Add(info);
					}
				}
			}
			return allRegisteredLicenses;
		}

		public override List<string> GetPCRAppLicenseNames()
		{
			// With no license data from the server, the result is an empty list rather than null.
			byte[] wholeLicenseRawData = ServerAccessor.GetInstance(true, false).GetAppLicenses();
			if (wholeLicenseRawData == null)
			{
				return new List<string>();
			}
			string hostId = ServiceContainer.Instance.AppLicenseService.GenerateHostID();
			// Features are queried for this host's generated id, and radio-management licenses are
			// filtered out so only the remaining app licenses are returned.
			return (from f in RadioManagementSoftwareLicenseAdapter.Instance.QueryFeaturesFromResponse(wholeLicenseRawData, hostId, string.Empty, string.Empty, false).features
			where !Utility.IsAppLicense_RadioManagement(f.featureName)
			select f.featureName).ToList<string>() ?? new List<string>();
		}

		protected AppLicenseInfo GetPCRDefaultAppLicenceInfo(List<ApplicationFeatureSummary> appFeatureSummaries, string feature, AppLicenseType licenseType, RegionName regionName)
		{
			AppLicenseInfo info = new AppLicenseInfo
			{
				FeatureName = Resources.ResourceManager.GetString(feature),
				FeatureType = licenseType,
				Region = new RegionName?(regionName)
			};
			// The raw code is the region prefix followed by the feature, for example the NA prefix
			// plus TRBOCPS_RRP. That full code is the key used to find the server summary.
			info.RawFeatureCode = Utility.GetLicensePrefixByRegion(info.Region.Value) + feature;
			info.AppFeatureSummary = appFeatureSummaries.FirstOrDefault((ApplicationFeatureSummary ft) => ft.FeatureName == info.RawFeatureCode);
			return info;
		}

		public List<string> CreatePCRDefaultAppLicenseNames()
		{
			// This builds six prefixed names, with TRBOCPS_RRP repeated for three regions.
			return new List<string>
			{
				Utility.GetLicensePrefixByRegion(RegionName.NA) + "TRBOCPS_25KHZ",
				Utility.GetLicensePrefixByRegion(RegionName.NA) + "TRBOCPS_NPSPAC",
				Utility.GetLicensePrefixByRegion(RegionName.NA) + "TRBOCPS_RRP",
				Utility.GetLicensePrefixByRegion(RegionName.China) + "TRBOCPS_RRP",
				Utility.GetLicensePrefixByRegion(RegionName.Europe) + "TRBOCPS_RRP",
				Utility.GetLicensePrefixByRegion(RegionName.Asia) + "TRBOCPS_NONSPAINFREQ"
			};
		}

		public override List<string> GetPCRDefaultAppLicenseNames()
		{
			return ConfigDeviceOperation._pcrLicenseNameList;
		}

		/// <summary>
		/// Seven entries are built, each with a server summary looked up from one shared list
		/// fetched once.
		/// </summary>
		public override List<AppLicenseInfo> GetPCRDefaultAppLicenses()
		{
			List<AppLicenseInfo> allDefaultLicenses = new List<AppLicenseInfo>();
			List<ApplicationFeatureSummary> appFeatureSummaries = ServerAccessor.GetInstance(true, false).ListApplicationFeatureSummaries();
			allDefaultLicenses.Add(this.GetPCRDefaultAppLicenceInfo(appFeatureSummaries, "TRBOCPS_25KHZ", AppLicenseType.ANALOG_25KHZ_CHANNEL, RegionName.NA));
			allDefaultLicenses.Add(this.GetPCRDefaultAppLicenceInfo(appFeatureSummaries, "TRBOCPS_NPSPAC", AppLicenseType.NPSPAC_CHANNEL, RegionName.NA));
			allDefaultLicenses.Add(this.GetPCRDefaultAppLicenceInfo(appFeatureSummaries, "TRBOCPS_RRP", AppLicenseType.REGISTRATION_ROAMING_POD, RegionName.NA));
			allDefaultLicenses.Add(this.GetPCRDefaultAppLicenceInfo(appFeatureSummaries, "TRBOCPS_RRP", AppLicenseType.REGISTRATION_ROAMING_POD, RegionName.China));
			allDefaultLicenses.Add(this.GetPCRDefaultAppLicenceInfo(appFeatureSummaries, "TRBOCPS_RRP", AppLicenseType.REGISTRATION_ROAMING_POD, RegionName.Europe));
			allDefaultLicenses.Add(this.GetPCRDefaultAppLicenceInfo(appFeatureSummaries, "TRBOCPS_NONSPAINFREQ", AppLicenseType.NO_SPA_FOR_ANALOG_CHANNELS, RegionName.Asia));
			allDefaultLicenses.Add(this.GetPCRDefaultAppLicenceInfo(appFeatureSummaries, "TRBOCPS_NONKOREAANALOGCHAN", AppLicenseType.NO_NONKOREAANALOG_CHANNELS, RegionName.China));
			return allDefaultLicenses;
		}

		/// <summary>
		/// A null list throws ArgumentNullException, and any null or default region throws. Asia,
		/// NA, China and Europe count as supported without a license check, while any other region
		/// needs a registered REGISTRATION_ROAMING_POD license for that same region. The result is
		/// true if at least one region qualifies, and false for an empty list.
		/// </summary>
		public override bool IsAppLicenseSupport_RRP(IList<RegionName?> regionList)
		{
			if (regionList == null)
			{
				throw new ArgumentNullException();
			}
			bool result = false;
			// Registered licenses are fetched once, before the loop, even when no region needs
			// them.
			List<AppLicenseInfo> availableLicenses = this.GetRegisteredAppLicenses();
			using (IEnumerator<RegionName?> enumerator = regionList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					RegionName? regionItem = enumerator.Current;
					if (regionItem == null || regionItem.Value == default(RegionName))
					{
						throw new Exception();
					}
					switch (regionItem.GetValueOrDefault())
					{
					case RegionName.Asia:
					case RegionName.NA:
					case RegionName.China:
					case RegionName.Europe:
						result = true;
						continue;
					}
					if (availableLicenses.FirstOrDefault((AppLicenseInfo lns) => lns.FeatureType == AppLicenseType.REGISTRATION_ROAMING_POD && lns.Region == regionItem) != null)
					{
						result = true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Both strings must be non-empty, or the result is false. The option counts must match,
		/// and each target option must exist in the source with the same status. Example: equal
		/// counts with one target option missing from the source gives false.
		/// </summary>
		public override bool ValidatePCRCFS_Equal(string sourceCFS, string targetCFS)
		{
			bool result = true;
			if (!string.IsNullOrEmpty(sourceCFS) && !string.IsNullOrEmpty(targetCFS))
			{
				OptionsCollection sourceCFSOptions = OptionsCollection.DeserializeFromXML(sourceCFS);
				OptionsCollection targetCFSOptions = OptionsCollection.DeserializeFromXML(targetCFS);
				if (sourceCFSOptions.OptionsList.Count<OptionDesItem>() != targetCFSOptions.OptionsList.Count<OptionDesItem>())
				{
					result = false;
				}
				else
				{
					// The loop's result is returned here, so the false below is reached only when
					// an input is empty.
					using (List<OptionDesItem>.Enumerator enumerator = targetCFSOptions.OptionsList.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							OptionDesItem targetCFSOption = enumerator.Current;
							OptionDesItem sourceCFSOption = sourceCFSOptions.GetOptionByID(targetCFSOption.OptionID);
							if (sourceCFSOption == null || sourceCFSOption.OptionStatus != targetCFSOption.OptionStatus)
							{
								result = false;
								break;
							}
						}
						return result;
					}
				}
			}
			result = false;
			return result;
		}

		/// <summary>
		/// Unlike ValidatePCRCFS_Equal, an empty source or target passes. The check fails only when
		/// an option enabled in the target is UNSUPPORTED or LICENSED in the source; target options
		/// missing from the source pass.
		/// </summary>
		public override bool ValidatePCRCFS(string sourceCFS, string targetCFS)
		{
			bool result = true;
			if (!string.IsNullOrEmpty(sourceCFS) && !string.IsNullOrEmpty(targetCFS))
			{
				OptionsCollection sourceCFSOptions = OptionsCollection.DeserializeFromXML(sourceCFS);
				OptionsCollection targetCFSOptions = OptionsCollection.DeserializeFromXML(targetCFS);
				using (List<OptionDesItem>.Enumerator enumerator = targetCFSOptions.OptionsList.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						OptionDesItem targetCFSOption = enumerator.Current;
						if (targetCFSOption.OptionStatus == OptionStatusEnum.ENABLE)
						{
							OptionDesItem sourceCFSOption = sourceCFSOptions.GetOptionByID(targetCFSOption.OptionID);
							if (sourceCFSOption != null)
							{
								if (sourceCFSOption.OptionStatus == OptionStatusEnum.UNSUPPORTED || sourceCFSOption.OptionStatus == OptionStatusEnum.LICENSED)
								{
									result = false;
									break;
								}
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// PBA true names the file after the serial number; false or null uses the config name, and
		/// templateName is not read.
		/// </summary>
		public override string GetFileNameForExportCodeplug(string serialNumber, string templateName, string configName, bool? hasPBA)
		{
			if (hasPBA == true)
			{
				return serialNumber;
			}
			return configName;
		}

		/// <summary>
		/// isCreateTemplate is not read, and neither radio nor config creation throws. isApply wins
		/// over the other flags; radio plus config gives CheckOutAndApplyConfigOrTemplate, radio
		/// only gives OnlyCheckOutFromStatusBar, and config only gives
		/// OnlyApplyConfigOrTemplateFromStatusBar.
		/// </summary>
		public override ImportOption GetImportOption(bool isCreateRadio, bool isCreateTemplate, bool isCreateConfig, bool isApply)
		{
			ImportOption importOption = ImportOption.OnlyCheckOutFromStatusBar;
			if (!isCreateRadio && !isCreateConfig)
			{
				throw new ArgumentOutOfRangeException();
			}
			if (isApply)
			{
				importOption = ImportOption.ApplyConfigOrTemplateToRadio;
			}
			else if (isCreateRadio && isCreateConfig)
			{
				importOption = ImportOption.CheckOutAndApplyConfigOrTemplate;
			}
			else
			{
				importOption = (isCreateRadio ? ImportOption.OnlyCheckOutFromStatusBar : ImportOption.OnlyApplyConfigOrTemplateFromStatusBar);
			}
			return importOption;
		}

		public override bool CanImportRadio(bool isCreateRadio, bool isCreateConfig)
		{
			// This matches the condition under which GetImportOption does not throw.
			return isCreateRadio || isCreateConfig;
		}

		public override bool IsInitializeImportRadio(out bool canOverride)
		{
			canOverride = false;
			return false;
		}

		public override bool IsValidAppLicense(string licenseName)
		{
			return Utility.IsAppLicense(licenseName);
		}

		/// <summary>
		/// Export is allowed for any status other than NotCheckedOut, or when PBA is true whatever
		/// the status.
		/// </summary>
		public override bool CanExportCodeplug(RadioStatus radioStatus, bool? hasPBA)
		{
			return radioStatus != RadioStatus.NotCheckedOut || hasPBA == true;
		}

		/// <summary>
		/// This override, and the two IP checks after it, always report valid with
		/// CommonErrorCode.None.
		/// </summary>
		public override bool ValidateIPConflictWithLocalServerIPAddress(Apx_ArgumentOfSharedConstraint arge, bool? locationEnable, bool? p25LocationReporting, int? arsMode, bool? directLocationRegistration, string locationServerIPAddress, out CommonErrorCode error)
		{
			error = CommonErrorCode.None;
			return true;
		}

		public override bool ValidataIPConflictWithBluetoothPANNetworkBaseAddress(Apx_ArgumentOfSharedConstraint arge, string bluetoothPANNetworkBaseAddress, out CommonErrorCode error)
		{
			error = CommonErrorCode.None;
			return true;
		}

		public override bool ValidataIPConflictLink2IPs(Apx_ArgumentOfSharedConstraint arge, bool IsDVRSMSUOperation, string PeerIP_Link2, string SubscriberIP_Link2, out CommonErrorCode error)
		{
			error = CommonErrorCode.None;
			return true;
		}

		public override void ResetRegionWithAppRegion(Radio d)
		{
		}

		/// <summary>
		/// Set once by the constructor and used by GetPCRKeys for key lookups.
		/// </summary>
		private readonly IServerAccessor _serverAccessor;

		/// <summary>
		/// Static and shared by all instances, and reassigned by each constructor call; it stays
		/// null until the first instance is created.
		/// </summary>
		private static List<string> _pcrLicenseNameList;
	}
}
