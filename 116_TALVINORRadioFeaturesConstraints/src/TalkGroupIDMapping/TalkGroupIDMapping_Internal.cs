/*
 * Keeps the talkgroup mapping fields TG_BridgedId, TG_CapMaxId and TG_Direction consistent. When
 * the direction is DONOTBRIDGE, TG_BridgedId is locked and its passive setter copies TG_CapMaxId
 * into it, so the two IDs are equal. The two validators accept that equality only under
 * DONOTBRIDGE, while a value repeated in another record of the set fails in every direction. The
 * validators mirror each other and differ only in the field they scan and the duplicate error
 * code.
 */
using Pritatro.Common.CustomException;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.TalkGroupIDMapping
{
    /// <summary>
    /// constraints of TalkGroupIDMapping!
    /// </summary>
    /// <remarks>
    /// Response for data internal valid
    /// </remarks>
    [ConstraintSettingClass("TalkGroupIDMapping", ConstraintLevel.InternalSubset)]
    public static class TalkGroupIDMapping_Internal
    {
        #region BRIDGED_ID
        /// <summary>
        /// Returns true at once when the IDs differ and TG_BridgedId is unique in the set;
        /// otherwise TG_Direction decides which errors are sent.
        /// </summary>
        [HostNode("Valid", "TG_BridgedId")]
        [ConsException(Source = ConsExceptionType.CE_SELF)]
        public static bool BridgedId_Valid(INode self)
        {
            // 1. BridgedId "Is different with CapMaxId
            bool idValid = true;
            // 2. BridgedId "Is not duplicated with other "Bridged Id"
            bool idRepeatedWithBridgedId = true;
            bool idDirIsDNB = true;
            int tgBridgedId = ((IIntegerField)self).Value;

            if (tgBridgedId == ((IIntegerField)self.GetSibling("TG_CapMaxId")).Value)
            {
                idValid = false;
            }

            // Two levels up from the field is the record set; the record being validated counts
            // once, so a second match marks a duplicate.
            IRecSet idRecSet = (IRecSet)self.Parent.Parent;
            int myIdBridgedIdRepeateCount = 0;
            foreach (IRecord record in idRecSet)
            {
                if (((IIntegerField)record.FieldsCollection["TG_BridgedId"]).Value == tgBridgedId)
                {
                    myIdBridgedIdRepeateCount++;
                    if (myIdBridgedIdRepeateCount > 1)
                    {
                        idRepeatedWithBridgedId = false;
                        break;
                    }
                }
            }

            // The direction is read here but only used after one of the two rules has failed.
            if (((IListField)self.GetSibling("TG_Direction")).Value !=
                TG_Direction_Lov.DONOTBRIDGE.Key)
            {
                idDirIsDNB = false;
            }

            if (idValid && idRepeatedWithBridgedId)
            {
                return true;
            }

            // In any other direction, equal IDs are reported with the DIR_NOT_DONT_BRIDGE code and
            // a duplicate with its own code, or both codes if both apply. For example, a direction
            // other than DONOTBRIDGE with CapMaxId 12 and BridgedId 12 returns false with the
            // first code.
            if (!idDirIsDNB)
            {
                if (!idValid)
                {
                    self.SendInvalidError(CPSErrorCodes.ERR_BL_CPS_CONSTRAINT_CLASS_NET_LRNS_TGIDLIST_INVALID_DESC_DIR_NOT_DONT_BRIDGE);
                }
                if (!idRepeatedWithBridgedId)
                {
                    self.SendInvalidError(CPSErrorCodes.ERR_BL_CPS_CONSTRAINT_CLASS_NET_LRNS_TGIDLIST_INVALID_DESC_TG_BRIDGE_ID_DIRECTION_DUPLICATE);
                }
                return false;
            }

            // Under DONOTBRIDGE, equal IDs on their own pass: CapMaxId 12 copied into BridgedId 12
            // returns true, unless another record also has BridgedId 12.
            if (!idRepeatedWithBridgedId)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_BL_CPS_CONSTRAINT_CLASS_NET_LRNS_TGIDLIST_INVALID_DESC_TG_BRIDGE_ID_DIRECTION_DUPLICATE);
                return false;
            }
            return true;
        }
        #endregion

        #region TG_Direction
        /// <summary>
        /// TG_BridgedId is read-only under DONOTBRIDGE, where BridgedId_ValueSetter fills its
        /// value.
        /// </summary>
        [HostNode("Editable", "TG_BridgedId")]
        public static bool BridgedId_Editable(INode self)
        {
            if (((IListField)self.GetSibling("TG_Direction")).Value ==
                TG_Direction_Lov.DONOTBRIDGE.Key)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region TG_BridgedId
        /// <summary>
        /// Writes only under DONOTBRIDGE; in other directions the current TG_BridgedId is left
        /// unchanged.
        /// </summary>
        [HostNode("PassiveValueSetter", "TG_BridgedId")]
        public static void BridgedId_ValueSetter(INode self)
        {
            if (((IListField)self.GetSibling("TG_Direction")).Value ==
                        TG_Direction_Lov.DONOTBRIDGE.Key)
            {
                ((IIntegerField)self).Value = ((IIntegerField)self.GetSibling("TG_CapMaxId")).Value;
            }
        }
        #endregion 

        #region CAPMAXID
        /// <summary>
        /// Applies the same rules as BridgedId_Valid, seen from TG_CapMaxId; here the local
        /// tgBridgedId holds the CapMaxId value.
        /// </summary>
        [HostNode("Valid", "TG_CapMaxId")]
        [ConsException(Source = ConsExceptionType.CE_SELF)]
        public static bool CapMaxId_Valid(INode self)
        {
            // 1. CapMaxId "Is different with BridgedId
            bool idValid = true;
            // 2. CapMaxId "Is not duplicated with other "CapMaxId"
            bool idRepeatedWithCapMaxId = true;
            bool idDirIsDNB = true;
            int tgBridgedId = ((IIntegerField)self).Value;

            if (tgBridgedId == ((IIntegerField)self.GetSibling("TG_BridgedId")).Value)
            {
                idValid = false;
            }

            IRecSet idRecSet = (IRecSet)self.Parent.Parent;
            int myIdCapMaxIdReapeateCount = 0;
            foreach (IRecord record in idRecSet)
            {
                // Duplicates are counted among TG_CapMaxId values only.
                if (((IIntegerField)record.FieldsCollection["TG_CapMaxId"]).Value == tgBridgedId)
                {
                    myIdCapMaxIdReapeateCount++;
                    if (myIdCapMaxIdReapeateCount > 1)
                    {
                        idRepeatedWithCapMaxId = false;
                        break;
                    }
                }
            }

            if (((IListField)self.GetSibling("TG_Direction")).Value !=
                TG_Direction_Lov.DONOTBRIDGE.Key)
            {
                idDirIsDNB = false;
            }

            if (idValid && idRepeatedWithCapMaxId)
            {
                return true;
            }

            if (!idDirIsDNB)
            {
                if (!idValid)
                {
                    // Equal IDs get the same DIR_NOT_DONT_BRIDGE code as in BridgedId_Valid.
                    self.SendInvalidError(CPSErrorCodes.ERR_BL_CPS_CONSTRAINT_CLASS_NET_LRNS_TGIDLIST_INVALID_DESC_DIR_NOT_DONT_BRIDGE);
                }
                if (!idRepeatedWithCapMaxId)
                {
                    self.SendInvalidError(CPSErrorCodes.ERR_BL_CPS_CONSTRAINT_CLASS_NET_LRNS_TGIDLIST_INVALID_DESC_TG_CAPMAX_ID_DIRECTION_DUPLICATE);
                }
                return false;
            }

            // Under DONOTBRIDGE only a repeated TG_CapMaxId fails, because equality with
            // TG_BridgedId is expected there.
            if (!idRepeatedWithCapMaxId)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_BL_CPS_CONSTRAINT_CLASS_NET_LRNS_TGIDLIST_INVALID_DESC_TG_CAPMAX_ID_DIRECTION_DUPLICATE);
                return false;
            }
            return true;
        }
        #endregion
    }
}
