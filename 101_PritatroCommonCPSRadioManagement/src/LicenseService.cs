/*
 * Handles license work for radio management. It queries entitlements and app licenses through the
 * license adapter singleton, turns them into UI rows and feature records, and sends license
 * responses to the server through the inherited server accessor. Every submit, recover and query
 * path first calls GenerateHostID, which caches the host ID in RuntimeInfo so later calls reuse
 * it; most then pass the adapter's response bytes to EnableFeature_CLL or EnableFeature_Radio. Raw
 * license names take the form region prefix, underscore, feature; SplitRawLicenseName parses them
 * and FilterLicenseByRegion relies on it. Subclasses supply per-region feature names and can
 * override the product and feature-name checks, whose base versions reject everything or return
 * empty.
 */
namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
/// <summary>
/// The license service.
/// </summary>
/// 
#region using
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.SoftwareLicenseAdapter;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using System.Collections.Generic;
using System.Linq;
using System;
using Utility = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
#endregion

internal abstract class LicenseService : ServiceBase, ILicenseService
  {
    /// <summary>
    /// Used by GetCloudHostId to join the agency ID and the cloud environment ID; for example
    /// agency "A1" and environment "E2" give "A1_E2".
    /// </summary>
    private const string CloudHostIdSeparator = "_";

	public LicenseService( IServerAccessor serverAccessor ) : base (serverAccessor)
	{
        
	}
	
	#region Entitlement/AID License Operations

    /// <summary>
    /// query available AID Information
    /// </summary>
    /// <param name="EID"></param>
    /// <returns></returns>
    public System.Collections.Generic.List<Pritatro.CommonCPS.RadioManagement.UIModels.EIDInfo> QueryAppEIDInfo(string EID, out string warning)
    {
        // Warning is cleared first, so the caller sees text only when at least one item was
        // skipped as unsupported; each further skip writes the same message again.
        warning = string.Empty;
        Pritatro.CommonCPS.Server.EntityModel.EntitlementList entitlementObject = Pritatro.CommonCPS.RadioManagement.SoftwareLicenseAdapter.RadioManagementSoftwareLicenseAdapter.Instance.QueryAppLicensesFromEntitlementID(EID);
        // An empty entitlement throws the same no-features error as the later check that runs when
        // every item has been filtered out.
        if (!entitlementObject.entitlementItems.Any())
        {
            throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Sfc_No_Features_On_Server);
        }
        System.Collections.Generic.List<Pritatro.CommonCPS.RadioManagement.UIModels.EIDInfo> res = new System.Collections.Generic.List<Pritatro.CommonCPS.RadioManagement.UIModels.EIDInfo>();
        foreach (EntitlementResponseItem item in entitlementObject.entitlementItems)
        {
            // An unsupported product does not fail the whole query; it is skipped and only noted
            // in the warning.
            if (!ServiceContainer.Instance.DeviceOperation.IsValidAppLicense(item.productName))
            {
                warning = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_QueryEID_UnSupported_AppCFS;
                continue;
            }
            string featureName;
            RegionName? region = null;
            // Radio management licenses get a fixed resource name and no region. All others go
            // through the virtual GetFeatureNameRegion, whose base version returns an empty name,
            // so without an override those items are dropped by the check below.
            if (Utility.Utility.IsAppLicense_RadioManagement(item.productName))
            {
                featureName = Pritatro.CommonCPS.ResourceRepository.Resources.ResourceManager.GetString("RMSERVER_RM");
            }
            else
            {
                GetFeatureNameRegion(item.productName, out featureName, out region);
            }

            // Every row starts with a quantity of zero to be entered by the user, and
            // EnterQtyFocus marks that field for input.
            int quantity = 0;
            if (!string.IsNullOrEmpty(featureName))
            {
                Pritatro.CommonCPS.RadioManagement.UIModels.EIDInfo eidInfo = new Pritatro.CommonCPS.RadioManagement.UIModels.EIDInfo(EID, item.activationId, item.productName, featureName,
                    item.totalCount.ToString(System.Globalization.CultureInfo.CurrentCulture), item.availableCount.ToString(System.Globalization.CultureInfo.CurrentCulture),
                    quantity.ToString(System.Globalization.CultureInfo.CurrentCulture)) { EnterQtyFocus = true, Region = region };
                res.Add(eidInfo);
            }
        }

        // For example, an entitlement whose items are all unsupported or have empty feature names
        // leaves res empty and throws, even though the server returned items.
        if (!res.Any())
        {
            throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Sfc_No_Features_On_Server);
        }
        return res;
    }
    #endregion


    /// <summary>
    /// Checks whether the region part of the license name matches the given region.
    /// </summary>
    /// <param name="licenseName">License Name which unique identify license, e.g. Push2Talk</param>
    /// <param name="region">Specific RegionName</param>
    /// <returns></returns>
    public bool FilterLicenseByRegion(string licenseName, Pritatro.CommonCPS.Server.CommonDBConstants.RegionName region)
    {
        // A null or empty name throws ArgumentNullException with no parameter name.
        if (string.IsNullOrEmpty(licenseName))
        {
            throw new ArgumentNullException();
        }

        // Unknown acts as a wildcard, so every non-empty name passes.
        if (region == RegionName.Unknown)
        {
            return true;
        }

        RegionName? actualRegion;
        string trueLicenseName;
        SplitRawLicenseName(licenseName, out trueLicenseName, out actualRegion);

        // Names without a recognized region prefix never match a specific region. For example,
        // "EM_Push2Talk" checked against EMEA returns true; "Push2Talk" has no underscore, so the
        // split leaves region null and the result is false.
        if (actualRegion.HasValue && actualRegion != RegionName.Unknown)
        {
            return actualRegion == region;
        }
        else
        {
            return false;
        }
    }


    /// <summary>
    /// Parse License Name to License Feature and Region.
    /// e.g. EM_Push2Talk -> Push2Talk + EMEA.
    /// </summary>
    /// <param name="rawLicenseName">Raw License Name which used to match FormatName of LicenseInfo in Licence Tiering Configuration File</param>
    /// <param name="licenseName"></param>
    /// <param name="region"></param>
    /// <returns></returns>
    public bool SplitRawLicenseName(string rawLicenseName, out string licenseName, out RegionName? region)
    {
        region = null;
        licenseName = null;
        if (string.IsNullOrEmpty(rawLicenseName))
        {
            throw new ArgumentNullException();
        }

        // Only the first underscore splits the name; "EM_A_B" gives prefix "EM" and name "A_B".
        // With no underscore, or a leading one, sep is at most zero and the method returns false
        // with licenseName still null.
        int sep = rawLicenseName.IndexOf('_');
        if (sep <= 0)
        {
            return false;
        }

        string leading = rawLicenseName.Substring(0, sep);
        licenseName = rawLicenseName.Substring(sep + 1);

        if (!string.IsNullOrEmpty(leading))
        {
            // "EM" is mapped to EMEA by hand. Any other prefix must parse as a RegionName through
            // case-sensitive Enum.TryParse. When parsing fails the method returns false, but
            // licenseName has already been set to the text after the underscore.
            if (string.Equals(leading, "EM", StringComparison.Ordinal))
            {
                region = RegionName.EMEA;
            }
            else if (!Enum.TryParse(leading, out RegionName actualRegion))
            {
                return false;
            }
            else
            {
                region = actualRegion;
            }
        }
        return true;
    }

    public virtual System.Collections.Generic.IList<AppLicenseInfo> GetRadioMgmtFeature()
    {
        IList<AppLicenseInfo> regionFeatureList = new List<AppLicenseInfo>();
        // Each radio management license from the server becomes one AppLicenseInfo. The feature
        // summaries are fetched once and shared across all of them.
        IList<RadioManagementLicenseInfo> svrRMRadioLicenseList = this.ServerAccessor.GetRadioManagementFeature();
        List<ApplicationFeatureSummary> summaryList = this.ServerAccessor.ListApplicationFeatureSummaries();
        foreach (RadioManagementLicenseInfo svrRMRadioLicense in svrRMRadioLicenseList)
        {
            AppLicenseInfo pf = new AppLicenseInfo() { Region = svrRMRadioLicense.Region };
            // Key becomes the raw feature code and Value becomes the display name; both come from
            // the subclass for the license's region.
            KeyValuePair<string, string> featureNameRegion = GetRadioMgmtFeatureName(svrRMRadioLicense.Region);
            pf.RawFeatureCode = featureNameRegion.Key;
            pf.FeatureName = featureNameRegion.Value;
            pf.FeatureType = AppLicenseType.RadioManagement;
            pf.RadioCapacity = svrRMRadioLicense.RadioCapacity;
            pf.UsedRadioCount = svrRMRadioLicense.UsedRadioCount;
            // The summary is matched by raw code. It is null when no summary has that name, and
            // the first match wins when names repeat.
            pf.AppFeatureSummary = summaryList.FirstOrDefault(ft => ft.FeatureName == pf.RawFeatureCode);
            regionFeatureList.Add(pf);
        }
        return regionFeatureList;
    }

    /// <summary>
    /// Key must equal a summary FeatureName for GetRadioMgmtFeature to attach the summary; Value is
    /// shown as the feature name.
    /// </summary>
    public abstract KeyValuePair<string, string> GetRadioMgmtFeatureName(Pritatro.CommonCPS.Server.CommonDBConstants.RegionName? region);

    /// <summary>
    /// Get applier lisense
    /// </summary>
    /// <returns></returns>
    public System.Collections.Generic.List<AppLicenseInfo> GetRegisteredAppLicenses()
    {
        return ServiceContainer.Instance.DeviceOperation.GetRegisteredAppLicenses();
    }

    public virtual System.Collections.Generic.List<string> GetAppLicenseNames(Pritatro.CommonCPS.Server.CommonDBConstants.RegionName? region = null)
    {
        // The base returns an empty list whatever the region; subclasses override it to supply
        // names.
        return new System.Collections.Generic.List<string>();
    }

    /// <summary>
    /// get pcr default tier license info
    /// </summary>
    /// <returns></returns>
    public System.Collections.Generic.List<AppLicenseInfo> GetPCRDefaultAppLicenses()
    {
        return ServiceContainer.Instance.DeviceOperation.GetPCRDefaultAppLicenses();
    }

    public bool IsAppLicenseSupport_RRP(IList<RegionName?> regionList)
    {
        return ServiceContainer.Instance.DeviceOperation.IsAppLicenseSupport_RRP(regionList);
    }

    /// <summary>
    /// GetAppLicenseComments
    /// </summary>
    /// <returns></returns>
    public IList<KeyValuePair<string, string>> GetAppLicenseComments()
    {
        // One pair of FeatureName and Comments per summary, in server order, with duplicates kept.
        IList<KeyValuePair<string, string>> validAppLicenseComments = new List<KeyValuePair<string, string>>();
        List<ApplicationFeatureSummary> summaryList = this.ServerAccessor.ListApplicationFeatureSummaries();
        foreach (ApplicationFeatureSummary summary in summaryList)
        {
            KeyValuePair<string, string> item = new KeyValuePair<string, string>(summary.FeatureName, summary.Comments);
            validAppLicenseComments.Add(item);
        }
        return validAppLicenseComments;
    }

    public string GenerateHostID()
    {
        // The host ID is worked out once and cached in RuntimeInfo. Later calls return the cached
        // value even if RadioCentral or AgencyId change afterward.
        if (string.IsNullOrEmpty(RuntimeInfo.ServerHostID))
        {
          // In radio central mode with an agency ID, the host ID is the agency ID joined to the
          // cloud environment ID; in every other case the server generates it.
          if (RuntimeInfo.RadioCentral && (!string.IsNullOrEmpty(RuntimeInfo.AgencyId)))
          {
            RuntimeInfo.ServerHostID = GetCloudHostId(RuntimeInfo.AgencyId, this.ServerAccessor.GetCloudEnvironmentId());
          }
          else
          {
            RuntimeInfo.ServerHostID = this.ServerAccessor.GenerateHostID();
          }
        }
        return RuntimeInfo.ServerHostID;
    }

    public void EnableFeature_CLL(FeatureResponseObject referenceReq, string hostID, byte[] capabilityResponse)
    {
         this.ServerAccessor.EnableFeature_CLL(referenceReq, hostID, capabilityResponse);
    }

    public void EnableFeature_Radio(string radioID, byte[] capabilityResponse)
    {
          this.ServerAccessor.EnableFeature_Radio(radioID, capabilityResponse);
    }
    
    /// <summary>
    /// submit app license
    /// </summary>
    /// <returns></returns>
    public bool SubmitAppLicense(string AID, int count)
    {
        string hostID = GenerateHostID();
        // The activation request is built for this host and AID with the requested count. The
        // adapter's warning is discarded, and the method returns true whenever no exception is
        // thrown.
        SendDeviceRequest request = RadioManagementSoftwareLicenseAdapter.Instance.CreateActivationRequest(hostID, AID, count);
        byte[] response = RadioManagementSoftwareLicenseAdapter.Instance.SubmitAppLicense(request, hostID, AID, out string warningMsg);
        // A null reference request is passed because the response bytes alone carry the
        // activation.
        EnableFeature_CLL(null, hostID, response);
        return true;
    }

    /// <summary>
    /// The base accepts no product, so SubmitAppLicenseFile always throws unless a subclass
    /// overrides this.
    /// </summary>
    protected virtual bool IsValidProduct(string productName)
    {
        return false;
    }

    public void SubmitAppLicenseFile(byte[] licenseFile)
    {
        string hostID = GenerateHostID();

        bool validLicense = false;
        // A file that cannot be parsed and a file with no valid feature both end in the same
        // file-format error. One valid feature is enough to accept the file.
        try
        {
            FeatureList productLicenseList = RadioManagementSoftwareLicenseAdapter.Instance.QueryFeaturesFromResponse(licenseFile, hostID, string.Empty, string.Empty, false);
            foreach (FeatureItem featureItem in productLicenseList.features)
            {
                if (IsValidProduct(featureItem.featureName))
                {
                    validLicense = true;
                    break;
                }
            }
        }
        catch
        {
            validLicense = false;
        }

        if (!validLicense)
        {
            throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.CommonCPS.ResourceRepository.Resources.Licenses_FileFormat);
        }
        
        // The whole file is forwarded to the server, not only its valid features.
        EnableFeature_CLL(null, hostID, licenseFile);
    }

    public byte[] RecoverAppLicense(out string warningMsg, bool isUpdateToServer = true)
    {
        string hostID = GenerateHostID();
        byte[] respFile = RadioManagementSoftwareLicenseAdapter.Instance.RecoverAppLicense(hostID, out warningMsg);
        // Passing false lets a caller fetch the recovered response without enabling it on the
        // server.
        if (isUpdateToServer)
        {
            EnableFeature_CLL(null, hostID, respFile);
        }
        return respFile;
    }

    public virtual FeatureList GetAppLicensesFromLicenseServer()
    {
        FeatureList productLicenseList = null;
        string hostID = GenerateHostID();

        byte[] respFile = RadioManagementSoftwareLicenseAdapter.Instance.RecoverAppLicense(hostID, out string warningMsg);
        // A null response gives a null result, not an empty list, and the recovery warning is
        // discarded.
        if (respFile != null)
        {
            productLicenseList = RadioManagementSoftwareLicenseAdapter.Instance.QueryFeaturesFromResponse(respFile, hostID, string.Empty, string.Empty, false);
        }

        return productLicenseList;
    }

    public ApplicationFeatureSummary UpdateAppLicense(ApplicationFeatureSummary summary, string comment)
    {
        // A null summary returns null with no server call.
        if (summary != null)
        {
            // The validation set is keyed on the entity's Uuid, filled by AppendValidatedField,
            // and sent with the new comment.
            ValidateEntitySet vf = new ValidateEntitySet()
            {
                RelatedObject = ((IEntity)summary).Uuid,
                Type = ValidateFieldType.ApplicationFeature,
                ValidateEntityList = new List<ValidatedField>()
            };
            Utility.Utility.AppendValidatedField(vf.ValidateEntityList, summary);

            return this.ServerAccessor.UpdateApplicationFeatureComments(summary.FeatureName, comment, vf);
        }
        return null;
    }

    #region Radio License Operations

    /// <summary>
    /// Submit Radio License
    /// </summary>
    /// <param name="radioSN">Radio SN</param>
    /// <param name="EID">CommonEID information</param>
    /// <returns></returns>
    public bool SubmitRadioLicense(string radioSN, Pritatro.CommonCPS.RadioManagement.UIModels.EIDDetail EID)
    {
        string hostID = GenerateHostID();

        // The activation ID is read from the base EIDDetail, while the name tag and notice come
        // from its PCREIDDetail view.
        Pritatro.CommonCPS.RadioManagement.UIModels.PCREIDDetail pcrEID = EID as Pritatro.CommonCPS.RadioManagement.UIModels.PCREIDDetail;

        List<RadioSoftwareLicense> licenseList = new List<RadioSoftwareLicense>()
        {
            new NameStyleRadioSoftwareLicense()
            {
                AID = EID.ActivationID,
                Name = pcrEID.FeatureNameTag,
                Notice = pcrEID.FeatureNotice
            }
        };
        // A single-license list is submitted for the radio's serial number, and the response is
        // applied to that same radio.
        byte[] respFile = RadioManagementSoftwareLicenseAdapter.Instance.SubmitLicense(radioSN, licenseList);
        EnableFeature_Radio(radioSN, respFile);
        return true;
    }

    /// <summary>
    /// The base yields an empty name and no region, which makes QueryAppEIDInfo drop every item
    /// that is not a radio management license.
    /// </summary>
    protected virtual void GetFeatureNameRegion(string rawLicenseName, out string featureName, out RegionName? region)
    {
        featureName = string.Empty;
        region = null;
    }

    /// <summary>
    /// Generate a cloudHostId with agencyId and environment Id
    /// </summary>
    /// <param name="agencyId"></param>
    /// <param name="envId"></param>
    /// <returns></returns>
    private static string GetCloudHostId(string agencyId, string envId)
    {
      // cloud environment Id concatenated to agency Id with _
      return agencyId + CloudHostIdSeparator + envId;
    }
    #endregion
  }
}
