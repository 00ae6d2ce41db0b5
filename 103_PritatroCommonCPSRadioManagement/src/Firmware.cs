using CommonUtility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// A model that describes a firmware
    /// </summary>
    public class Firmware : PackageBase, IComparable
    {
        #region Private Member Variable

        private string vValue;

        #endregion Private Member Variable

        #region Interface Implementation - IComparable

        /// <summary>
        /// Compares the current instance with another object of the same type and returns an integer that indicates whether
        /// the current instance precedes, follows, or occurs in the same position in the sort order as the other object.
        /// </summary>
        /// <param name="obj">Specified object.</param>
        /// <returns>comparison value.</returns>
        public int CompareTo(object obj)
        {
            int result = 0;
            try
            {
                Firmware compareFW = obj as Firmware;

                // Version is never null, but an empty Version makes the indexer throw. That error,
                // and a null or non-Firmware obj, ends up wrapped in LegacyCommonException rather
                // than returned as an order.
                string thisReleaseChar = this.Version[0].ToString();
                string compareReleaseChar = compareFW.Version[0].ToString();

                string thisDigitalVersionNumber = this.Version.Substring(1);
                string compareDigitalVersionNumber = compareFW.Version.Substring(1);

                // The first character of Version is taken as the release type and the rest as the
                // digital version number. The ordinal comparison is reversed, so higher versions
                // sort first. Because it compares characters, not numbers, "9.1" sorts above
                // "10.1".
                if (string.Compare(thisDigitalVersionNumber, compareDigitalVersionNumber, StringComparison.Ordinal) > 0)
                {
                    result = -1;
                }
                else if (string.Compare(thisDigitalVersionNumber, compareDigitalVersionNumber, StringComparison.Ordinal) < 0)
                {
                    result = 1;
                }
                else if (string.Equals(thisDigitalVersionNumber, compareDigitalVersionNumber, StringComparison.Ordinal))
                {
                    // The digital versions are equal, so the release character breaks the tie. A
                    // higher character sorts first.
                    if (string.Compare(thisReleaseChar, compareReleaseChar, StringComparison.Ordinal) > 0)
                    {
                        result = -1;
                    }
                    else if (string.Compare(thisReleaseChar, compareReleaseChar, StringComparison.Ordinal) < 0)
                    {
                        result = 1;
                    }
                    else if (string.Equals(thisReleaseChar, compareReleaseChar, StringComparison.Ordinal))
                    {
                        result = 0;
                    }
                }
            }
            catch (Exception e)
            {
                throw new LegacyCommonException("Compare exception", e);
            }

            return result;
        }

        /// <summary>
        /// Comparison method used for both sorted and unsorted radios in the Device Management UI.
        /// </summary>
        /// <param name="objX">The first FirmwareVersionViewModel to compare.</param>
        /// <param name="objY">The second FirmwareVersionViewModel to compare.</param>
        /// <returns>
        /// Negative number if objX should be displayed first, 0 if they are both equal, and positive if objY should be
        /// displayed first.
        /// </returns>
        public static int CompareFirmwaresIncludingBundles(object objX, object objY)
        {
            int result = 0;
            try
            {
                // A null or non-Firmware argument becomes null here, and the constructor then
                // throws. The catch below turns that into LegacyCommonException.
                CompareFirmwareVersionData compareX = new CompareFirmwareVersionData(objX as Firmware);
                CompareFirmwareVersionData compareY = new CompareFirmwareVersionData(objY as Firmware);
                // Sorting Algorithm TBF-200-0032-021:

                // The sorting in the Firmware Management window, shall be by digital firmware version number, ignoring release type, and then bundle version
                //number i.e. "H18.80.36_JD43_A06.0C.0F.00.00" should appear prior to the version
                // "H18.82.36_JD43_A06.0C.0F.00.00"
                //because 80 is a lower number than 82.

                // Thus we sort by digital version number first:
                if (string.Compare(compareX.DigitalVersionNumber, compareY.DigitalVersionNumber, StringComparison.Ordinal) > 0)
                {
                    result = 1;
                }
                else if (string.Compare(compareX.DigitalVersionNumber, compareY.DigitalVersionNumber, StringComparison.Ordinal) < 0)
                {
                    result = -1;
                }
                else if (string.Equals(compareX.DigitalVersionNumber, compareY.DigitalVersionNumber, StringComparison.Ordinal))
                {
                    // The Digital versions are the same, so examine the bundle number,
                    if (String.Equals(compareX.BundleVersion, compareY.BundleVersion, StringComparison.Ordinal))
                    {
                        // if the bundle versions are also the same then fall back to the release type
                        if (string.Compare(compareX.ReleaseChar, compareY.ReleaseChar, StringComparison.Ordinal) > 0)
                        {
                            result = -1;
                        }
                        else if (string.Compare(compareX.ReleaseChar, compareY.ReleaseChar, StringComparison.Ordinal) < 0)
                        {
                            result = 1;
                        }
                        else if (string.Equals(compareX.ReleaseChar, compareY.ReleaseChar, StringComparison.Ordinal))
                        {
                            result = 0;
                        }
                    }
                    else
                    {
                        // the digital versions are the same, but the bundle version is different.
                        if (string.Compare(compareX.BundleVersion, compareY.BundleVersion, StringComparison.Ordinal) > 0)
                        {
                            result = -1;
                        }
                        else if (string.Compare(compareX.BundleVersion, compareY.BundleVersion, StringComparison.Ordinal) < 0)
                        {
                            result = 1;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw new LegacyCommonException("Compare exception", exception);
            }

            return result;
        }

        #endregion Interface Implementation - IComparable

        #region Public Member Function
        public Firmware()
            : base(GetDefaultPackageSummaryByPac())
        {

        }

        public Firmware(PackageSummary summary)
            : base(summary)
        {

        }

        /// <summary>
        /// Gets or Sets the Guid.
        /// </summary>
        public string Guid { get; set; }

        #region AP and BP

        private string GetPcrFirmwareVersion()
        {
            // Assumes the summary is the PCR type. Any other type would cause a null dereference,
            // so this is only reached through the PCR branch of GetProperty.
            var apVersion = this.PcrFirmwareCodeplugPairGroupSummary.FirmwareVersion;
            var bpVerion = this.PcrFirmwareCodeplugPairGroupSummary.SecondaryFirmwareVersion;
            return VersionUtility.GetApBpFirmwareVersion(apVersion, bpVerion);
        }

        #endregion
        /// <summary>
        /// Gets or Sets firmware version.
        /// </summary>
        public string Version
        {
            get
            {
                // Each summary type stores the version in a different field. For the PCR type it
                // is combined from the primary and secondary firmware versions.
                var result = GetProperty(() => this.TELTERAFirmwareSummary.PackageVersion,
                                         () => this.AstroFirmwareSummary.PackageVersion,
                                         GetPcrFirmwareVersion);
                // Never returns null, so callers can index Version[0] once they have checked it is
                // not empty.
                return result ?? string.Empty;
            }
            set
            {
                // The PCR setter writes only the primary FirmwareVersion. Reading it back still
                // combines that value with the secondary version, so it may not return what was
                // written.
                value = value ?? string.Empty;
                this.SetProperty(() => this.TELTERAFirmwareSummary.PackageVersion = value,
                                        () => this.AstroFirmwareSummary.PackageVersion = value,
                                        () => this.PcrFirmwareCodeplugPairGroupSummary.FirmwareVersion = value);
            }
        }

        /// <summary>
        /// Gets or sets the size of the firmware in bytes.
        /// </summary>
        public long Size
        {
            get
            {
				var size = GetProperty(
					() => this.TELTERAFirmwareSummary.FileSize.HasValue ? this.TELTERAFirmwareSummary.FileSize.ToString() : string.Empty,
					() => this.AstroFirmwareSummary.FileSize.HasValue ? this.AstroFirmwareSummary.FileSize.ToString() : string.Empty,
					() => this.PcrFirmwareCodeplugPairGroupSummary.Size);
                long sizeLong;
				// A missing or non-numeric size, or an entity of none of the three summary types
				// (which makes GetProperty return null), parses as nothing and gives 0 rather than
				// an exception.
				if (long.TryParse(size, out sizeLong))
                {
                    // Rounds up to whole kilobytes, so any partial kilobyte counts as one: 1 byte
                    // gives 1, 1024 gives 1, 1025 gives 2. A zero-byte file gives 0.
                    return (sizeLong + 1023)/ 1024;
                }
				else
				{
					return 0;
				}
			}
			set
			{
                // Stores the smallest byte count that reads back as the same kilobyte value, so
                // the getter returns exactly what was set: 3 KB is stored as 2049 bytes, and (2049
                // + 1023) / 1024 = 3. A value of 0 stores -1023, which reads back as 0.
                long fileSize = (value * 1024) - 1023;
				this.SetProperty(() => this.TELTERAFirmwareSummary.FileSize = fileSize,
						 () => this.AstroFirmwareSummary.FileSize = fileSize,
						 () => this.PcrFirmwareCodeplugPairGroupSummary.Size = fileSize.ToString(CultureInfo.CurrentCulture));
            }
        }

        /// <summary>
        /// Gets or Sets firmware description.
        /// </summary>
        public override string Comments
		{
			get
			{
				return GetProperty(
					() => string.IsNullOrWhiteSpace(TELTERAFirmwareSummary.Comment) ? string.Empty : TELTERAFirmwareSummary.Comment.Trim(),
					() => string.IsNullOrWhiteSpace(AstroFirmwareSummary.Comment) ? string.Empty : AstroFirmwareSummary.Comment.Trim(),
					() =>
					{
						// For a PCR package flagged as still updating, the stored comment is shown
						// together with an import error message, and untrimmed. Otherwise the
						// shared summary comment is used, trimmed.
						if (this.PcrFirmwareCodeplugPairGroupSummary.IsUpdating.HasValue)
						{
							bool isUpdating = this.PcrFirmwareCodeplugPairGroupSummary.IsUpdating.Value;
							if (isUpdating)
							{
								return PcrFirmwareCodeplugPairGroupSummary.Comment + " " + Resources.RMC_PM_UnexpectErrorAferImportPcrFwPackage;
							}
						}

						if (!string.IsNullOrWhiteSpace(this.SummaryEntity.Comment))
						{
							return this.SummaryEntity.Comment.Trim();
						}

						return string.Empty;
					});
			}
			set
			{
				// Writes to the base summary for all three types. For TELTERA and ASTRO the getter
				// reads that type's own Comment, which may be the same member. Values that differ
				// only by surrounding whitespace are compared untrimmed and so get trimmed and
				// stored again.
				if (value != this.SummaryEntity.Comment)
				{
					if (string.IsNullOrEmpty(value))
					{
						value = string.Empty;
					}
					this.SummaryEntity.Comment = value.Trim();
				}
			}
		}

		/// <summary>
		/// Gets or Sets the codeplug version.
		/// </summary>
		public string Codeplug
        {
            get
            {
                return this.GetProperty(() => string.Empty,
                                        () => string.Empty,
                                        () => this.PcrFirmwareCodeplugPairGroupSummary.CodeplugVersion != null ? this.PcrFirmwareCodeplugPairGroupSummary.CodeplugVersion : string.Empty);
            }
            set
            {
                this.SetProperty(() => { },
                                 () => { },
                                 () => this.PcrFirmwareCodeplugPairGroupSummary.CodeplugVersion = value != null ? value : string.Empty);
            }
        }

        /// <summary>
        /// Gets or Sets region.
        /// </summary>
        public RegionName Region
        {
            get
            {
                if (this.SummaryEntity is PCRFirmwareCodeplugPairGroupSummary)
                {
                    // Assumes a PCR summary always has Region set. A null Region throws
                    // InvalidOperationException.
                    return (RegionName)this.PcrFirmwareCodeplugPairGroupSummary.Region.Value;
                }

                return default(RegionName);
            }

            // Region, FirmwareRegion, FirmwareMode, TargetModel and ModelNumber ignore writes.
            // They are read-only views of the summary.
            set
            {
            }
        }

        /// <summary>
        /// Gets or Sets firmware region.
        /// </summary>
        public FirmwareRegion? FirmwareRegion
        {
            get
            {
                if (this.SummaryEntity is PCRFirmwareCodeplugPairGroupSummary)
                {
                    var region = this.PcrFirmwareCodeplugPairGroupSummary.FirmwareRegion;
                    return region != null ? (FirmwareRegion?)region.Value : null;
                }

                return null;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or Sets firmware mode.
        /// </summary>
        public FirmwareMode? FirmwareMode
        {
            get
            {
                if (this.SummaryEntity is PCRFirmwareCodeplugPairGroupSummary)
                {
                    var mode = this.PcrFirmwareCodeplugPairGroupSummary.FirmwareMode;
                    return mode != null ? (FirmwareMode?)mode.Value : null;
                }

                return null;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets MACE version.
        /// </summary>
        public string MACE
        {
            get
            {
                return this.GetProperty(() => string.Empty,
                                        () => this.AstroFirmwareSummary.MaceFlashVersion != null ? this.AstroFirmwareSummary.MaceFlashVersion : string.Empty,
                                        () => string.Empty);
            }
            set
            {
                this.SetProperty(() => { },
                                 () => this.AstroFirmwareSummary.MaceFlashVersion = value != null ? value : string.Empty,
                                 () => { });
            }
        }

        /// <summary>
        /// Gets and sets the IsFreonFirmwareUpgradeFile.
        /// </summary>
        public bool? IsFreonFirmwareUpgradeFile
        {
            get
            {
                return this.GetProperty(
                       () => false,
                       () => this.AstroFirmwareSummary.IsFreonFirmwareUpgradeFile.GetValueOrDefault(),
                       () => false);
            }

            set
            {
                this.SetProperty(
                       () => { },
                       () => this.AstroFirmwareSummary.IsFreonFirmwareUpgradeFile = value.GetValueOrDefault(),
                       () => { });
            }
        }

        /// <summary>
        /// Gets and sets the IsOMAPFirmwareUpgradeFile.
        /// </summary>
        public bool? IsOMAPFirmwareUpgradeFile
        {
            get
            {
                return this.GetProperty(
                       () => false,
                       () => this.AstroFirmwareSummary.IsOMAPFirmwareUpgradeFile.GetValueOrDefault(),
                       () => false);
            }

            set
            {
                this.SetProperty(
                       () => { },
                       () => this.AstroFirmwareSummary.IsOMAPFirmwareUpgradeFile = value.GetValueOrDefault(),
                       () => { });
            }
        }

        /// <summary>
        /// Gets or sets the target mode 
        /// </summary>
        public string TargetModel
        {
            get
            {
                // For ASTRO, a target model starting with "H", or one that the bundle utility
                // reports as a portable bundle, shows as Portable. A mega bundle shows as both
                // portable and mobile, and anything else shows as mobile. An empty TargetModel
                // makes Substring throw.
                return this.GetProperty(() => string.Empty, () => (this.AstroFirmwareSummary.TargetModel != null) ? (this.AstroFirmwareSummary.TargetModel.Substring(0, 1).ToUpper(CultureInfo.CurrentCulture) == "H" || BundleNameUtility.IsPortableBBF(this.AstroFirmwareSummary.TargetModel)) ? Resources.Portable : (BundleNameUtility.IsMegaBundle(this.AstroFirmwareSummary.TargetModel)) ? Resources.BothPortableAndMobile : Resources.Mobile : string.Empty, () => this.PcrFirmwareCodeplugPairGroupSummary.TargetModel);
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the model number.
        /// </summary>
        public string ModelNumber
        {
            get
            {
                return this.GetProperty(() => this.TELTERAFirmwareSummary.ModelNumber, () => string.Empty, () => string.Empty);
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets and sets the RDate.
        /// </summary>
        public string RDate
        {
            get
            {
                return this.GetProperty(() => string.Empty,
                                        () => string.Empty,
                                        () => this.PcrFirmwareCodeplugPairGroupSummary.RDate != null ? this.PcrFirmwareCodeplugPairGroupSummary.RDate : string.Empty);
            }
            set
            {
                this.SetProperty(() => { },
                                 () => { },
                                 () => this.PcrFirmwareCodeplugPairGroupSummary.RDate = value != null ? value : string.Empty);
            }
        }

        /// <summary>
        /// Gets and sets the quantity of radios assigned to the CP Package.
        /// </summary>
        public int Radios { get; set; }

        /// <summary>
        /// Gets or Sets the total count of Reference in Configurations.
        /// </summary>
        public int ReferencesInConfiguration
        {
            get
            {
                int referenceCountInConfiguration = 0;
                // Only PCR and ASTRO summaries carry reference counts. TELTERA always reports 0 and
                // ignores writes.
                if (this.SummaryEntity is PCRFirmwareCodeplugPairGroupSummary)
                {
                    var iReferencesInConfiguration = this.SummaryEntity as PCRFirmwareCodeplugPairGroupSummary;
                    if (iReferencesInConfiguration.ReferenceCountInConfiguration != null)
                    {
                        referenceCountInConfiguration = iReferencesInConfiguration.ReferenceCountInConfiguration.Value;
                    }
                }
                else if (this.SummaryEntity is ASTROFirmwareSummary)
                {
                    var iReferencesInConfiguration = this.SummaryEntity as ASTROFirmwareSummary;
                    if (iReferencesInConfiguration.ReferenceCountInConfiguration != null)
                    {
                        referenceCountInConfiguration = iReferencesInConfiguration.ReferenceCountInConfiguration.Value;
                    }
                }

                return referenceCountInConfiguration;
            }

            set
            {
                if (this.SummaryEntity is PCRFirmwareCodeplugPairGroupSummary)
                {
                    var iReferencesInConfiguration = this.SummaryEntity as PCRFirmwareCodeplugPairGroupSummary;
                    iReferencesInConfiguration.ReferenceCountInConfiguration = value;
                }
                else if (this.SummaryEntity is ASTROFirmwareSummary)
                {
                    var iReferencesInConfiguration = this.SummaryEntity as ASTROFirmwareSummary;
                    iReferencesInConfiguration.ReferenceCountInConfiguration = value;
                }
            }
        }

        /// <summary>
        /// Gets or Sets the quantity of Reference in Template.
        /// </summary>
        public int ReferencesInTemplate
        {
            get
            {
                int referenceCountInTemplate = 0;
                if (this.SummaryEntity is PCRFirmwareCodeplugPairGroupSummary)
                {
                    var iReferencesInTemplate = this.SummaryEntity as PCRFirmwareCodeplugPairGroupSummary;
                    if (iReferencesInTemplate.ReferenceCountInTemplate != null)
                    {
                        referenceCountInTemplate = iReferencesInTemplate.ReferenceCountInTemplate.Value;
                    }
                }
                else if (this.SummaryEntity is ASTROFirmwareSummary)
                {
                    var iReferencesInTemplate = this.SummaryEntity as ASTROFirmwareSummary;
                    if (iReferencesInTemplate.ReferenceCountInTemplate != null)
                    {
                        referenceCountInTemplate = iReferencesInTemplate.ReferenceCountInTemplate.Value;
                    }
                }

                return referenceCountInTemplate;
            }

            set
            {
                if (this.SummaryEntity is PCRFirmwareCodeplugPairGroupSummary)
                {
                    var iReferencesInTemplate = this.SummaryEntity as PCRFirmwareCodeplugPairGroupSummary;
                    iReferencesInTemplate.ReferenceCountInTemplate = value;
                }
                else if (this.SummaryEntity is ASTROFirmwareSummary)
                {
                    var iReferencesInTemplate = this.SummaryEntity as ASTROFirmwareSummary;
                    iReferencesInTemplate.ReferenceCountInTemplate = value;
                }
            }
        }

        /// <summary>
        /// Gets or Sets the base software version.
        /// </summary>
        public string BaseVersion
        {
            get
            {
                return this.GetProperty(() => string.Empty, () => this.AstroFirmwareSummary.BaseSoftwareVersion, () => string.Empty);
            }

            set
            {
                this.SetProperty(() => { }, () => this.AstroFirmwareSummary.BaseSoftwareVersion = value, () => { });
            }
        }

        /// <summary>
        /// Gets or Sets Release
        /// </summary>
        public string Release
        {
            get
            {
                return this.GetProperty(() => string.Empty, () => this.AstroFirmwareSummary.TargetRelease, () => string.Empty);
            }

            set
            {
                this.SetProperty(() => { }, () => this.AstroFirmwareSummary.TargetRelease = value, () => { });
            }
        }

        /// <summary>
        /// Gets and sets Release type.
        /// </summary>
        public TargetReleaseType? ReleaseType
        {
            get
            {
                // Only ASTRO stores a release type. It is held as an int and cast to the enum, so
                // an unknown stored number passes through as an undefined enum value.
                return this.GetProperty(() => null, () => (TargetReleaseType?)this.AstroFirmwareSummary.TargetReleaseType, () => null);
            }

            set
            {
                this.SetProperty(() => { }, () => this.AstroFirmwareSummary.TargetReleaseType = (int?)value, () => { });
            }
        }

        /// <summary>
        /// Gets or sets the VValue and raises the property change notification.
        /// </summary>
        public string VValue
        {
            get { return this.vValue; }
            set
            {
                this.vValue = value;
                RaisePropertyChanged("VValue");
            }
        }

        /// <summary>
        /// Gets the full name of the ASTRO firmware in the format of "&lt;version&gt; - &lt;name&gt; - &lt;release&gt; - &lt;release type&gt;".
        /// </summary>
        public string FullName
        {
            get
            {
                string release = this.ReleaseTypeAsAstroString;
                string[] parts = new[] { this.Version, this.Name, this.Release, release };
                // Empty parts are dropped, so a missing release or release type does not leave
                // dangling separators.
                string namePart = string.Join(" - ", parts.Where(x => !string.IsNullOrEmpty(x)));
                return Resources.RMC_Firmware + ":" + namePart;
            }
        }

        #endregion Property

        /// <summary>
        /// Gets the release type as an ASTRO display string.
        /// </summary>
        public string ReleaseTypeAsAstroString
        {
            get
            {
                switch (this.ReleaseType)
                {
                    case TargetReleaseType.BASE: return RFResourceRepository.ASTRORFResources.TargetReleaseType_Base;
                    case TargetReleaseType.FEAT: return RFResourceRepository.ASTRORFResources.TargetReleaseType_Feat;
                    // A null release type, or any type other than BASE and FEAT, shows as an empty
                    // string.
                    default: return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets instance of ASTROFirmwareSummary from SummaryEntity. returns null if SummaryEntity is not ASTROFirmwareSummary object.
        /// </summary>
        private ASTROFirmwareSummary AstroFirmwareSummary
        {
            get
            {
                return this.SummaryEntity as ASTROFirmwareSummary;
            }
        }

        /// <summary>
        /// Gets instance of PCRFirmwareCodeplugPairGroupSummary from SummaryEntity. returns null if SummaryEntity is not PCRFirmwareCodeplugPairGroupSummary object.
        /// </summary>
        private PCRFirmwareCodeplugPairGroupSummary PcrFirmwareCodeplugPairGroupSummary
        {
            get
            {
                return this.SummaryEntity as PCRFirmwareCodeplugPairGroupSummary;
            }
        }

        /// <summary>
        /// Gets instance of TELTERAFirmwareSummary from SummaryEntity. returns null if SummaryEntity is not TELTERAFirmwareSummary object.
        /// </summary>
        private TELTERAFirmwareSummary TELTERAFirmwareSummary
        {
            get
            {
                return this.SummaryEntity as TELTERAFirmwareSummary;
            }
        }

        /// <summary>
        /// Select the default PackageSummary based on the PACIdentifier.
        /// </summary>
        /// <returns>Default PackageSummary</returns>
        private static PackageSummary GetDefaultPackageSummaryByPac()
        {
            // The parameterless constructor picks the summary type from the running product
            // family. Any other identifier is rejected with an exception.
            switch (RuntimeInfo.PACIdentifier)
            {
                case PACIdentifier.ASTRO:
                    return new ASTROFirmwareSummary();

                case PACIdentifier.PCR:
                    return new PCRFirmwareCodeplugPairGroupSummary();

                case PACIdentifier.TELTERA:
                    return new TELTERAFirmwareSummary();

                default:
                    throw new LegacyCommonException(CommonErrorCode.GeneralInvalidInput, string.Format(CultureInfo.InvariantCulture, "PAC: {0}", RuntimeInfo.PACIdentifier));
            }
        }

        /// <summary>
        /// Get the property from SummaryEntity based on different PACIdentifier, different PAC protoype have their
        /// own function.
        /// forTELTERAFunc is a delegate function would be invoked when the SummaryEntity's type is TELTERAFirmwareSummary.
        /// forASTROFunc is a delegate function would be invoked when the SummaryEntity's type is ASTROFirmwareSummary.
        /// forPcrFunc is a delegate function would be invoked when the SummaryEntity's type is PCRFirmwareCodeplugPairGroupSummary.
        /// </summary>
        /// <typeparam name="TResult">the type of the property.</typeparam>
        /// <param name="forTELTERAFunc">delegate function for TELTERAFirmwareSummary.</param>
        /// <param name="forAstroFunc">delegate function for ASTROFirmwareSummary.</param>
        /// <param name="forPcrFunc">delegate function for PCRFirmwareCodeplugPairGroupSummary.</param>
        /// <returns>the property value based on the PACIdentifier.</returns>
        private TResult GetProperty<TResult>(Func<TResult> forTELTERAFunc, Func<TResult> forAstroFunc, Func<TResult> forPcrFunc)
        {
            // Dispatches on the runtime type of SummaryEntity, not on the product identifier. An
            // entity of none of the three types yields default(TResult), which is null for
            // strings.
            if (this.SummaryEntity is TELTERAFirmwareSummary)
            {
                return forTELTERAFunc.Invoke();
            }
            else if (this.SummaryEntity is ASTROFirmwareSummary)
            {
                return forAstroFunc.Invoke();
            }
            else if (this.SummaryEntity is PCRFirmwareCodeplugPairGroupSummary)
            {
                return forPcrFunc.Invoke();
            }

            return default(TResult);
        }

        /// <summary>
        /// Set the property to SummaryEntity based on different PACIdentifier, different PAC protoype have their
        /// own function.
        /// forTELTERAFunc is a delegate function would be invoked when the SummaryEntity's type is TELTERAFirmwareSummary.
        /// forASTROFunc is a delegate function would be invoked when the SummaryEntity's type is ASTROFirmwareSummary.
        /// forPcrFunc is a delegate function would be invoked when the SummaryEntity's type is PCRFirmwareCodeplugPairGroupSummary.
        /// </summary>
        /// <param name="forTELTERAFunc">delegate function for TELTERAFirmwareSummary.</param>
        /// <param name="forAstroFunc">delegate function for ASTROFirmwareSummary.</param>
        /// <param name="forPcrFunc">delegate function for PCRFirmwareCodeplugPairGroupSummary.</param>
        private void SetProperty(Action forTELTERAFunc, Action forAstroFunc, Action forPcrFunc)
        {
            // The same dispatch as GetProperty. For an unknown entity type the write is silently
            // dropped.
            if (this.SummaryEntity is TELTERAFirmwareSummary)
            {
                forTELTERAFunc.Invoke();
            }
            else if (this.SummaryEntity is ASTROFirmwareSummary)
            {
                forAstroFunc.Invoke();
            }
            else if (this.SummaryEntity is PCRFirmwareCodeplugPairGroupSummary)
            {
                forPcrFunc.Invoke();
            }
        }

        /// <summary>
        /// A struct to contain the release type character, digital version number and the bundle version.
        /// </summary>
        private readonly struct CompareFirmwareVersionData
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="CompareFirmwareVersionData"/> struct.
            /// </summary>
            /// <param name="fw">The firmware to extract data from.</param>
            public CompareFirmwareVersionData(Firmware fw)
            {
                // An empty Version throws here. Both comparers rely on the catch to report it.
                this.ReleaseChar = fw.Version[0].ToString();
                this.DigitalVersionNumber = fw.Version.Substring(1);
                // Uses ToString() of the whole package, not Version, because the bundle suffix is
                // only expected in the full package name.
                this.BundleVersion = GetBundleVersion(fw.ToString());
            }

            /// <summary>
            /// Gets the release character.
            /// </summary>
            public string ReleaseChar { get; }

            /// <summary>
            /// Gets the digital version number.
            /// </summary>
            public string DigitalVersionNumber { get; }

            /// <summary>
            /// Gets the bundle version.
            /// </summary>
            public string BundleVersion { get; }

            /// <summary>
            /// Retrieves the bundle version, or 000.00 if not a bundle.
            /// </summary>
            /// <param name="packageName">The package name to extract the bundle version from.</param>
            /// <returns>The bundle version or 000.00 if not a valid bundle.</returns>
            private static string GetBundleVersion(string packageName)
            {
                // Takes the last six characters as the bundle version (for example "012.34"). This
                // assumes the name ends with the matched pattern. IsMatch finds the pattern
                // anywhere, so a name with text after the pattern yields a different suffix.
                return IsBPUpdateFirmware(packageName) ? packageName.Substring(packageName.Length - 6) : "000.00";
            }

            /// <summary>
            /// Determines if the current firmware is a BP firmware.
            /// </summary>
            /// <param name="packageName">Firmware Package Name.</param>
            /// <returns>True if the current firmware is a BP firmware otherwise, False.</returns>
            private static bool IsBPUpdateFirmware(string packageName)
            {
                // [Character][0-9][0-9].[0-9][0-9].[0-9][0-9]_[0-9][0-9][0-9].[0-9][0-9]
                Regex bundleRegex = new Regex(@"[A-Z][0-9]{2}\.[0-9]{2}\.[0-9]{2}_[0-9]{3}\.[0-9]{2}");

                if (string.IsNullOrEmpty(packageName))
                {
                    return false;
                }

                try
                {
                    // IsMatch finds the pattern anywhere in the name, not only at the end.
                    return bundleRegex.IsMatch(packageName);
                }
                catch (ArgumentException)
                {
                    return false;
                }
            }
        }
    }
}
