/*
 * Checks the two IDs of a subscriber mapping record, with one validator per field and the same two
 * rules. The record's BridgedId and CapMaxId must differ, and each field's value must appear only
 * once among all records of the set that holds the record. Both rules are evaluated before
 * anything is reported, so a value that breaks both sends two error codes and returns false.
 */
using Pritatro.Common.CustomException;
using BL.Core.Interface;


namespace TALVINOR.RadioFeatures.Constraints.SubscriberIDMapping
{
    /// <summary>
    /// constraints of SubscriberIDMapping!
    /// </summary>
    /// <remarks>
    /// Response for data internal valid
    /// </remarks>
    [ConstraintSettingClass("SubscriberIDMapping", ConstraintLevel.InternalSubset)]
    public static class SubscriberIDMapping_Internal
    {
        #region BRIDGED_ID
        [HostNode("Valid", "BridgedId")]
        [ConsException(Source = ConsExceptionType.CE_SELF)]
        public static bool BridgedId_Valid(INode self)
        {
            // 1. BridgedId "Is different with CapMaxId
            bool idValid = true;
            // 2. BridgedId "Is not duplicated with other "Bridged Id"
            bool idRepeatedWithBridgedId = true;
            int tgBridgedId = ((IIntegerField)self).Value;

            if (tgBridgedId == ((IIntegerField)self.GetSibling("CapMaxId")).Value)
            {
                idValid = false;
            }

            // self is a field, so two levels up is the record set; iterating it visits every
            // record, including the one that holds self.
            IRecSet idRecSet = (IRecSet)self.Parent.Parent;
            int myIdBridgedIdRepeateCount = 0;
            foreach (IRecord record in idRecSet)
            {
                // The record being validated always matches itself, so only a second match marks a
                // duplicate: with BridgedIds 7, 3, 7 the count reaches 2 at the third record and
                // the scan stops.
                if (((IIntegerField)record.FieldsCollection["BridgedId"]).Value == tgBridgedId)
                {
                    myIdBridgedIdRepeateCount++;
                    if (myIdBridgedIdRepeateCount > 1)
                    {
                        idRepeatedWithBridgedId = false;
                        break;
                    }
                }
            }

            if (idValid && idRepeatedWithBridgedId)
            {
                return true;
            }

            // The errors are sent independently, so equal IDs and a duplicated value together
            // yield both codes.
            if (!idValid)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_BL_CPS_CONSTRAINT_CLASS_NET_LRNS_SUIDLIST_INVALID_DESC_SU_EQ_BRIDGED_ID);
            }
            if (!idRepeatedWithBridgedId)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_BL_CPS_CONSTRAINT_CLASS_NET_LRNS_SUIDLIST_INVALID_DESC_SU_BRIDGED_ID_DUPLICATE);
            }
            return false;
        }
        #endregion

        #region CAPMAXID
        [HostNode("Valid", "CapMaxId")]
        [ConsException(Source = ConsExceptionType.CE_SELF)]
        public static bool CapMaxId_Valid(INode self)
        {
            // 1. CapMaxId "Is different with BridgedId
            bool idValid = true;
            // 2. CapMaxId "Is not duplicated with other "CapMaxId"
            bool idRepeatedWithCapMaxId = true;
            // The local tgBridgedId holds this field's CapMaxId value, not BridgedId.
            int tgBridgedId = ((IIntegerField)self).Value;

            if (tgBridgedId == ((IIntegerField)self.GetSibling("BridgedId")).Value)
            {
                idValid = false;
            }

            IRecSet idRecSet = (IRecSet)self.Parent.Parent;
            int myIdCapMaxIdReapeateCount = 0;
            foreach (IRecord record in idRecSet)
            {
                // Duplicates are counted among CapMaxId values only, so a CapMaxId equal to
                // another record's BridgedId passes.
                if (((IIntegerField)record.FieldsCollection["CapMaxId"]).Value == tgBridgedId)
                {
                    myIdCapMaxIdReapeateCount++;
                    if (myIdCapMaxIdReapeateCount > 1)
                    {
                        idRepeatedWithCapMaxId = false;
                        break;
                    }
                }
            }

            if (idValid && idRepeatedWithCapMaxId)
            {
                return true;
            }

            if (!idValid)
            {
                // This is the same code that BridgedId_Valid sends for equal IDs.
                self.SendInvalidError(CPSErrorCodes.ERR_BL_CPS_CONSTRAINT_CLASS_NET_LRNS_SUIDLIST_INVALID_DESC_SU_EQ_BRIDGED_ID);
            }
            if (!idRepeatedWithCapMaxId)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_BL_CPS_CONSTRAINT_CLASS_NET_LRNS_SUIDLIST_INVALID_DESC_SU_CAPMAX_ID_DUPLICATE);
            }
            return false;
        }
        #endregion

    }
}
