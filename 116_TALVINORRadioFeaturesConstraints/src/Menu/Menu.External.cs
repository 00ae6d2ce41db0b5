/*
 * Flow-level rules for menu entries that follow the radio model and its capabilities, read from
 * the first record of the top-level Radios, VirtualRadioModel and GeneralSettings sets. The text
 * message alert entry follows text-message capability, but on P25_TRBO only for Tahiti Plus or
 * Paradise tier A models; every other P25_TRBO model shows it always. GPS visibility follows GPS
 * capability, while its editability and validity are tied to the GPS_GPSEN flag in general
 * settings. The WiFi entry follows WiFi capability.
 */
namespace TALVINOR.RadioFeatures.Constraints.Menu
{
    using System;
    using BL.Core.Interface;
    using Pritatro.Common.CustomException;
    using Pritatro.CommonCPS.Server.EntityModel;
    using TALVINOR.RadioFeatures.Utility;

    [ConstraintSettingClass("Menu", ConstraintLevel.FLOW)]
    public static class Menu_External
    {
        #region TextMessageAlert
        [HostNode("Editable", "MENU_TXTMSGALTSUB")]
        [HostNode("Visible", "MENU_TXTMSGALTSUB")]
        [HostNode("Applicable", "MENU_TXTMSGALTSUB")]
        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.P25_TRBO)]
        [ReferSet("Radios")]
        [ReferSet("VirtualRadioModel")]
        public static bool TextMessageAlert_Visible(INode self)
        {
            // Takes the first record only and assumes the set holds at least one; an empty set
            // makes the index throw.
            IRecord virtualRadioModel = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            bool isParadiseTierA = DeviceRelatedUtil.IsParadiseTierA(virtualRadioModel);
            // Example: a model that is neither Tahiti Plus nor Paradise tier A returns true at
            // once, so the Radios record is not read.
            if (!(DeviceRelatedUtil.IsTahitiPlus(virtualRadioModel) || isParadiseTierA))
            {
                return true;
            }

            IRecord radio = self.GetRecSetOfTopLevel("Radios")[0];
            return DeviceRelatedUtil.GetTextMsgCapable(radio);
        }

        [HostNode("Editable", "MENU_TXTMSGALTSUB")]
        [HostNode("Visible", "MENU_TXTMSGALTSUB")]
        [HostNode("Applicable", "MENU_TXTMSGALTSUB")]
        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.PAR_LIGHT)]
        [ReferSet("Radios")]
        public static bool TextMessageAlert_ParLight_Visible(INode self)
        {
            // The PAR_LIGHT variant has no model check; it only follows the radio's text-message
            // capability.
            IRecord radio = self.GetRecSetOfTopLevel("Radios")[0];
            return DeviceRelatedUtil.GetTextMsgCapable(radio);
        }
        #endregion

        #region GPS
        [HostNode("Visible", "MENU_GPSSTATESUB")]
        [HostNode("Applicable", "MENU_GPSSTATESUB")]
        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.P25_TRBO)]
        [ReferSet("Radios")]
        public static bool GPS_Visible(INode self)
        {
            // Both flags are passed as false; the capability result is returned as is for
            // visibility and applicability.
            return DeviceRelatedUtil.GetGPSCapable(self, false, false);
        }

        [HostNode("Valid", "MENU_GPSSTATESUB")]
        [ReferSet("GeneralSettings")]
        public static bool GPS_Valid(INode self)
        {
            var generalsettingsGPSEN = ((self.GetRecSetOfTopLevel("GeneralSettings")[0]).GetField("GPS_GPSEN")) as IBoolField;
            var gps = self as IBoolField;
            // Only the case of the menu entry on while GPS is disabled in general settings fails;
            // the other three combinations pass.
            if (!(generalsettingsGPSEN.Value) && (gps.Value))
            {
                self.SendInvalidError(CPSErrorCodes.ERR_PCRMENU_RULEVAIL_GPSEN_ERROR);
                return false;
            }
            return true;
        }

        [HostNode("Editable", "MENU_GPSSTATESUB")]
        [ReferSet("GeneralSettings")]
        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.P25_TRBO)]
        public static bool GPS_Editable(INode self)
        {
            // Editability mirrors GPS_GPSEN, so with GPS disabled the entry cannot be changed, and
            // a leftover true value is reported by GPS_Valid.
            return ((self.GetRecSetOfTopLevel("GeneralSettings")[0]).GetField("GPS_GPSEN") as IBoolField).Value;
        }
        #endregion

        #region WiFi
        [HostNode("Editable", "MENU_WIFI")]
        [HostNode("Visible", "MENU_WIFI")]
        [HostNode("Applicable", "MENU_WIFI")]
        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.P25_TRBO, Version = "11.00.00")]
        [ReferSet("Radios")]
        public static bool Wifi_Edit(INode self)
        {
            // Bound to Editable, Visible and Applicable at once, so the WiFi entry is shown and
            // usable only on WiFi-capable radios.
            IRecord radio = self.GetRecSetOfTopLevel("Radios")[0];
            return DeviceRelatedUtil.GetWiFiCapable(radio);
        }
        #endregion
    }
}
