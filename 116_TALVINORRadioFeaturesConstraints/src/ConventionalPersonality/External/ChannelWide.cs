/*
 * Rejects the GPS revert setting on a channel when the ZoneItems record it is checked against
 * references a record through ZP_PERSIT whose CP_625EDMEN flag is enabled.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External
{
    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.Record)]
    public static class ChannelWide
    {
        [HostNode("Valid_Record", ChannelModel.CP_GPSRVRTPERSIT)]
        [ReferSet(ZoneModel.ZoneItems)]
        [ProductCPVersion(Product = ProductFamily.PAR | ProductFamily.ASTRO | ProductFamily.R5Family)]
        public static bool GPSRevert_Par_Valid(INode self, IRecord refRec)
        {
            // An unset ZP_PERSIT reference leaves nothing to compare, so the value is accepted.
            // Only an enabled CP_625EDMEN on the referenced record makes it invalid.
            var persitRec = refRec.GetChildNotNull<IRefField>(ZoneModel.ZP_PERSIT).SelRecord;
            if (persitRec != null)
            {
                var edSilence = persitRec.GetChildNotNull<IBoolField>(PersitModel.CP_625EDMEN);
                if (edSilence.IsBoolFieldEnabled())
                {
                    self.SendInvalidError(CPSErrorCodes.InvalidGPSRevertValue);
                    return false;
                }
            }
            return true;
        }
    }
}
