/*
 * Fills in links and default values on business-layer records built from one codeplug record. The
 * static methods carry the classifier attribute and forward through the singleton Self to explicit
 * interface implementations. Each implementation finds its target records in blRecords by the Name
 * of each record's Parent, and changes nothing when a record it needs is absent. The three
 * handlers link a trunking system to its fixed network equipment, set up the DMR3 channel plan
 * list and site selection records, and reset network fields on a conventional personality that is
 * not DMR3 trunking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Compile.Interface;
using BL.Core.Interface;
using BL.Operations.Interface;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.Classifier
{
    [BLRelationshipClassifierAttribute(Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Capacity)]
    public sealed class BLRecordSetupFromCPRecord : IBLRecordSetupFromCPRecord
    {
        /// <summary>
        /// Holds the one instance built by the static constructor. The interface members are
        /// explicit, so the static wrappers can only reach them through an interface-typed
        /// reference like this one.
        /// </summary>
        static private IBLRecordSetupFromCPRecord Self;
        static BLRecordSetupFromCPRecord()
        {
            Self = new BLRecordSetupFromCPRecord();
        }

#pragma warning disable 0219
        #region BLRelationshipSetupForCPRecord
        /// <summary>
        /// The string and product family in the attribute key this wrapper for the classifier; the
        /// body only delegates to the interface implementation.
        /// </summary>
        [BLRelationshipClassifierAttribute("TRK_SYS_CMP_TYPE", true, Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Capacity)]
        static public void BLRelationshipSetupForCPRecord_TrkSys(BL.Compile.Interface.ICPRecord cpRecord, List<BL.Core.Interface.IRecord> blRecords)
        {
            Self.BLRelationshipSetupForCPRecord_TrkSys(cpRecord, blRecords);
        }

        [BLRelationshipClassifierAttribute("DMR3_SYS_CMP_TYPE", true, Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DMR)]
        static public void BLRelationshipSetupForCPRecord_CnvPer(BL.Compile.Interface.ICPRecord cpRecord, List<BL.Core.Interface.IRecord> blRecords)
        {
            Self.BLRelationshipSetupForCPRecord_CnvPer(cpRecord, blRecords);
        }

        [BLRelationshipClassifierAttribute("CNV_PER_CMP_TYPE", true, Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.CMSS)]
        static public void BLRelationshipSetupForCPRecord_ChannelPlan(BL.Compile.Interface.ICPRecord cpRecord, List<BL.Core.Interface.IRecord> blRecords)
        {
            Self.BLRelationshipSetupForCPRecord_ChannelPlan(cpRecord, blRecords);
        }
        #endregion BLRelationshipSetupForCPRecord

        #region Implements IBLRecordSetupFromCPRecord

        void IBLRecordSetupFromCPRecord.BLRelationshipSetupForCPRecord_TrkSys(BL.Compile.Interface.ICPRecord cpRecord, List<BL.Core.Interface.IRecord> blRecords)
        {
            // FirstOrDefault takes the first match by parent name, so any later records with the
            // same parent name are ignored.
            IRecord trkSys = blRecords.FirstOrDefault(rec => "CommonTypeIITrunkingSystem" == rec.Parent.Name);
            IRecord fnetIp = blRecords.FirstOrDefault(rec => "CommonTypeIIFixedNetworkEquipment" == rec.Parent.Name);

            // Both records must be present; if either is missing, the method returns without
            // touching any field.
            if ((trkSys != null) && (fnetIp != null))
            {
                // The cast with as yields null when the field is not an IRefField, and the next
                // check then skips the link.
                IRefField fnetRef = trkSys["TrkSysFixedNetworkEquipment_42165"] as IRefField;

                if (fnetRef != null)
                {
                    // Passes the trunking system's reference field and the equipment record to
                    // CompileUtility so the reference is bound to that record.
                    CompileUtility.SetupCompileReference(fnetRef, fnetIp);
                }
            }
        }

        void IBLRecordSetupFromCPRecord.BLRelationshipSetupForCPRecord_CnvPer(BL.Compile.Interface.ICPRecord cpRecord, List<BL.Core.Interface.IRecord> blRecords)
        {
            //flexible channel plan
            IRecord cpListRec = blRecords.FirstOrDefault(rec => "DMR3ChannelPlanList" == rec.Parent.Name);
            // Short-circuit order means the codeplug field is read only when a channel plan list
            // record exists. The alias is set only when the flexible channel plan item equals
            // IshItemName(0, 0).
            if (cpListRec != null && cpRecord["DMR3SYS_DMR3_FLEXIBLE_CHANNEL_PLAN_ISH_ITEM"].CPValue.Equals(new IshItemName(0, 0)))
                cpListRec["FLXCHANPLANLISTDLH_LIST_ALIAS"].CPValue = "ChannelPlan1";

            IRecord vcallAlliasRec = blRecords.FirstOrDefault(rec => "DMR3SiteSelectionItems" == rec.Parent.Name);
            if (vcallAlliasRec != null)
            {
                // A "DMR3Systems" record may be missing even when a site selection record
                // exists; the system reference is then left unset.
                IRecord systRec = blRecords.FirstOrDefault(rec => "DMR3Systems" == rec.Parent.Name);

                // The system name is copied from the codeplug alias even when no DMR3Systems
                // record was found.
                vcallAlliasRec["SS_SYSTEMNAME"].CPValue = cpRecord["DMR3SYS_SYSTEM_ALIAS"].CPValue;
                IRefField sysRef = vcallAlliasRec["SS_SYSTEM"] as IRefField;
                // The reference stores the system record's UUID, not the record itself, and is
                // written only when both the record and an IRefField are present.
                if (systRec != null && sysRef != null)
                    sysRef.Value = systRec.UUID;
            }
        }

        void IBLRecordSetupFromCPRecord.BLRelationshipSetupForCPRecord_ChannelPlan(BL.Compile.Interface.ICPRecord cpRecord, List<BL.Core.Interface.IRecord> blRecords)
        {
            IRecord persRec = blRecords.FirstOrDefault(rec => "ConventionalPersonality" == rec.Parent.Name);
            // The personality type field must exist before its value is read below; otherwise
            // nothing is reset.
            if (persRec != null && cpRecord["CP_PERSTYPE"] != null)
            {
                // Compares string forms of both values, so a type equal to DMR3TRUNKING by value
                // but of another runtime type still matches. Every other personality type takes
                // the reset branch.
                if (cpRecord["CP_PERSTYPE"].CPValue.ToString() != CP_PERSTYPE_Lov.DMR3TRUNKING.Value.ToString())
                {
                    // From here each network-related field of the personality gets a fixed
                    // default.
                    persRec["ERS_EMERALDINDIVIDUALVOICECALLTYPE"].CPValue = 0;
                    persRec["ERS_EMERALDNETWORKIDENTIFICATION"].CPValue = 1;
                    persRec["ERS_EMERALDNETWORKMODEL"].CPValue = 1;
                    persRec["ERS_EMERALDSITEIDENTIFICATION"].CPValue = 1;
                    persRec["ERS_FNETYPE"].CPValue = 2;
                    persRec["ERS_AUTHREQUIRED"].CPValue = false;
                    persRec["ERS_CALLMONAPP1UDPPORT"].CPValue = 0;
                    persRec["ERS_CALLMONAPP2UDPPORT"].CPValue = 0;
                    persRec["ERS_CALLMONAPP3UDPPORT"].CPValue = 0;
                    persRec["ERS_EMERALDINTERMEDIARYPORT"].CPValue = 0;
                    persRec["ERS_MASTERKEY"].CPValue = string.Empty;

                    persRec["ERS_CALLMONAPP1IP"].CPValue = "0.0.0.0";
                    persRec["ERS_CALLMONAPP1IP0"].CPValue = 0;
                    persRec["ERS_CALLMONAPP1IP1"].CPValue = 0;
                    persRec["ERS_CALLMONAPP1IP2"].CPValue = 0;
                    persRec["ERS_CALLMONAPP1IP3"].CPValue = 0;

                    persRec["ERS_CALLMONAPP2IP"].CPValue = "0.0.0.0";
                    persRec["ERS_CALLMONAPP2IP0"].CPValue = 0;
                    persRec["ERS_CALLMONAPP2IP1"].CPValue = 0;
                    persRec["ERS_CALLMONAPP2IP2"].CPValue = 0;
                    persRec["ERS_CALLMONAPP2IP3"].CPValue = 0;

                    persRec["ERS_CALLMONAPP3IP"].CPValue = "0.0.0.0";
                    persRec["ERS_CALLMONAPP3IP0"].CPValue = 0;
                    persRec["ERS_CALLMONAPP3IP1"].CPValue = 0;
                    persRec["ERS_CALLMONAPP3IP2"].CPValue = 0;
                    persRec["ERS_CALLMONAPP3IP3"].CPValue = 0;

                    persRec["ERS_EMERALDINTERMEDIARYIP"].CPValue = "0.0.0.0";
                    persRec["ERS_INTERMEDIARYIP0"].CPValue = 0;
                    persRec["ERS_INTERMEDIARYIP1"].CPValue = 0;
                    persRec["ERS_INTERMEDIARYIP2"].CPValue = 0;
                    persRec["ERS_INTERMEDIARYIP3"].CPValue = 0;

                    persRec["CP_EMERALDROUTEGATEWAYIP"].CPValue = "0.0.0.0";
                    persRec["CP_ROUTEGATEWAYIP0"].CPValue = 0;
                    persRec["CP_ROUTEGATEWAYIP1"].CPValue = 0;
                    persRec["CP_ROUTEGATEWAYIP2"].CPValue = 0;
                    persRec["CP_ROUTEGATEWAYIP3"].CPValue = 0;

                    persRec["CP_EMERALDSUBNETMASK"].CPValue = "255.255.255.255";
                    persRec["CP_SUBSETMASK0"].CPValue = 255;
                    persRec["CP_SUBSETMASK1"].CPValue = 255;
                    persRec["CP_SUBSETMASK2"].CPValue = 255;
                    persRec["CP_SUBSETMASK3"].CPValue = 255;

                    persRec["BR_EMERALDREPEATERBASEIPADDRESS"].CPValue = "10.255.255.0";
                    persRec["BR_EMERALDREPEATERBASEIPADDRESS0"].CPValue = 10;
                    persRec["BR_EMERALDREPEATERBASEIPADDRESS1"].CPValue = 255;
                    persRec["BR_EMERALDREPEATERBASEIPADDRESS2"].CPValue = 255;
                    persRec["BR_EMERALDREPEATERBASEIPADDRESS3"].CPValue = 0;

                    // Fixed default written for the repeater base UDP port.
                    persRec["BR_EMERALDREPEATERBASEUDPPORT"].CPValue = 65000;
                    persRec["BR_PREFCONTCHANNEL"].CPValue = 0;
                    persRec["CP_EMERALDSITEALIAS"].CPValue = "";
                    persRec["CP_EMERALDREPEATERIDENTIFICATION"].CPValue = 1;
                    // UUID and timestamp are cleared to empty strings, like the master key above.
                    persRec["ERS_UUID"].CPValue = string.Empty;
                    persRec["ERS_TIMESTAMP"].CPValue = string.Empty;
                }
            }
        }

        #endregion Implements IBLRecordSetupFromCPRecord
#pragma warning restore 0219
    }
}
