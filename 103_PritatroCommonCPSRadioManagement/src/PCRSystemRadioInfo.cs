namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
	using Pritatro.CommonCPS.ResourceRepository;
	using Pritatro.CommonCPS.Server.CommonDBConstants;
	using Pritatro.CommonCPS.Server.EntityModel;
	using System;
	using System.Globalization;

	/// <summary>
	/// PCR system radio info class
	/// </summary>
	public class PCRSystemRadioInfo : EntityWrapper<PCRSystemRadioInfoSummary>
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public PCRSystemRadioInfo() : base(new PCRSystemRadioInfoSummary())
		{
		}

		/// <summary>
		/// Constructor with entity parameters
		/// </summary>
		/// <param name="summary"></param>
		public PCRSystemRadioInfo(PCRSystemRadioInfoSummary summary) : base(summary ?? new PCRSystemRadioInfoSummary())
		{
		}

		#endregion

		#region Radio Alias

		/// <summary>
		/// Radio Alias
		/// </summary>
		public string RadioAlias
		{
			get
			{
				return EntitySummary.RadioAlias;
			}

			set
			{
				if (value != EntitySummary.RadioAlias)
				{
					EntitySummary.RadioAlias = value;
					RaisePropertyChanged("RadioAlias");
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
			get
			{
				return EntitySummary.SerialNumber;
			}

			set
			{
				if (value != EntitySummary.SerialNumber)
				{
					EntitySummary.SerialNumber = value;
					RaisePropertyChanged("SerialNumber");
				}
			}
		}

		#endregion

		/// <summary>
		/// Radio UUID
		/// </summary>
		public override Guid? ID
		{
			get
			{
				// The identity of this wrapper is the stored radio UUID, not a generated one.
				return EntitySummary.RadioUuid;
			}

			set
			{
				// A null ID is ignored rather than clearing the stored radio UUID, so the last
				// assigned value stays.
				if (value.HasValue)
				{
					EntitySummary.RadioUuid = value.Value;
				}
			}
		}

		/// <summary>
		/// System count in radio
		/// </summary>
		public int SystemCount
		{
			get
			{
				return EntitySummary.SystemCount;
			}

			set
			{
				if (value != EntitySummary.SystemCount)
				{
					EntitySummary.SystemCount = value;
					RaisePropertyChanged("SystemCount");
				}
			}
		}

		#region Configuration Name

		/// <summary>
		/// Configuration Name
		/// </summary>
		public string ConfigurationName
		{
			get
			{
				return EntitySummary.ConfigurationName;
			}

			set
			{
				if (value == EntitySummary.ConfigurationName)
				{
					return;
				}

				EntitySummary.ConfigurationName = value;
				RaisePropertyChanged("ConfigurationName");
			}
		}

		#endregion

		#region SystemType - using ProductFamily property

		/// <summary>
		/// Product Family
		/// </summary>
		public ProductFamily? productFamily
		{
			get
			{
				if (EntitySummary.ProductFamily == null)
				{
					return null;
				}

				return (ProductFamily?)EntitySummary.ProductFamily;
			}

			set
			{
				// Unlike the other setters this raises no change notification, so bound views do
				// not refresh when the family changes.
				EntitySummary.ProductFamily = (int?)value;
			}
		}

		/// <summary>
		/// System Name
		/// Copy language from RM for PCR
		/// </summary>
		public string SystemName
		{
			get
			{
				// The resource string is filled with the system count, for example a count of 2
				// fills the placeholder with "2".
				return string.Format(
					CultureInfo.CurrentCulture,
					Resources.RMC_Views_PCRSystem_PeudoSystemName,
					SystemCount
				);
			}
		}

		#endregion

		#region Device ID

		/// <summary>
		/// Device ID
		/// Copy language from RM for PCR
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
		/// </summary>
		public string DMR3AuthenticationKey
		{
			get
			{
				// A null ProductFamily matches neither family, so such radios take the
				// not-applicable text.
				if (EntitySummary.ProductFamily == (int)ProductFamily.MOTOTRBO ||
					EntitySummary.ProductFamily == (int)ProductFamily.PortablePrism)
				{
					return "...";
				}

				return Resources.NA;
			}
		}

		#endregion

		#region Redundancy Group ID

		/// <summary>
		/// Redundancy Group ID
		/// </summary>
		public string RedundancyGroupId
		{
			get
			{
				// The same family test as the key above with the branches swapped, so for any
				// radio at most one of the two shows a value.
				if (EntitySummary.ProductFamily == (int)ProductFamily.MOTOTRBO ||
					EntitySummary.ProductFamily == (int)ProductFamily.PortablePrism)
				{
					return Resources.NA;
				}

				return "...";
			}
		}

		#endregion

		#region Copy from PCRSystemInfo class

		/// <summary>
		/// System Type
		/// Copy language from RM for PCR
		/// </summary>
		public string SystemType
		{
			get
			{
				return "...";
			}
		}

		/// <summary>
		/// Sub-system Type
		/// Copy language from RM for PCR
		/// </summary>
		public PcrSystemSubType? SubSystemType
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// System Id
		/// Copy language from RM for PCR
		/// </summary>
		public string SystemId
		{
			get
			{
				return "...";
			}
		}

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

		#region Private properties

		/// <summary>
		/// The object in summary format.
		/// </summary>
		private PCRSystemRadioInfoSummary EntitySummary
		{
			get
			{
				return Entity;
			}
		}

		#endregion
	}
}
