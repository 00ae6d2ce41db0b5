/*
 * Holds converters for zone numbering, for finding which zone holds a referenced channel, and for
 * WiFi addresses split into four parts. Zone index packing normally writes the record's zero-based
 * position plus one. When the OPTIONS_CFS_CBFREQUENCY option exists and is false, CB zones instead
 * take the total zone count, and channelized zones after the first CB zone close the gap. The zone
 * reference converter is unpack-only. It reads the sibling reference field whose name lacks
 * "_Zone" and scans every zone's ZoneItems for the referenced record's UUID. The WiFi converters
 * are configured with the combined field name, the '.' separator and the part position, or with
 * the separator and the four part field names.
 */
using System;
using System.Linq;
using System.Globalization;

using Pritatro.CommonCPS.Server.CommonDBConstants;

using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Zone
{
    /// <summary>
    /// Zone index is derived only from the record position, not from the field's stored value. For
    /// example, the third zone, RecNum 2, packs as 3.
    /// </summary>
    [BLValueConverter("Zone", "ZP_ZI", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)182)]
    public class ZoneIndexConverter : CPNumericStepConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField intField = dlField.Cast<IIntegerField>();
            IRecord record = intField.Parent.Cast<IRecord>();
            intField.CPValue = record.RecNum + 1;
        }
    }

    /// <summary>
    /// Zone index variant that can put CB zones after the channelized ones, depending on a virtual
    /// radio option.
    /// </summary>
    [BLValueConverter("Zone", "ZP_ZI", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)4, "07.07.00")]
    [BLValueConverter("Zone", "ZP_ZI", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8192)]
    public class ZpZi0707Converter : CPNumericStepConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField intField = dlField.Cast<IIntegerField>();

            IRecord record = intField.Parent.Cast<IRecord>();
            // The option is read from the first VirtualRadioOptions record. If that record has no
            // such field the result is null, and the plain numbering below is used.
            IBoolField CFS_CBFREQUENCY = dlField.Document.ConfigurationSet.GetRecSetOfTopLevel("VirtualRadioOptions")[0].GetField<IBoolField>("OPTIONS_CFS_CBFREQUENCY");
            // Grandparent of the field, taken as the record set that holds this zone record;
            // PackWithCfs walks it to find the first CB zone.
            IRecSet zoneSet = dlField.Parent.Parent as IRecSet;

            // Only an existing option with value false selects the CB-aware numbering. True or
            // missing gives RecNum plus one.
            if (CFS_CBFREQUENCY != null && !CFS_CBFREQUENCY.Value) 
            {
                PackWithCfs(dlField, intField, record, zoneSet);
            }
            else
            {
                intField.CPValue = record.RecNum + 1;
            }
        }

        /// <summary>
        /// implementation for zone zi
        /// </summary>
        private static void PackWithCfs(IField dlField, IIntegerField intField, IRecord record, IRecSet zoneSet)
        {
            // A missing zone type field counts as not CB, so such a record takes the channelized
            // path.
            IListField zoneTypeField = record.GetField<IListField>("ZP_ZONETYPE");
            if (zoneTypeField != null && zoneTypeField.Value.Equals(ZP_ZONETYPE_Lov.CBZONE.Key))
            {
                // Every CB zone gets the total count of top-level Zone records. With five zones,
                // each CB zone packs as 5.
                IRecSet zoneTopLvl = dlField.Document.Root.GetRecSetOfTopLevel("Zone");
                intField.CPValue = zoneTopLvl.TotalNum;
            }
            else //channelized zone, find the record number of the first CB zone
            {
                // rec_num counts positions while walking; first_chz_recnum keeps the position of
                // the first record whose type is CB, and stays -1 when there is none.
                Int32 rec_num = 0;
                Int32 first_chz_recnum = -1;
                foreach (IRecord recXMLDOMNode in zoneSet)
                {
                    zoneTypeField = recXMLDOMNode.GetField<IListField>("ZP_ZONETYPE");
                    if (zoneTypeField != null && zoneTypeField.Value.Equals(ZP_ZONETYPE_Lov.CBZONE.Key))
                    {
                        first_chz_recnum = rec_num;
                        // The walk stops at the first CB record, so later CB zones do not change
                        // the offset.
                        break;
                    }
                    rec_num++;
                }
                // Channelized zones after the first CB zone take their RecNum, closing the gap the
                // CB zone leaves. For zones [A, CB, B]: A gives 0+1=1, B gives RecNum 2, and CB
                // gives the total of 3. Zones before the CB zone, or any zone when there is no CB
                // zone, take RecNum plus one.
                if (first_chz_recnum != -1 && record.RecNum > first_chz_recnum)
                {
                    intField.CPValue = record.RecNum;
                }
                else
                {
                    intField.CPValue = record.RecNum + 1;
                }
            }
        }
    }
}

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    // Unpack-only converter for "_Zone" companion fields. It sets the companion to reference the
    // zone whose items include the record referenced by the matching base field.
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM1_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)132, "07.07.00")]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM2_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)132, "07.07.00")]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM3_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)132, "07.07.00")]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM4_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)132, "07.07.00")]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM5_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)132, "07.07.00")]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM6_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)132, "07.07.00")]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM7_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)132, "07.07.00")]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM1_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8192)]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM2_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8192)]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM3_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8192)]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM4_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8192)]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM5_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8192)]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM6_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8192)]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM7_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8192)]
    [BLValueConverter("Accessories", "BR_WLRVRTCI_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)48)]
    [BLValueConverter("GeneralSettings", "RC_DSGPWRUPCHANITEM_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8324)]
    [BLValueConverter("GeneralSettings", "RC_HOMECHANNELIT_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)4, "08.04.00")]
    [BLValueConverter("GeneralSettings", "RC_HOMECHANNELIT_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8192)]
    [BLValueConverter("Accessories", "BR_WL2REVERTCHANNELITEMNAME_ITEM_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)32, "03.00.00")]
    [BLValueConverter("GeneralSettings", "RD_LASTSELPERSIT_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8326)]
    [BLValueConverter("Accessories", "ACCY_DATARVTCHNL_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8326)]
    [BLValueConverter("SignalingSystems", "RC_EMERGENCYREVERTCHAN_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8324)]
    [BLValueConverter("Telegrams", "RC_POWERUPAUTOTELGRAMREVERTCHAN_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8324)]
    [BLValueConverter("Telegrams", "RC_POWERDOWNAUTOTELGRAMREVERTCHAN_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8324)]
    [BLValueConverter("MDCCalls", "AU_RVRTPERS_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8326)]
    [BLValueConverter("QuikCallIICalls", "QU_RVRTPERS_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8326)]
    [BLValueConverter("MDCSystems", "MDCSYS_MDCEMGCYPERS_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8326)]
    [BLValueConverter("DigitalEmergencySystems", "DESS_DIGITEMRVRTPERSIT_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8326)]
    [BLValueConverter("OneTouchAccessItems", "OTC_HMREVTITEM_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8326)]
    [BLValueConverter("ConventionalPersonality", "CP_GPSRVRTPERSIT_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8326)]
    [BLValueConverter("AutoAcknowledges", "S5AUTOACK_RVTCHNLITEM_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8324)]
    [BLValueConverter("MDCMessageListItems", "MDCMSGLST_RVTPERITEM_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8324)]
    [BLValueConverter("MDCStatusListItems", "MDCSTSLST_RVTPERITEM_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8324)]
    [BLValueConverter("TelemetryListItems", "TEL_OTTRPIT_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8326)]
    [BLValueConverter("ScanListItems", "SP_CNVPERCOMP_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8326)]
    [BLValueConverter("ScanItems", "SP_DSGTXMEM_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8326)]
    [BLValueConverter("RoamListItems", "SSP_CNVPERCOMP_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8326)]
    [BLValueConverter("CapacityPlusDataListItems", "DATAREVERT_PERSIT_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8326)]
    [BLValueConverter("CapacityPlusVoiceListItems", "TP_PERSIT_Zone", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8326)]
    public class ZoneRefConverter : UnpackOnlyConverter
    {
        public ZoneRefConverter()
            : base()
        {
            // The value comes from the sibling reference field, not from this field's own CP
            // value, so this base flag is cleared.
            this.checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            IRefField dlRefField = dlField.Cast<IRefField>();
            // Removing "_Zone" yields the base field name, for example RC_HOMECHANNELIT_Zone
            // becomes RC_HOMECHANNELIT. That sibling is fetched with GetSiblingNotNull.
            string refFieldName = dlField.Name.Replace("_Zone", "");
            IRefField refField = dlRefField.GetSiblingNotNull<IRefField>(refFieldName);
            IRecSet zoneRecSet = dlField.Document.Root.GetRecSetOfTopLevel("Zone");
            ReferenceValue reference = refField.CPValue as ReferenceValue;
            
            // A missing reference, or one with Unreferenced status, shows as NONE.
            if (reference == null || reference.ResolveStatus == ResolvedStatus.Unreferenced)
            {
                dlRefField.Value = "NONE";
            }
            else if (reference != null && reference.ResolveStatus == ResolvedStatus.Prepend && reference.IsPrependValue)
            {
                // A prepend reference shows the name of the first entry in this field's own
                // prepend list, whatever prepend value the sibling held.
                dlRefField.Value = dlRefField.PrependKeyValueList[0].Value.Name;
            }
            else
            {
                // Linear search over every zone and then its ZoneItems, comparing each item's
                // ZP_PERSIT value with the referenced record's UUID. The first match wins, so a
                // channel listed in several zones resolves to the earliest zone in set order.
                foreach (IRecord record in zoneRecSet)
                {
                    IRecSet zoneItems = record.GetRecSetFromSelf("ZoneItems");

                    foreach (IRecord r in zoneItems)
                    {
                        IRefField zone_persit = r.GetFieldNotNull<IRefField>("ZP_PERSIT");
                        if (zone_persit.Value == reference.ReferRecord.UUID)
                        {
                            // The companion field is pointed at the zone record itself, not at the
                            // matching zone item.
                            CompileUtility.SetupBLReference(dlRefField, record);
                            return;
                        }
                    }
                }
                // A referenced record that no zone contains raises ArgumentOutOfRangeException
                // naming the field.
                throw new ArgumentOutOfRangeException("dlField", String.Format(CultureInfo.InvariantCulture, "cannot find referring zone: {0}", dlRefField != null ? dlRefField.FullName : null));
            }
        }
    }
}

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.WifiNetwork
{
    #region WNC_DEFAULTGATEWAY
    /// <summary>
    /// Default gateway converters: one per part, positions 0 to 3, each configured with the
    /// combined field name WNC_DEFAULTGATEWAY and the '.' separator.
    /// </summary>
    [BLValueConverter("WifiNetwork", "WNC_DEFAULTGATEWAY0", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)4, "09.01.00")]
    [BLValueConverter("WifiNetwork", "WNC_DEFAULTGATEWAY0", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8192)]
    public class WncDefaultgateway0Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Position 0 of the dot-separated combined value.
        /// </summary>
        public WncDefaultgateway0Converter()
            : base("WNC_DEFAULTGATEWAY", '.', 0)
        {
        }
    }

    [BLValueConverter("WifiNetwork", "WNC_DEFAULTGATEWAY1", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)4, "09.01.00")]
    [BLValueConverter("WifiNetwork", "WNC_DEFAULTGATEWAY1", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8192)]
    public class WncDefaultgateway1Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Position 1 of the dot-separated combined value.
        /// </summary>
        public WncDefaultgateway1Converter()
            : base("WNC_DEFAULTGATEWAY", '.', 1)
        {
        }
    }

    [BLValueConverter("WifiNetwork", "WNC_DEFAULTGATEWAY2", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)4, "09.01.00")]
    [BLValueConverter("WifiNetwork", "WNC_DEFAULTGATEWAY2", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8192)]
    public class WncDefaultgateway2Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Position 2 of the dot-separated combined value.
        /// </summary>
        public WncDefaultgateway2Converter()
            : base("WNC_DEFAULTGATEWAY", '.', 2)
        {
        }
    }

    [BLValueConverter("WifiNetwork", "WNC_DEFAULTGATEWAY3", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)4, "09.01.00")]
    [BLValueConverter("WifiNetwork", "WNC_DEFAULTGATEWAY3", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8192)]
    public class WncDefaultgateway3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Position 3 of the dot-separated combined value.
        /// </summary>
        public WncDefaultgateway3Converter()
            : base("WNC_DEFAULTGATEWAY", '.', 3)
        {
        }
    }

    /// <summary>
    /// Combined gateway field, configured with the '.' separator and the four part fields in
    /// position order. Changing the order here changes the order of the parts.
    /// </summary>
    [BLValueConverter("WifiNetwork", "WNC_DEFAULTGATEWAY", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)4, "09.01.00")]
    [BLValueConverter("WifiNetwork", "WNC_DEFAULTGATEWAY", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8192)]
    public class WncDefaultgatewayConverter : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        public WncDefaultgatewayConverter()
            : base('.',
            "WNC_DEFAULTGATEWAY0",
            "WNC_DEFAULTGATEWAY1",
            "WNC_DEFAULTGATEWAY2",
            "WNC_DEFAULTGATEWAY3")
        {
        }
    }
    #endregion



    #region WNC_PRIMARYDNSSERVER
    /// <summary>
    /// Primary DNS server converters follow the same per-part pattern, using the combined field
    /// name WNC_PRIMARYDNSSERVER and positions 0 to 3.
    /// </summary>
    [BLValueConverter("WifiNetwork", "WNC_PRIMARYDNSSERVER0", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)4, "09.01.00")]
    [BLValueConverter("WifiNetwork", "WNC_PRIMARYDNSSERVER0", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8192)]
    public class WncPrimarydnsserver0Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Position 0 of the dot-separated combined value.
        /// </summary>
        public WncPrimarydnsserver0Converter()
            : base("WNC_PRIMARYDNSSERVER", '.', 0)
        {
        }
    }

    [BLValueConverter("WifiNetwork", "WNC_PRIMARYDNSSERVER1", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)4, "09.01.00")]
    [BLValueConverter("WifiNetwork", "WNC_PRIMARYDNSSERVER1", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8192)]
    public class WncPrimarydnsserver1Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Position 1 of the dot-separated combined value.
        /// </summary>
        public WncPrimarydnsserver1Converter()
            : base("WNC_PRIMARYDNSSERVER", '.', 1)
        {
        }
    }

    [BLValueConverter("WifiNetwork", "WNC_PRIMARYDNSSERVER2", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)4, "09.01.00")]
    [BLValueConverter("WifiNetwork", "WNC_PRIMARYDNSSERVER2", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8192)]
    public class WncPrimarydnsserver2Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Position 2 of the dot-separated combined value.
        /// </summary>
        public WncPrimarydnsserver2Converter()
            : base("WNC_PRIMARYDNSSERVER", '.', 2)
        {
        }
    }

    [BLValueConverter("WifiNetwork", "WNC_PRIMARYDNSSERVER3", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)4, "09.01.00")]
    [BLValueConverter("WifiNetwork", "WNC_PRIMARYDNSSERVER3", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8192)]
    public class WncPrimarydnsserver3Converter : ConcatwithPackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// Position 3 of the dot-separated combined value.
        /// </summary>
        public WncPrimarydnsserver3Converter()
            : base("WNC_PRIMARYDNSSERVER", '.', 3)
        {
        }
    }
    #endregion
}
