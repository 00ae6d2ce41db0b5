/*
 * Wraps a radio summary record for display and editing, passing most properties straight through
 * to the summary and raising a change notice only when a stored value actually changes. The
 * constructor parses the summary's AppCFS license XML once. ParseLicenses drives
 * ParseLicenseXmlString, which reads each license element, turns its numeric STATUS into localized
 * text through ParseLDTFeatureStatus and keeps the ones whose text is not the disabled text. The
 * kept items fill FeatureList and their count fills Licenses; Apps and Certificates are held only
 * in this object, not in the summary.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.ResourceRepository;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class CommonUIDevice : RadioBase
    {
        #region constructor

        /// <summary>
        /// A null summary is replaced by an empty one before it reaches the base class. Parsing
        /// runs after the base constructor so that CommonRadioSummary can be read. It writes the
        /// backing fields directly, so no change notices fire while the object is being built.
        /// </summary>
        public CommonUIDevice(CommonRadioSummaryDTO radioSummary)
            : base("Common", radioSummary ?? new CommonRadioSummaryDTO())
        {
            ParseLicenses(CommonRadioSummary.AppCFS);
        }

        #endregion constructor

        public string IMEI
        {
            get
            {
                return CommonRadioSummary.IMEI;
            }

            // Null or whitespace becomes empty, and anything else is upper-cased with the current
            // culture, so "ab12" is stored as "AB12" and "  " as an empty string; setting an equal
            // value raises nothing.
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    value = string.Empty;
                }

                if (!string.IsNullOrEmpty(value))
                {
                    value = value.ToUpper(CultureInfo.CurrentCulture);
                }

                if (value != CommonRadioSummary.IMEI)
                {
                    CommonRadioSummary.IMEI = value;
                    RaisePropertyChanged("IMEI");
                }
            }
        }

        public string ProductIdentifier
        {
            get
            {
                return CommonRadioSummary.ProductIdentifier;
            }

            set
            {
                if (value != CommonRadioSummary.ProductIdentifier)
                {
                    CommonRadioSummary.ProductIdentifier = value;
                    RaisePropertyChanged("ProductIdentifier");
                }
            }
        }
        
        private string apps;

        public string Apps
        {
            get { return apps; }
            set
            {
                if (apps != value)
                {
                    apps = value;
                    RaisePropertyChanged("Apps");
                }
            }
        }

        private int licenses;

        public int Licenses
        {
            get { return licenses; }
            set
            {
                if (licenses != value)
                {
                    licenses = value;
                    RaisePropertyChanged("Licenses");
                }
            }
        }

        public bool? Staged
        {
            // A missing flag reads as false, so bindings never get null.
            get
            {
                return CommonRadioSummary.IsStaged != null ? CommonRadioSummary.IsStaged : false;
            }

            set
            {
                var oldValue = CommonRadioSummary.IsStaged;
                var newValue = value;
                // Both the value and HasValue must match to skip, so setting false over a stored
                // null still writes false and raises Staged, even though the getter shows false
                // before and after.
                if (oldValue.GetValueOrDefault() == newValue.GetValueOrDefault() && oldValue.HasValue == newValue.HasValue)
                {
                    return;
                }

                CommonRadioSummary.IsStaged = value;
                RaisePropertyChanged("Staged");
            }
        }

        public string Package
        {
            get
            {
                return CommonRadioSummary.ProvisioningName;
            }

            set
            {
                if (CommonRadioSummary.ProvisioningName != value)
                {
                    CommonRadioSummary.ProvisioningName = value;
                    RaisePropertyChanged("Package");
                }
            }
        }

        public string HomeSet
        {
            get
            {
                return CommonRadioSummary.HomeSetPackageName;
            }

            set
            {
                if (CommonRadioSummary.HomeSetPackageName != value)
                {
                    CommonRadioSummary.HomeSetPackageName = value;
                    RaisePropertyChanged("HomeSet");
                }
            }
        }

        private string certificates;

        public string Certificates
        {
            get { return certificates; }
            set
            {
                if (certificates != value)
                {
                    certificates = value;
                    RaisePropertyChanged("Certificates");
                }
            }
        }

        /// <summary>
        /// The summary object held by the base class, cast back to this type; every pass-through
        /// property above reads and writes through it.
        /// </summary>
        private CommonRadioSummaryDTO CommonRadioSummary
        {
            get
            {
                return RadioSummaryEntity as CommonRadioSummaryDTO;
            }
        }

        #region feature list 

        private List<LicenseItem> featureList;
        public List<LicenseItem> FeatureList
        {
            get { return featureList; }
            set
            {
                if (featureList != value)
                {
                    featureList = value;
                    RaisePropertyChanged("FeatureList");
                }
            }
        }

        /// <summary>
        /// One kept license: LicenseName is the resource text found for the element name, and
        /// LicenseStauts is the localized status text, not the numeric status.
        /// </summary>
        public class LicenseItem
        {
            public string LicenseName { get; set; }
            public string LicenseStauts { get; set; }
            public LicenseItem() { }
        }

        public class ModelType
        {
            public string ModelNumber { get; set; }
            public ModelType() { }
        }

        class LicensesArgs
        {
            public string XmlString { get; set; }
            public List<LicenseItem> LicenseList { get; set; }
            public int AvailableCount { get; set; }
        }

        /// <summary>
        /// Tag names and format strings for the license XML; the node format nests {2} in an inner
        /// {1} element inside an outer {0} element. Parsing compares child names with STATUS after
        /// upper-casing both sides, so case does not matter.
        /// </summary>
        private static class LicenseTags
        {
            public static readonly string LICENSES = "LICENSES";
            public static readonly string LICENSE_APPLICABLE = "Applicable";
            public static readonly string LICENSE_STATUS = "STATUS";
            public static readonly string LICENSE_DISABLED = "DISABLED";
            public static readonly string LICENSE_ENABLED = "Enabled";
            public static readonly string LISTID = "ListID";
            public static readonly string LICENSE_FREE = "FREE";
            public static readonly string LICENSE_FEATURE = "FEATURE";

            public static readonly string LDT_LICENSENODESTRINGFORMAT = "<{0}><{1}>{2}</{1}></{0}>";
            public static readonly string LDT_LICENSEXMLSTRINGFORMAT = "<{0}>{1}</{0}>";
        }

        /// <summary>
        /// Maps a status to its localized display text; any status not listed here yields an empty
        /// string.
        /// </summary>
        private static string ParseLDTFeatureStatus(FeatureStatus featureStatus)
        {
            var statsString = string.Empty;

            switch (featureStatus)
            {
                case FeatureStatus.Disabled:
                    statsString = Resources.License_Status_PCR_Disabled;
                    break;
                case FeatureStatus.Free:
                    statsString = Resources.License_Status_PCR_Free;
                    break;
                case FeatureStatus.Active:
                    statsString = Resources.License_Status_PCR_Active;
                    break;
                case FeatureStatus.Registered:
                    statsString = Resources.License_Status_Registered;
                    break;
                case FeatureStatus.PendingActivation:
                    statsString = Resources.License_Status_PendingActive;
                    break;

                case FeatureStatus.Scheduled:
                    statsString = Resources.License_Status_ScheduledActivation;
                    break;
            }
            return statsString;
        }

        /// <summary>
        /// Empty input, or a failure anywhere in parsing, leaves an empty feature list and a count
        /// of zero, so FeatureList is not null once construction has finished.
        /// </summary>
        private void ParseLicenses(string licenseXml)
        {
            if (!string.IsNullOrEmpty(licenseXml))
            {
                try
                {
                    var argsObj = new LicensesArgs();

                    argsObj = ParseLicenseXmlString(licenseXml, argsObj);
                    // The list can still be null here when the XML fails to load, because the
                    // parser swallows the error before it creates the list.
                    if (argsObj.LicenseList != null)
                    {
                        this.featureList = new List<LicenseItem>(argsObj.LicenseList);
                    }
                    else
                    {
                        this.featureList = new List<LicenseItem>();
                    }

                    this.licenses = argsObj.AvailableCount;
                }
                catch (Exception)
                {
                    this.featureList = new List<LicenseItem>();
                    this.licenses = 0;
                }
            }
            else
            {
                this.featureList = new List<LicenseItem>();
                this.licenses = 0;
            }
        }

        private LicensesArgs ParseLicenseXmlString(string licenseXml, LicensesArgs args)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // Clearing the resolver stops the document from fetching external entities or DTDs
                // while it loads.
                doc.XmlResolver = null;
                doc.LoadXml(licenseXml);
                // Reads the children of the first node of the document, so the text must start
                // with the root element; a leading XML declaration would be that first node and
                // nothing would be parsed.
                var nodeList = doc.ChildNodes[0].ChildNodes;

                args.LicenseList = new List<LicenseItem>();
                args.AvailableCount = 0;
                foreach (XmlNode node in nodeList)
                {
                    LicenseItem listItem = new LicenseItem();
                    // The element name is used as a resource key, so an element with no matching
                    // resource gets a null name.
                    listItem.LicenseName = Resources.ResourceManager.GetString(node.Name);
                    for (var i = 0; i < node.ChildNodes.Count; ++i)
                    {
                        if (node.ChildNodes[i].Name.ToUpper(CultureInfo.CurrentCulture) == LicenseTags.LICENSE_STATUS.ToUpper(CultureInfo.CurrentCulture))
                        {
                            // The inner text must be an integer in the current culture; anything
                            // else throws, is caught below, and ends parsing with the items kept
                            // so far.
                            FeatureStatus fs = (FeatureStatus)int.Parse(node.ChildNodes[i].InnerText, CultureInfo.CurrentCulture);
                            listItem.LicenseStauts = ParseLDTFeatureStatus(fs);
                        }
                    }

                    // Items are filtered by comparing display text with the Disabled text. An
                    // element with no STATUS child has a null status, which does not match a
                    // non-null Disabled text, so it is counted. Example: three licenses, one with
                    // a status mapping to Disabled, give a count of 2 and a two-item list.
                    if (listItem.LicenseStauts != ParseLDTFeatureStatus(FeatureStatus.Disabled))
                    {
                        args.AvailableCount += 1;
                        args.LicenseList.Add(listItem);
                    }
                }
            }
            catch (Exception)
            {
            }
            return args;
        }
        #endregion feature list 
    }
}
