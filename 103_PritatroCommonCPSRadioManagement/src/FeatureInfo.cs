/*
 * Models one licensed application feature for binding: its name, capacity, usage and status text,
 * plus the backing ApplicationFeatureSummary entity whose comments and feature code it exposes.
 * The constructor maps the licence type, and for two types also the region, to a feature ID from a
 * static name-to-Guid table; ID then returns that value. UIStatus is computed from Capacity, Used
 * and Status, so those setters announce UIStatus rather than their own names. Unlike similar
 * models, none of these setters checks IsLoading. CopyFrom copies public properties from another
 * FeatureInfo through a shared utility.
 */
#region Using Directives

using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;

#endregion Using Directives

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
	public class FeatureInfo : UIModelBase, ICopyable
	{
		#region Variables

		private string featureName;
		private string used;
		private string capacity;
		private string status;
		private ApplicationFeatureSummary appFeatureSummary;
		/// <summary>
		/// Left as Guid.Empty when the constructor finds no mapping, e.g. ConventionalRomaing with
		/// a null or EuropeMEA region, or a type handled by the default case.
		/// </summary>
		private readonly Guid featureID;
		private readonly AppLicenseType featureType;

		#endregion Variables

		#region Constructor

		public FeatureInfo(string newFeatureName, string newCapacity, string newUsed, string newStatus,
						   ApplicationFeatureSummary featureSummary, AppLicenseType type, RegionName? region)
		{
			this.featureName = newFeatureName;
			this.capacity = newCapacity;
			this.used = newUsed;
			this.status = newStatus;
			this.appFeatureSummary = featureSummary;
			this.featureType = type;
			this.Region = region;
			switch (this.featureType)
			{
				case AppLicenseType.RadioManagement:
					// For RadioManagement a null region is treated the same as Global.
					if (region == null || region == RegionName.Global)
					{
						this.featureID = FeatureIDMap["RadioManagement"];
						break;
					}

					if (region == RegionName.NorthAmerica)
					{
						this.featureID = FeatureIDMap["RadioManagement_NA"];
						break;
					}

					if (region == RegionName.AsiaPac)
					{
						this.featureID = FeatureIDMap["RadioManagement_AS"];
						break;
					}

					if (region == RegionName.LatinAmerica)
					{
						this.featureID = FeatureIDMap["RadioManagement_LA"];
						break;
					}

					if (region == RegionName.EuropeMEA)
					{
						this.featureID = FeatureIDMap["RadioManagement_EMEA"];
						break;
					}
					// Reached only for a region outside the five checked, leaving featureID at
					// Guid.Empty.
					break;
				case AppLicenseType.Hz25kHzChannels:
					this.featureID = FeatureIDMap["25KHZ_NA"];
					break;
				case AppLicenseType.NPSPACChannel:
					this.featureID = FeatureIDMap["NPSPAC_NA"];
					break;
				// Only NorthAmerica, LatinAmerica and AsiaPac have entries; every other region,
				// including null, falls through to the final break.
				case AppLicenseType.ConventionalRomaing:
					if (region == RegionName.NorthAmerica)
					{
						this.featureID =FeatureIDMap["RRP_NA"];
						break;
					}

					if (region == RegionName.LatinAmerica)
					{
						this.featureID = FeatureIDMap["RRP_LA"];
						break;
					}

					if (region == RegionName.AsiaPac)
					{
						this.featureID = FeatureIDMap["RRP_AS"];
						break;
					}
					break;
				case AppLicenseType.NonSpainFrequencies:
					this.featureID = FeatureIDMap["NONSPAINFREQ_EMEA"];
					break;
				case AppLicenseType.NonKoreaAnalogChannels:
					this.featureID = FeatureIDMap["NONKOREAANALOGCHAN_AS"];
					break;
				case AppLicenseType.MCSDetailedSettings:
					this.featureID = FeatureIDMap["HKP_MCS_Applications"];
					break;
				case AppLicenseType.SiDevice:
					this.featureID = FeatureIDMap["Si_Device_Wireless_Audio"];
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Wraps featureID, so this never returns null; an unmapped feature reports Guid.Empty.
		/// </summary>
		public override Guid? ID
		{
			get { return this.featureID; }
		}

		#endregion Constructor

		#region Properties

		public string FeatureName
		{
			get
			{
				return this.featureName;
			}
			set
			{
				// Only FeatureName raises its own name; the three status inputs below raise
				// UIStatus instead.
				if (value != null && value != this.FeatureName)
				{
					this.featureName = value;
					RaisePropertyChanged("FeatureName");
				}
			}
		}

		/// <summary>
		/// UI status is different from the backend entity model, this UI status is the string that
		/// it is going to be displayed on the UI. For example
		/// Backend : Capacity(null), Used(null), Status("status~")
		/// UI: "status~" is displayed on the UI.
		/// Backend : Capacity(20), Used(10), Status(null)
		/// UI: "10/20" is displayed on the UI.
		/// </summary>
		public string UIStatus
		{
			get
			{
				// Capacity decides the format: with capacity "20" and used "10", the result is
				// Used, the separator resource, then Capacity. A null or empty capacity shows
				// Status as is, even if Used is set.
				if (!string.IsNullOrEmpty(this.capacity))
				{
					return this.Used + Resources.General_ForwardSlash + this.Capacity;
				}
				else
				{
					return this.status;
				}
			}
		}

		public string Status
		{
			get
			{
				return this.status;
			}
			set
			{
				// Status, Capacity and Used announce only UIStatus, so bindings made directly to
				// these names get no notification.
				if (value != null && value != this.status)
				{
					this.status = value;
					RaisePropertyChanged("UIStatus");
				}
			}
		}

		public string Capacity
		{
			get
			{
				return this.capacity;
			}
			set
			{
				if (value != null && value != this.capacity)
				{
					this.capacity = value;
					RaisePropertyChanged("UIStatus");
				}
			}
		}

		public string Used
		{
			get
			{
				return this.used;
			}
			set
			{
				if (value != null && value != this.used)
				{
					this.used = value;
					RaisePropertyChanged("UIStatus");
				}
			}
		}

		/// <summary>
		/// Getter-only, so the region is fixed by the constructor and stays consistent with the
		/// feature ID chosen there.
		/// </summary>
		public RegionName? Region { get; }

		public string AppComments
		{
			// Reads and writes go straight through to the shared entity object, so the change is
			// visible to anyone holding EntitySummary.
			get { return this.appFeatureSummary.Comments; }
			set
			{
				// The check runs before trimming: with "abc" stored, setting "abc " is unequal, so
				// the trimmed "abc" is written back and AppComments is raised anyway.
				if (value == this.appFeatureSummary.Comments)
				{
					return;
				}

				// Both null and empty are stored as an empty string.
				if (string.IsNullOrEmpty(value))
				{
					this.appFeatureSummary.Comments = string.Empty;
				}
				else
				{
					this.appFeatureSummary.Comments = value.Trim();
				}

				RaisePropertyChanged("AppComments");
			}
		}

		public string RawFeatureCode
		{
			get { return this.appFeatureSummary.FeatureName; }
		}

		public ApplicationFeatureSummary EntitySummary
		{
			get { return this.appFeatureSummary; }
			set
			{
				// Null and the same reference are ignored. Replacing the entity raises no
				// notification, even though AppComments and RawFeatureCode then read from the new
				// one.
				if (value != null && value != this.appFeatureSummary)
				{
					this.appFeatureSummary = value;
				}
			}
		}

		#endregion Properties

		public void CopyFrom(UIModelBase source)
		{
			// The cast throws InvalidCastException if the source is any other UIModelBase type.
			var sourceFeatureInfo = (FeatureInfo)source;
			CommonBase.Utility.Utility.CopyObjectPublicProperties(sourceFeatureInfo, this, "Validator");
		}
		/// <summary>
		/// Each key receives a fresh Guid.NewGuid() value once, when the class is initialized. The
		/// IDs are therefore distinct from one another within a process but change from run to run.
		/// Static initialization finishes before any constructor reads the table.
		/// </summary>
		private static readonly Dictionary<string, Guid> FeatureIDMap = new Dictionary<string, Guid>(){
			{"RadioManagement", Guid.NewGuid()},
			{"RadioManagement_NA", Guid.NewGuid()},
			{"RadioManagement_AS", Guid.NewGuid()},
			{"RadioManagement_LA", Guid.NewGuid()},
			{"RadioManagement_EMEA", Guid.NewGuid()},
			{"25KHZ_NA", Guid.NewGuid()},
			{"NPSPAC_NA", Guid.NewGuid()},
			{"RRP_NA", Guid.NewGuid()},
			{"RRP_AS", Guid.NewGuid()},
			{"RRP_LA", Guid.NewGuid()},
			{"NONSPAINFREQ_EMEA", Guid.NewGuid()},
			{"NONKOREAANALOGCHAN_AS", Guid.NewGuid()},
			{"HKP_MCS_Applications", Guid.NewGuid()},
			{"Si_Device_Wireless_Audio", Guid.NewGuid()}
		};
	}
}
