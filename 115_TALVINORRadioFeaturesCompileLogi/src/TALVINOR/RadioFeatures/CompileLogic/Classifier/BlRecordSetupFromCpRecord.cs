/*
 * Fills in BL records related to a CP record during compile, using values read from that CP
 * record. The public static methods are the classifier entry points named by their attributes, and
 * each forwards to an explicit interface implementation on one shared static instance. The DMR3
 * system handler can set a default channel plan list alias, then copies the system alias and a
 * reference to the system record into a site selection item. The other handler resets a
 * conventional personality's network and repeater fields to fixed defaults unless the personality
 * type is DMR3TRUNKING.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using BLRelationshipClassifierAttribute = BL.Compile.Interface.BLRelationshipClassifierAttribute;

namespace TALVINOR.RadioFeatures.CompileLogic.Classifier
{
  /// <summary>
  /// Implements <see cref="IBlRecordSetupFromCpRecord"/>.
  /// </summary>
  /// <seealso cref="PCR.RadioFeatures.CompileLogic.Classifier.IBlRecordSetupFromCpRecord" />
  [BLRelationshipClassifierAttribute(ProductFamily.PCPlusLTR)]
  public sealed class BlRecordSetupFromCpRecord : IBlRecordSetupFromCpRecord
  {
    /// <summary>
    /// Defines the self.
    /// </summary>
    private static readonly IBlRecordSetupFromCpRecord Self;

    /// <summary>
    /// Initializes static members of the <see cref="BlRecordSetupFromCpRecord"/> class.
    /// </summary>
    static BlRecordSetupFromCpRecord()
    {
      // Built once by the static constructor, so every static entry point forwards to this one
      // instance, and the explicit interface members are reachable through the interface type.
      Self = new BlRecordSetupFromCpRecord();
    }

    #region CNV_PER_CMP_TYPE
    /// <param name="cpRecord">CPRecord:DMR3_SYS_CMP_TYPE</param>
    /// <param name="blRecords">BL Records:DMR3Systems, DMR3SiteSelectionItems, DMR3SiteSelectionItemsScan...</param>
    [BLRelationshipClassifier("DMR3_SYS_CMP_TYPE", true, ProductFamily.DMR)]

    public static void BLRelationshipSetupForCPRecord_CnvPer(ICPRecord cpRecord, List<IRecord> blRecords)
    {
      Self.BLRelationshipSetupForCPRecord_CnvPer(cpRecord, blRecords);
    }

    /// <summary>
    /// The classifier key CNV_PER_CMP_TYPE routes to the ChannelPlan handler, while
    /// DMR3_SYS_CMP_TYPE above routes to the CnvPer handler.
    /// </summary>
    [BLRelationshipClassifier("CNV_PER_CMP_TYPE", true, ProductFamily.AnalogCore)]
    public static void BLRelationshipSetupForCPRecord_ChannelPlan(ICPRecord cpRecord, List<IRecord> blRecords)
    {
      Self.BLRelationshipSetupForCPRecord_ChannelPlan(cpRecord, blRecords);

    }

    void IBlRecordSetupFromCpRecord.BLRelationshipSetupForCPRecord_CnvPer(ICPRecord cpRecord, List<IRecord> blRecords)
    {
      // The alias is set only when the ISH item equals IshItemName(0, 0); any other value leaves
      // the channel plan list record unchanged.
      if (cpRecord["DMR3SYS_DMR3_FLEXIBLE_CHANNEL_PLAN_ISH_ITEM"].CPValue.Equals(new IshItemName(0, 0)))
      {
        // FirstOrDefault picks only the first record whose parent is DMR3ChannelPlanList, so any
        // further matching records are left untouched.
        IRecord multipleSetField =
            blRecords.FirstOrDefault<IRecord>(rec => rec.Parent.Name == "DMR3ChannelPlanList");
        if (multipleSetField != null)
          multipleSetField["FLXCHANPLANLISTDLH_LIST_ALIAS"].CPValue = "ChannelPlan1";
      }

      //EMS populate for site selection item list      
      IRecord smsRec = blRecords.FirstOrDefault<IRecord>(rec => rec.Parent.Name == "DMR3SiteSelectionItems");
      
      // Without a site selection item record, the rest of this method does nothing.
      if (smsRec != null)
      {
        IRecord dmrSrec = blRecords.FirstOrDefault<IRecord>(rec => rec.Parent.Name == "DMR3Systems");
        // The system name is copied even when no DMR3Systems record is found; only the reference
        // below depends on that record.
        smsRec["SS_SYSTEMNAME"].CPValue = cpRecord["DMR3SYS_SYSTEM_ALIAS"].CPValue;
        // Links the site selection item to the system record in the same batch by storing that
        // record's UUID in the reference field.
        if (dmrSrec != null)
          smsRec["SS_SYSTEM"].Cast<IRefField>().Value = dmrSrec.UUID;
      }
    }

    void IBlRecordSetupFromCpRecord.BLRelationshipSetupForCPRecord_ChannelPlan(ICPRecord cpRecord, List<IRecord> blRecords)
    {
      // Only the first ConventionalPersonality record is reset, and nothing happens if the
      // CP_PERSTYPE field is absent.
      IRecord handRec = blRecords.FirstOrDefault<IRecord>(rec => rec.Parent.Name == "ConventionalPersonality");
      //This check prevents creation of CPS defaults when the field is empty
      if ((handRec != null) && (cpRecord["CP_PERSTYPE"] != null))
      {
               // Both sides of the test are turned into strings, so the type is compared by its
               // text form rather than by its value type.
               string testString = cpRecord["CP_PERSTYPE"].CPValue.ToString();

        // For example, a personality whose type is DMR3TRUNKING keeps its current values, while
        // any other type gets every assignment below.
        if (testString != CP_PERSTYPE_Lov.DMR3TRUNKING.Value.ToString())
        {
          handRec["ERS_EMERALDINDIVIDUALVOICECALLTYPE"].CPValue = 0;
          handRec["ERS_EMERALDNETWORKIDENTIFICATION"].CPValue = 1;
          handRec["ERS_EMERALDNETWORKMODEL"].CPValue = 1;
          handRec["ERS_EMERALDSITEIDENTIFICATION"].CPValue = 1;
          handRec["ERS_FNETYPE"].CPValue = 2;
          handRec["ERS_AUTHREQUIRED"].CPValue = false;
          handRec["ERS_CALLMONAPP1UDPPORT"].CPValue = 0;
          handRec["ERS_CALLMONAPP2UDPPORT"].CPValue = 0;
          handRec["ERS_CALLMONAPP3UDPPORT"].CPValue = 0;
          handRec["ERS_EMERALDINTERMEDIARYPORT"].CPValue = 0;
          handRec["ERS_MASTERKEY"].CPValue = string.Empty;
          handRec["ERS_CALLMONAPP1IP"].CPValue = "0.0.0.0";
          handRec["ERS_CALLMONAPP1IP0"].CPValue = 0;
          handRec["ERS_CALLMONAPP1IP1"].CPValue = 0;
          handRec["ERS_CALLMONAPP1IP2"].CPValue = 0;
          handRec["ERS_CALLMONAPP1IP3"].CPValue = 0;
          handRec["ERS_CALLMONAPP2IP"].CPValue = "0.0.0.0";
          handRec["ERS_CALLMONAPP2IP0"].CPValue = 0;
          handRec["ERS_CALLMONAPP2IP1"].CPValue = 0;
          handRec["ERS_CALLMONAPP2IP2"].CPValue = 0;
          handRec["ERS_CALLMONAPP2IP3"].CPValue = 0;
          handRec["ERS_CALLMONAPP3IP"].CPValue = "0.0.0.0";
          handRec["ERS_CALLMONAPP3IP0"].CPValue = 0;
          handRec["ERS_CALLMONAPP3IP1"].CPValue = 0;
          handRec["ERS_CALLMONAPP3IP2"].CPValue = 0;
          handRec["ERS_CALLMONAPP3IP3"].CPValue = 0;
          handRec["ERS_EMERALDINTERMEDIARYIP"].CPValue = "0.0.0.0";
          handRec["ERS_INTERMEDIARYIP0"].CPValue = 0;
          handRec["ERS_INTERMEDIARYIP1"].CPValue = 0;
          handRec["ERS_INTERMEDIARYIP2"].CPValue = 0;
          handRec["ERS_INTERMEDIARYIP3"].CPValue = 0;
          handRec["CP_EMERALDROUTEGATEWAYIP"].CPValue = "0.0.0.0";
          handRec["CP_ROUTEGATEWAYIP0"].CPValue = 0;
          handRec["CP_ROUTEGATEWAYIP1"].CPValue = 0;
          handRec["CP_ROUTEGATEWAYIP2"].CPValue = 0;
          handRec["CP_ROUTEGATEWAYIP3"].CPValue = 0;
          // The mask is all ones, so each of its four octet fields is 255.
          handRec["CP_EMERALDSUBNETMASK"].CPValue = "255.255.255.255";
          handRec["CP_SUBSETMASK0"].CPValue = 255;
          handRec["CP_SUBSETMASK1"].CPValue = 255;
          handRec["CP_SUBSETMASK2"].CPValue = 255;
          handRec["CP_SUBSETMASK3"].CPValue = 255;
          handRec["BR_EMERALDREPEATERBASEIPADDRESS"].CPValue = "10.255.255.0";
          handRec["BR_EMERALDREPEATERBASEIPADDRESS0"].CPValue = 10;
          handRec["BR_EMERALDREPEATERBASEIPADDRESS1"].CPValue = 255;
          handRec["BR_EMERALDREPEATERBASEIPADDRESS2"].CPValue = 255;
          handRec["BR_EMERALDREPEATERBASEIPADDRESS3"].CPValue = 0;
          handRec["BR_EMERALDREPEATERBASEUDPPORT"].CPValue = 65000;
          handRec["BR_PREFCONTCHANNEL"].CPValue = 0;
          handRec["CP_EMERALDSITEALIAS"].CPValue = "";
          handRec["CP_EMERALDREPEATERIDENTIFICATION"].CPValue = 1;
          // The UUID and timestamp are cleared to empty strings along with the other defaults.
          handRec["ERS_UUID"].CPValue = string.Empty;
          handRec["ERS_TIMESTAMP"].CPValue = string.Empty;
        }
      }
    }
    #endregion CNV_PER_CMP_TYPE
  }
}
