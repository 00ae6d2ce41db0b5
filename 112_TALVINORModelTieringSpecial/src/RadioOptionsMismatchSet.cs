using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.Common.LegacyCustomException;

namespace TALVINOR.ModelTiering.Special
{
    /// <summary>
    /// The radio feature model for PCR, including all options
    /// </summary>
    internal class RadioOptionsMismatchSet:IRadioFeature
    {
		/// <summary>
		/// Holds one entry per option; an option that is used but missing from the radio is added
		/// with NotSupported status.
		/// </summary>
		public List<RadioFeatureSet> RadioFeatures { get; } = new List<RadioFeatureSet>();

		public RadioOptionsMismatchSet(OptionsCollection radioOptions)
		{
			Init(radioOptions);
		}

		private void Init(OptionsCollection radioOptions)
		{
			// Order of the radio's option list is kept, so callers see features in the same order
			// as the source options.
			foreach (OptionDesItem item in radioOptions.OptionsList)
			{
				AddRadioFeature(FromOptionDesItem(item));
			}
		}

		private void AddRadioFeature(RadioFeatureSet radioFeatureSet)
		{
			if (radioFeatureSet == null)
			{
				throw new LegacyCommonException(CommonErrorCode.ArgumentNull, "radioFeatureSet");
			}

            // Contains uses RadioFeatureSet's equality; if that is reference equality, two
            // separately built entries with the same FeatureID are both kept.
            if (!RadioFeatures.Contains(radioFeatureSet))
                RadioFeatures.Add(radioFeatureSet);
        }

		private RadioFeatureSet FromOptionDesItem(OptionDesItem item)
		{
			RadioFeatureSet radioFeatureSet = new RadioFeatureSet();
			radioFeatureSet.FeatureID = item.OptionID.OptionInt;
			radioFeatureSet.FeatureName = item.OptionID.ResourceID;
			radioFeatureSet.Status = item.OptionStatus.RadioOptionToMismatchStatus();
			radioFeatureSet.Visible = item.Visible;
			// Capacity count and notice exist only on the PCR option definition; for other
			// definitions they stay at their defaults.
			if (item.OptionID is PCR_OptionIDDefinition radioFeatureDefinition)
			{
				radioFeatureSet.FeatureCapacityCount = radioFeatureDefinition.OptionRegisterCount;
				radioFeatureSet.FeatureNotice = radioFeatureDefinition.OptionNotice;
			}

			return radioFeatureSet;
		}

		/// <summary>
		/// Add the PCR options that are invalid and used
		/// </summary>
		/// <param name="option">the option that is invalid</param>
		public void AddInvalidUsedOption(PCR_CFSFeatureCode option)
		{
			// Built fresh for an option the radio does not list, so there is no capacity or notice
			// to copy.
			RadioFeatureSet radioFeatureSet = new RadioFeatureSet();
            radioFeatureSet.FeatureID = (int)option;
            radioFeatureSet.FeatureName = option.ToString();
            radioFeatureSet.Status = RadioFeatureStatus.NotSupported;
            // Forced visible so the user can see that the configuration uses an option the radio
            // lacks.
            radioFeatureSet.Visible = true;
			AddRadioFeature(radioFeatureSet);
		}

		/// <summary>
		/// Add the options that are invalid and used.
		/// </summary>
		/// <param name="options"></param>
		public void AddInvalidUsedOptions(List<PCR_CFSFeatureCode> options)
		{
			options.ForEach(x => { AddInvalidUsedOption(x); });
		}

		/// <summary>
		/// Change the status of option to be <variable>Used</variable> if it is un-changed in this model
		/// </summary>
		/// <param name="feature"></param>
		public void MergeUsedOption(PCR_CFSFeatureCode feature)
		{
			// Lookup is by numeric FeatureID, so the enum value must match OptionInt of the
			// radio's option.
			RadioFeatureSet option = RadioFeatures.FirstOrDefault(x => x.FeatureID == ((int)feature));
			if (option == null)
			{
				// An option used by the configuration but absent from the radio is recorded as a
				// NotSupported entry instead of being dropped.
				AddInvalidUsedOption(feature);
				return;
			}

			option.Status = option.Status.ToConfigurationUsed();
		}

		/// <summary>
		/// Change the status of the option to be used if it exists.
		/// </summary>
		/// <param name="feature"></param>
		public void MergeUsedOptionIfExist(PCR_CFSFeatureCode feature)
		{
			// Unlike MergeUsedOption, an unknown option is ignored here rather than added as
			// NotSupported.
			RadioFeatureSet option = RadioFeatures.FirstOrDefault(x => x.FeatureID == ((int)feature));
			if (option != null)
			{
				option.Status = option.Status.ToConfigurationUsed();
			}
		}

		/// <summary>
		/// Whether any of the options are supported.
		/// </summary>
		/// <param name="options"></param>
		/// <returns></returns>
		public bool IsAnyOptionSupported(List<PCR_CFSFeatureCode> options)
		{
			// An empty options list always gives false. The cast assumes every FeatureID is a
			// valid PCR_CFSFeatureCode value.
			return RadioFeatures.Any(x => x.Status != RadioFeatureStatus.NotSupported && options.Contains((PCR_CFSFeatureCode)x.FeatureID));
		}

        /// <summary>
        /// Whether any of the options are enabled.
        /// </summary>
        /// <param name="options"></param>
        /// <returns></returns>
        public bool IsAnyOptioEnabled(List<PCR_CFSFeatureCode> options)
        {
            return RadioFeatures.Any(x => x.Status.IsEnabled() && options.Contains((PCR_CFSFeatureCode)x.FeatureID));
        }

        /// <summary>
        /// Get the options that are enabled.
        /// </summary>
        /// <param name="options"></param>
        /// <returns></returns>
        public List<PCR_CFSFeatureCode> GetEnabledOptiosWithin(List<PCR_CFSFeatureCode> options)
		{
			// Result follows the order of RadioFeatures, not of the options argument.
			return RadioFeatures.Where(x => x.Status.IsEnabled() && options.Contains((PCR_CFSFeatureCode)x.FeatureID)).
				Select(x => (PCR_CFSFeatureCode)x.FeatureID).ToList();
		}

		/// <summary>
		/// Accept the visitor to check if the visible should be changed.
		/// </summary>
		/// <param name="visitor"></param>
		public void Accept(IRadioFeatureVisitor visitor)
		{
			foreach(var radioFeature in this.RadioFeatures)
			{
				radioFeature.Accept(visitor);
			}
		}
    }
}
