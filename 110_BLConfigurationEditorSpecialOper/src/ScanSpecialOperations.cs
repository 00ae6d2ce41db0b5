/*
 * Decides whether a zone channel may be added to a scan list's SP_CNVPERCOMP reference collection.
 * The public override first filters on the field name, then dispatches on the document's product
 * line: Phoenix documents use a rule that accepts only analog conventional personalities, while
 * other documents use the private overload, which adds trunk-mode and CB-channel checks before
 * matching the channel type to the scan list type. Both rules read the scan list type from the
 * parent record of recSet and the personality referenced by the target's ZP_PERSIT field.
 */
using static Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using BL.Core.Interface;
using BL.Utility;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace BL.ConfigurationEditor.SpecialOperations
{
    class ScanSpecialOperations : BaseSpecialOperations
    {
        /// <summary>
        /// Check whether the selected zone channel can be added into the scan list
        /// </summary>
        public override bool CanAddReference(IRecSet recSet, string refFieldName, IRecord targetRec, INode[] sortedChildren)
        {
            /* check if the operation is valid for adding items to SP_CNVPERCOMP coll set */
            if (refFieldName != "SP_CNVPERCOMP")
            {
                return false;
            }

            /* Check if LTR scan list can contain the selected zone] */
            if (recSet.Document.ProductLine == PhoenixProductLine)
            {
                return CanAddReference_Phoenix(recSet, targetRec);
            }
            // The two-argument call binds to the private static overload below, not back to this
            // method.
            return CanAddReference(recSet, targetRec);
        }

        private static bool CanAddReference(IRecSet recSet, IRecord targetRec)
        {
            // get the scan list type
            var scanListTypeListField = recSet.Parent.GetFieldNotNull<IListField>("SP_SCLSTTYPE");

            // get zone personality
            IRecord zonePersRec = RefFieldUtil.GetRecordFromRefField(targetRec.GetFieldNotNull<IRefField>("ZP_PERSIT"));
            if (zonePersRec == null)
            {
                return false;
            }

            var obtrunkBoolField = zonePersRec.GetChild("CP_OBTRUNKMODE") as IBoolField;
            // A personality without a CP_OBTRUNKMODE bool field is rejected, the same as one with
            // the flag set.
            if (obtrunkBoolField == null || obtrunkBoolField.Value)
            {
                return false;
            }

            var cbchannelTypeListField = zonePersRec.GetFieldNotNull<IListField>("CP_CBCHANNEL");
            if (cbchannelTypeListField.Value == CP_CBCHANNEL_Lov.CBCHANNEL.Key)
            {
                // check if can choose rx only CB channel as Scan list item
                var vrVRec = targetRec.GetRecSetOfTopLevel("VirtualRadioModel")[0];
                // If the first VirtualRadioModel record is null, the CB check is skipped and the
                // scan list type decides.
                if (vrVRec != null)
                {
                    string vrmodelRegion = DeviceRelatedUtil.GetRegion(vrVRec);
                    var supportRxOnlyCB = targetRec.GetRecSetOfTopLevel("VirtualRadioOptions")[0].GetFieldNotNull<IBoolField>("OPTIONS_CFS_CBFREQUENCY");

                    // All three conditions must hold to reject: for example, region EMEA, a CB
                    // sub-model zone and OPTIONS_CFS_CBFREQUENCY false gives false; if any one
                    // differs, evaluation continues.
                    if (vrmodelRegion == RS_RGNID_Lov.EMEA.Key
                        && DeviceRelatedUtil.IsSubModelCBZone(vrVRec)
                        && !supportRxOnlyCB.Value
                        )
                    {
                        return false;
                    }
                }
            }

            // CONVSCAN lists take only analog conventional channels and CONVVOTESCAN lists only
            // digital conventional ones; any other list type falls through to false.
            if (scanListTypeListField.Value == SP_SCLSTTYPE_Lov.CONVSCAN.Key)
            {
                if (zonePersRec.IsChannelATypeOf(ChannelTypes.AnalogConv))
                {
                    return true;
                }
            }
            else if (scanListTypeListField.Value == SP_SCLSTTYPE_Lov.CONVVOTESCAN.Key)
            {
                if (zonePersRec.IsChannelATypeOf(ChannelTypes.DigitalConv))
                {
                    return true;
                }
            }

            return false;
        }

        private static bool CanAddReference_Phoenix(IRecSet recSet, IRecord targetRec)
        {
            // get the scan list type
            var scanListTypeListField = recSet.Parent.GetFieldNotNull<IListField>("SP_SCLSTTYPE");

            // get zone personality
            IRecord zonePersRec = RefFieldUtil.GetRecordFromRefField(targetRec.GetFieldNotNull<IRefField>("ZP_PERSIT"));
            if (zonePersRec == null)
            {
                return false;
            }

            // Personalities from any other rec set are rejected without checking the list type.
            if (zonePersRec.RecSet.Name == "ConventionalPersonality")
            {
                if ((scanListTypeListField.Value == SP_SCLSTTYPE_Lov.CONVSCAN.Key || scanListTypeListField.Value == SP_SCLSTTYPE_Lov.TALKGROUPSCAN.Key)
                    && zonePersRec.IsAnalogChannel())
                {
                    return true;
                }
            }

            return false;
        }
    }
}
