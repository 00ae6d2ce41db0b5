/*
 * Extension methods that translate option statuses into the RadioFeatureStatus values used by the
 * mismatch check. ToConfigurationUsed maps each external status to its matching internal one.
 * IsEnabled treats enabled and purchased statuses of either kind as enabled.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;

namespace TALVINOR.ModelTiering.Special
{
    static class MismatchStatusExtentions
    {
        /// <summary>
        /// Maps each of the three OptionStatusEnum values to its external status. Any other value
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public static RadioFeatureStatus RadioOptionToMismatchStatus(this OptionStatusEnum optionStatus)
        {
            RadioFeatureStatus mismatchStatus;

            switch (optionStatus)
            {
                case OptionStatusEnum.enabled:
                    mismatchStatus = RadioFeatureStatus.ENABLED_EXTERNAL;
                    break;
                case OptionStatusEnum.purchase:
                    mismatchStatus = RadioFeatureStatus.PURCHASED_EXTERNAL;
                    break;
                case OptionStatusEnum.disabled:
                    mismatchStatus = RadioFeatureStatus.DISABLED_UNLOCKABLE;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("optionStatus");
            }
            return mismatchStatus;
        }

        /// <summary>
        /// Converts each external status to its internal counterpart, for example
        /// PURCHASED_EXTERNAL to PURCHASED_INTERNAL. Any status not listed, internal ones included,
        /// is returned unchanged.
        /// </summary>
        public static RadioFeatureStatus ToConfigurationUsed(this RadioFeatureStatus radioStatus)
        {
            RadioFeatureStatus required = radioStatus;

            switch (radioStatus)
            {
                case RadioFeatureStatus.ENABLED_EXTERNAL:
                    required = RadioFeatureStatus.ENABLED_INTERNAL;
                    break;
                case RadioFeatureStatus.PURCHASED_EXTERNAL:
                    required = RadioFeatureStatus.PURCHASED_INTERNAL;
                    break;
                case RadioFeatureStatus.DISABLED_UNLOCKABLE:
                    required = RadioFeatureStatus.DISABLED_INTERNAL;
                    break;
            }

            return required;
        }

        /// <summary>
        /// Purchased counts as enabled here. DISABLED_UNLOCKABLE, DISABLED_INTERNAL and any other
        /// status give false.
        /// </summary>
        public static bool IsEnabled(this RadioFeatureStatus radioStatus)
        {
            return radioStatus == RadioFeatureStatus.ENABLED_EXTERNAL ||
                   radioStatus == RadioFeatureStatus.ENABLED_INTERNAL ||
                   radioStatus == RadioFeatureStatus.PURCHASED_EXTERNAL ||
                   radioStatus == RadioFeatureStatus.PURCHASED_INTERNAL;
        }
    }
}
