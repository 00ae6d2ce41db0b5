/*
 * Validates the receive group list alias. The alias is checked with IsTongaAliasValid only when
 * the virtual radio model set passes IsAnyTonga; any alias is accepted otherwise.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.DigitalRXGroupList
{
    #region ExternalConstraints

    [ConstraintSettingClass(ConstraintName.DigitalRxGroupList, ConstraintLevel.Unit_External)]
    public static class DigitalRxGroupListExternal
    {

        #region RXTG_RXTGLISTALIAS

        [HostNode(Order.Valid, Field.RXTG_RXTGLISTALIAS)]
        [ReferSet(Set.VirtualRadioModel)]
        [ProductCPVersion(Product = ProductFamily.TongaC | ProductFamily.TongaX | ProductFamily.BaroffD)]
        public static bool RXTG_RXTGLISTALIAS_Valid(INode self)
        {
            var vrmSet = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            // For a model set that fails IsAnyTonga, the alias is not checked here and the method
            // returns true.
            if (DeviceRelatedUtil.IsAnyTonga(vrmSet))
            {
                var aliasVal = self.Cast<IStrField>().Value;
                if (!DeviceRelatedUtil.IsTongaAliasValid(aliasVal))
                {
                    // The error is sent on self before returning false, so the message is attached
                    // to the alias field.
                    self.SendInvalidError(CPSErrorCodes.TALVINOR_MSG_DIGRXGROUPLIST_INVALID_TONGA_ALIAS);
                    return false;
                }
            }
            return true;
        }


        #endregion RXTG_RXTGLISTALIAS


    }
    #endregion
}
