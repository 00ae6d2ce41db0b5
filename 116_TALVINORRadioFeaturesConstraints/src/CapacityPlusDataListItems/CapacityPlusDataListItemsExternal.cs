/*
 * Decides whether a zone item can serve as a data revert channel. The checks run in a fixed order,
 * each with its own error: the item's personality reference must target the conventional
 * personality set, the referenced personality must resolve, and it must be a CPC data channel.
 */
namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusDataListItems
{
    using BL.Core.Interface;
    using Pritatro.Common.LegacyCustomException;
    using TALVINOR.RadioFeatures.Utility;

    [ConstraintSettingClass(CommonConsDef.CONSCLASSNAME_CAPACITYPLUSDATALISTITEMS, ConstraintLevel.External)]
    public static class CapacityPlusDataListItemsExternal
    {
        /// <summary>
        ///   Check datarevert personality valid.
        ///   Driven By : RadioCentral_Pod3 and RadioCentral_Pod5
        /// </summary>
        /// <param name="self">
        /// </param>
        /// <param name="record">
        /// </param>
        /// <returns>
        /// </returns>
        [HostNode(NodeProperty.ValidRecord, CommonConsDef.NODENAME_CAPACITYPLUSDATALISTITEMS_DATAREVERT_PERSIT)]
        [ReferSet(CommonConsDef.RECSETNAME_CAPACITYPLUSDATALIST)]
        [ReferSet(CommonConsDef.RECSETNAME_ZONE)]
        [ReferSet(CommonConsDef.RECSETNAME_ZONEITEMS)]
        [ReferSet(CommonConsDef.RECSETNAME_CONVENTIONALPERSONALITY)]
        public static bool DATAREVERT_PERSIT_Valid(INode self, IRecord record)
        {
            // Only the target set name is compared here; the referenced personality itself is not
            // read until the next step.
            if (record.GetFieldNotNull<IRefField>(CommonConsDef.CONSTNAME_ZP_PERSIT).GetRefSetNameOfRefField() != CommonConsDef.RECSETNAME_CONVENTIONALPERSONALITY)
            {
                self.SendInvalidError(CPSErrorCodes.DataChannelPersonalityCanNotBeEmpty);
                return false;
            }

            var reverChannel = FieldValueRelatedUtil.GetReferPerosnalityOfZoneItem(record);
            // Reached when the reference names the right set but resolves to no personality.
            if (reverChannel == null)
            {
                self.SendInvalidError(CPSErrorCodes.CapPlusReverEmptyCourse);
                return false;
            }

            // A conventional personality that resolves but is not a CPC data channel is still
            // rejected.
            if (!reverChannel.IsCpcDataChannel())
            {
                self.SendInvalidError(CPSErrorCodes.NotValidDataChannelSetting);
                return false;
            }
            
            return true;
        }
    }
}
