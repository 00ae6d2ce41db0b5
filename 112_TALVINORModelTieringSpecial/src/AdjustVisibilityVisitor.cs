using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;

namespace TALVINOR.ModelTiering.Special
{
    /// <summary>
    /// Used to check if the visibility of a feature should be changed.
    /// </summary>
    internal class AdjustVisibilityVisitor : IRadioFeatureVisitor
    {
        /// <summary>
        /// Check and change the visible if needed.
        /// </summary>
        /// <param name="radioFeature"></param>
        public void Visit(RadioFeatureSet radioFeature)
        {
            // Only features listed as hidden-when-disabled are touched; all others keep their
            // Visible value unchanged.
            if (FeatureSpecial.ShallHiddenWhenDisable(radioFeature.FeatureID))
            {
                if (radioFeature.Status == RadioFeatureStatus.Disabled)
                {
                    radioFeature.Visible = false;
                    return;
                }

                // Any status other than Disabled, including NotSupported, makes such a feature
                // visible again.
                radioFeature.Visible = true;
            }
        }
    }
}
