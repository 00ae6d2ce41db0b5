namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
	using Pritatro.CommonCPS.ResourceRepository;
	using Pritatro.CommonCPS.Server.CommonDBConstants;
	using Pritatro.CommonCPS.Server.EntityModel;
	using System;
	using System.Globalization;

	/// <summary>
	/// PCR system info class
	/// </summary>
	public class PCRSystemInfo : EntityWrapper<PCRSystemInfoSummary>
	{
		/// <summary>
		/// ID change property
		/// </summary>
		public override Guid? ID { get; set; } = Guid.NewGuid();

		/// <summary>
		/// Constructor
		/// </summary>
		public PCRSystemInfo() : base(new PCRSystemInfoSummary())
		{
		}

		/// <summary>
		/// Constructor with entity parameters
		/// </summary>
		/// <param name="summary"></param>
		public PCRSystemInfo(PCRSystemInfoSummary summary) : base(summary ?? new PCRSystemInfoSummary())
		{
		}

		#region DMR-3 System Alias

		/// <summary>
		/// DMR-3 system alias
		/// </summary>
		public string DMR3SystemAlias
		{
			// Reads straight from the wrapped summary, so the view and the stored record always
			// show the same alias.
			get
			{
				return EntitySummary.DMR3SystemAlias;
			}

			set
			{
				// Returning early on an equal value keeps change notification from firing when the
				// binding writes back the text it just read.
				if (value == EntitySummary.DMR3SystemAlias)
				{
					return;
				}

				EntitySummary.DMR3SystemAlias = value;
				RaisePropertyChanged("DMR3SystemAlias");
			}
		}

		#endregion

		#region System Id

		/// <summary>
		/// System Id
		/// </summary>
		public string SystemId
		{
			get
			{
				// A null NetworkId yields null text, not "0", so an unset system shows blank until
				// a value is written.
				return EntitySummary.NetworkId?.ToString(CultureInfo.CurrentCulture);
			}

			set
			{
				// A value that does not parse leaves systemId at 0, so empty or non-numeric input
				// stores NetworkId as 0 rather than being rejected.
				int.TryParse(value, out int systemId);

				// The int is lifted for the comparison, so a null NetworkId differs from every
				// parsed value and the first set always writes and notifies.
				if (systemId != EntitySummary.NetworkId)
				{
					EntitySummary.NetworkId = systemId;
					RaisePropertyChanged("SystemId");
				}
			}
		}

		#endregion

		#region Site Id

		/// <summary>
		/// Site Id
		/// Copy language from RM for PCR
		/// </summary>
		public string SiteId
		{
			get
			{
				return "...";
			}
		}

		#endregion

		#region Radio Count - Number of radio refer to this system

		/// <summary>
		/// Radio count
		/// </summary>
		public int RadioCount
		{
			get
			{
				return EntitySummary.RadioCount;
			}

			set
			{
				if (value != EntitySummary.RadioCount)
				{
					EntitySummary.RadioCount = value;
					RaisePropertyChanged("RadioCount");
				}
			}
		}

		#endregion

		#region Serial Number

		/// <summary>
		/// Serial number
		/// </summary>
		public string SerialNumber
		{
			// No change notification is raised for this value; a view only sees a new RadioCount
			// through the RadioCount notification.
			get
			{
				// The resource string is filled with the radio count, for example a count of 3
				// fills the placeholder with "3" in the current culture.
				return string.Format(
					CultureInfo.CurrentCulture,
					Resources.RMC_Views_PCRSystem_PeudoSerialNumber,
					RadioCount
				);
			}
		}

		#endregion

		#region Device ID

		/// <summary>
		/// Device ID
		/// </summary>
		public string DeviceID
		{
			get
			{
				return "...";
			}
		}

		#endregion

		#region DMR-3 Authenticatio Key

		/// <summary>
		/// DMR-3 Authentication Key
		/// Copy language from RM for PCR
		/// </summary>
		public string DMR3AuthenticationKey
		{
			get
			{
				return "...";
			}
		}

		#endregion

		#region Redundancy Group ID

		/// <summary>
		/// Redundancy Group ID
		/// Copy language from RM for PCR
		/// </summary>
		public string RedundancyGroupId
		{
			get
			{
				return "...";
			}
		}

		#endregion

		#region Configuration Name

		/// <summary>
		/// Configuration Name
		/// Copy language from RM for PCR
		/// </summary>
		public string ConfigurationName
		{
			get
			{
				return "...";
			}
		}

		#endregion

		#region Radio Alias

		/// <summary>
		/// Radio Alias
		/// Copy language from RM for PCR
		/// </summary>
		public string RadioAlias
		{
			get
			{
				return "...";
			}
		}

		#endregion

		#region System Type

		/// <summary>
		/// System Type
		/// </summary>
		public string SystemType
		{
			get
			{
				return Resources.Trunking; 
			}
		}

		#endregion

		#region Sub-system Type

		/// <summary>
		/// Sub-system Type
		/// </summary>
		public PcrSystemSubType? SubSystemType
		{
			get
			{
				// The null check keeps an unset stored type as null instead of casting it to an
				// enum member.
				if (EntitySummary.DMR3FNEType == null)
				{
					return null;
				}

				return (PcrSystemSubType?)EntitySummary.DMR3FNEType;
			}

			set
			{
				// Compares against the current enum value, so setting the same sub-type, or null
				// over null, stores nothing and raises nothing.
				if (SubSystemType == value)
				{
					return;
				}

				// The enum is stored as its underlying integer; null stays null.
				EntitySummary.DMR3FNEType = (int?)value;
				RaisePropertyChanged("SubSystemType");
			}
		}

		#endregion

		#region Sites

		/// <summary>
		/// Sites
		/// Copy language from RM for PCR
		/// </summary>
		public string Sites
		{
			get
			{
				return "...";
			}
		}

		#endregion

		#region Preferred sites

		/// <summary>
		/// Preferred sites
		/// Copy language from RM for PCR
		/// </summary>
		public string PreferredSites
		{
			get
			{
				return "...";
			}
		}

		#endregion

		#region Flexible channel plan

		/// <summary>
		/// Flexible channel plan
		/// Copy language from RM for PCR
		/// </summary>
		public string FlexibleChanPlan
		{
			get
			{
				return "...";
			}
		}

		#endregion

		#region Fixed channel plan range (640 - 659)

		/// <summary>
		/// Fixed channel plan range (640 - 659)
		/// Copy language from RM for PCR
		/// </summary>
		public string FixedChanPlanRange
		{
			get
			{
				return "...";
			}
		}

		#endregion

		#region Private properties

		/// <summary>
		/// The object in summary format.
		/// </summary>
		private PCRSystemInfoSummary EntitySummary
		{
			get
			{
				return Entity;
			}
		}

		#endregion

		#region Override methods

		/// <summary>
		/// Get raw object
		/// </summary>
		/// <returns></returns>
		public PCRSystemInfoSummary GetRawObject()
		{
			// Hands out the same summary instance this wrapper edits, not a copy, so changes made
			// through either side are shared.
			return EntitySummary;
		}

		#endregion
	}
}
