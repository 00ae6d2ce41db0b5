/*
 * Adds an ASTRO25-only check on the RAS alias at the external level: when the virtual radio model
 * is a Tonga model, the alias must also pass the Tonga alias rule.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.Constraints.RASKeys
{
    #region RASKeys External ConstraintClass
    [ConstraintSettingClass ("RASKeys", ConstraintLevel.External)]
    public static class RASKeys_External
    {
        #region Valid

        /// <summary>
        /// If the radio model selected is a 'Tonga' model, then the RAS alias must be a valid Tonga alias.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid", "RASDATA_RASALIAS")]
        [ReferSet("Security")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.ASTRO25)]
        public static bool RASKeyAlias_Valid(INode self)
        {
            var vrmSettings = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            // Reads the model from the first VirtualRadioModel record. Because of the
            // short-circuit, the alias is tested against the Tonga rule only for Tonga models, so
            // other models always pass here.
            if (vrmSettings.IsTonga() && !(self as IStrField).Value.IsTongaAliasValid())
            {
                self.SendInvalidError( CPSErrorCodes.CR_RASDATA_RASALIAS_TonagaInvalid);
                return false;
            }
            return true;
        }

        #endregion Valid
    }
    #endregion //RASKeys External ConstraintClass
}
