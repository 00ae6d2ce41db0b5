/*
 * Supplies visibility, editability, applicability and validity rules for radio menu options,
 * chosen per product family by the attributes on each method. Capability checks ask device helpers
 * whether the radio supports text messaging, GPS or Wi-Fi, and the GPS option also depends on the
 * GPS setting in general settings. Most validators pair a menu checkbox with a menu type key and
 * call a shared helper. That helper requires the checkbox state and the presence of that type in
 * the sibling menu order list to agree. The howling suppressor option stays editable unless both
 * applicable suppressor modes are disabled.
 */
using System;
using System.Linq;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Constraints.Menu.Assist;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.Constraints.Menu
{
	////<summary>
	////Menu External constraint
	////</summary>
	[ConstraintSettingClass("Menu", ConstraintLevel.External)]
	public static class MenuExternal
	{
		#region Constraint Applicable, Editable and Visible

		/// <summary>
		/// Models that are neither Tahiti Plus nor Paradise tier A always show the text message
		/// alert option. For those two, the radio's text message capability decides, and the same
		/// result drives editability and applicability.
		/// </summary>
		[ProductCPVersion(Product = ProductFamily.Rajang | ProductFamily.ParaDiseRussianLoader)]
		[HostNode("Editable", "MENU_TXTMSGALTSUB")]
		[HostNode("Visible", "MENU_TXTMSGALTSUB")]
		[HostNode("Applicable", "MENU_TXTMSGALTSUB")]
		[ReferSet("Radios")]
		[ReferSet("VirtualRadioModel")]
		public static bool TextMessageAlert_Visible(INode self)
		{
			// The virtual model record drives the tier checks, while the capability lookup is made
			// from the node itself.
			IRecord deviceInfo = DeviceRelatedUtil.GetVirtualRadioModelSet(self);

			bool isParadiseTierA = DeviceRelatedUtil.IsParadiseTierA(deviceInfo);

			if (!DeviceRelatedUtil.IsTahitiPlus(deviceInfo) && !isParadiseTierA)
			{
				return true;
			}
			return DeviceRelatedUtil.GetTextMsgCapable(self);
		}

		/// <summary>
		/// For this product family only the text message capability decides, with no model check.
		/// </summary>
		[ProductCPVersion(Product = ProductFamily.ParaLight)]
		[HostNode("Editable", "MENU_TXTMSGALTSUB")]
		[HostNode("Visible", "MENU_TXTMSGALTSUB")]
		[HostNode("Applicable", "MENU_TXTMSGALTSUB")]
		[ReferSet("Radios")]
		public static bool TextMessageAlert_ParLight_Visible(INode self)
		{
			return DeviceRelatedUtil.GetTextMsgCapable(self);
		}

		/// <summary>
		/// Visibility and applicability follow the GPS capability reported by the device helper.
		/// </summary>
		[HostNode("Visible", "MENU_GPSSTATESUB")]
		[HostNode("Applicable", "MENU_GPSSTATESUB")]
		[ReferSet("Radios")]
		[ProductCPVersion(Product = ProductFamily.Rajang | ProductFamily.ParaDiseRussianLoader)]
		public static bool GPS_Visible(INode self)
		{
			return DeviceRelatedUtil.GetGPSCapable(self, false);
		}	
		#endregion
		
		#region Constraint Valid

		/// <summary>
		/// Only a checked option is tested against general settings. Leaving it clear is valid even
		/// with GPS off, so this catches an option left checked after GPS is turned off, when
		/// GPS_Editable has already locked it.
		/// </summary>
		[HostNode("Valid", "MENU_GPSSTATESUB")]
		[ReferSet("GeneralSettings")]
		public static bool GPS_Valid(INode self)
		{
			IBoolField checkbox = self.Cast<IBoolField>();

			bool gpsEnable = FieldsHandlerCreatorExtension.CreateGeneralSettingsFields(self).Gps;
			// Trace: GPS off with the checkbox true is invalid, while GPS on or the checkbox false
			// passes.
			if (!gpsEnable && checkbox.Value)
			{
				self.SendInvalidError(CPSErrorCodes.PleaseSelectGpsContentInGeneralSettingMenuError);
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// The option can be edited only while GPS is enabled in general settings.
		/// </summary>
		[ProductCPVersion(Product = ProductFamily.Rajang | ProductFamily.ParaDiseRussianLoader)]
		[HostNode("Editable", "MENU_GPSSTATESUB")]
		[ReferSet("GeneralSettings")]
		public static bool GPS_Editable(INode self)
		{
			return FieldsHandlerCreatorExtension.CreateGeneralSettingsFields(self).Gps;
		}

		/// <summary>
		/// One capability result controls editing, visibility and applicability of the Wi-Fi
		/// option.
		/// </summary>
		[ProductCPVersion(Product = ProductFamily.Rajang)]
		[ProductCPVersion(Product = ProductFamily.ParaDiseRussianLoader, Version = "11.00.00")]
		[HostNode("Editable", "MENU_WIFI")]
		[HostNode("Visible", "MENU_WIFI")]
		[HostNode("Applicable", "MENU_WIFI")]
		[ReferSet("Radios")]
		public static bool Wifi_Edit(INode self)
		{
			return DeviceRelatedUtil.GetWiFiCapable(self);
		}

		/// <summary>
		/// Like each single-checkbox validator below, this passes the checkbox value and its menu
		/// type key to CheckIfItemExistsInMFL; only the key differs between them.
		/// </summary>
		[ProductCPVersion(Product = ProductFamily.Rajang)]
		[HostNode("Valid", "MENU_KPLOCKSUB")]
		[ReferSet("Menu")]
		public static bool KeypadLock_MFL_Valid(INode self)
		{
		    IBoolField selfField = self.Cast<IBoolField>();
		    
		    INode nodeToCheck = self;
		    bool selfFieldValue = selfField.Value;
		    // The key comes from the menu type list of values, the same values held in
		    // MOLDLL_MENUTYPEENUM of the menu order list items.
		    string itemName = MenuOrderList_MenuTypeEnum_Lov.CHLK.Key;

		    return CheckIfItemExistsInMFL(nodeToCheck, selfFieldValue, itemName);
		}

		[ProductCPVersion(Product = ProductFamily.Rajang)]
		[HostNode("Valid", "MENU_MDIALSUB")]
		[ReferSet("Menu")]
		public static bool ManualDial_MFL_Valid(INode self)
		{
		    IBoolField selfField = self.Cast<IBoolField>();
		    
		    INode nodeToCheck = self;
		    bool selfFieldValue = selfField.Value;
		    string itemName = MenuOrderList_MenuTypeEnum_Lov.DIAL.Key;

		    return CheckIfItemExistsInMFL(nodeToCheck, selfFieldValue, itemName);
		}

		[ProductCPVersion(Product = ProductFamily.Rajang)]
		[HostNode("Valid", "MENU_TKRNDSUB")]
		[ReferSet("Menu")]
		public static bool Talkaround_MFL_Valid(INode self)
		{
		    IBoolField selfField = self.Cast<IBoolField>();
		    
		    INode nodeToCheck = self;
		    bool selfFieldValue = selfField.Value;
		    string itemName = MenuOrderList_MenuTypeEnum_Lov.DIR.Key;

		    return CheckIfItemExistsInMFL(nodeToCheck, selfFieldValue, itemName);
		}

		[ProductCPVersion(Product = ProductFamily.Rajang)]
		[HostNode("Valid", "MENU_LEDINDSUB")]
		[ReferSet("Menu")]
		public static bool LEDIndicator_MFL_Valid(INode self)
		{
		    IBoolField selfField = self.Cast<IBoolField>();
		    
		    INode nodeToCheck = self;
		    bool selfFieldValue = selfField.Value;
		    string itemName = MenuOrderList_MenuTypeEnum_Lov.LEDIND.Key;

		    return CheckIfItemExistsInMFL(nodeToCheck, selfFieldValue, itemName);
		}

		[ProductCPVersion(Product = ProductFamily.Rajang)]
		[HostNode("Valid", "MENU_PRSVC")]
		[ReferSet("Menu")]
		public static bool Privacy_MFL_Valid(INode self)
		{
		    IBoolField selfField = self.Cast<IBoolField>();
		    
		    INode nodeToCheck = self;
		    bool selfFieldValue = selfField.Value;
		    string itemName = MenuOrderList_MenuTypeEnum_Lov.PRIV.Key;

		    return CheckIfItemExistsInMFL(nodeToCheck, selfFieldValue, itemName);
		}

		[ProductCPVersion(Product = ProductFamily.Rajang)]
		[HostNode("Valid", "MENU_POWERSUB")]
		[ReferSet("Menu")]
		public static bool Power_MFL_Valid(INode self)
		{
		    IBoolField selfField = self.Cast<IBoolField>();
		    
		    INode nodeToCheck = self;
		    bool selfFieldValue = selfField.Value;
		    string itemName = MenuOrderList_MenuTypeEnum_Lov.PWR.Key;

		    return CheckIfItemExistsInMFL(nodeToCheck, selfFieldValue, itemName);
		}

		[ProductCPVersion(Product = ProductFamily.Rajang)]
		[HostNode("Valid", "MENU_SCANONOFFSUB")]
		[ReferSet("Menu")]
		public static bool Scan_MFL_Valid(INode self)
		{
		    IBoolField selfField = self.Cast<IBoolField>();
		    
		    INode nodeToCheck = self;
		    bool selfFieldValue = selfField.Value;
		    string itemName = MenuOrderList_MenuTypeEnum_Lov.SCAN.Key;

		    return CheckIfItemExistsInMFL(nodeToCheck, selfFieldValue, itemName);
		}
		
		[ProductCPVersion(Product = ProductFamily.Rajang)]
		[HostNode("Valid", "MENU_EDITLSTSUB")]
		[HostNode("Valid", "MENU_FLEXIBLERXLIST")]
		[HostNode("Valid", "MENU_NEWLSTSUB")]
		[ReferSet("Menu")]
		public static bool ListOperations_MFL_Valid(INode self)
		{

		    // The three list options share one menu type, so their combined state, rather than the
		    // edited checkbox alone, is compared with the menu order list. All three nodes
		    // therefore get the same result.
		    IMenuFields menuFields = self.CreateMenuFields();

		    // Constraints use OR operation with EditList, FlexibleRXList, SelectNewList properties
		    bool menuSelected = menuFields.EditList || menuFields.FlexibleRXList || menuFields.SelectNewList;

		    // MenuSettings can not be selected when this menu item is not selected.
		    INode nodeToCheck = self;
		    bool selfFieldValue = menuSelected;
		    string itemName = MenuOrderList_MenuTypeEnum_Lov.SCNL.Key;

		    return CheckIfItemExistsInMFL(nodeToCheck, selfFieldValue, itemName);
		}
		
		[ProductCPVersion(Product = ProductFamily.Rajang)]
		[HostNode("Valid", "MENU_STLKSUB")]
		[HostNode("Valid", "MENU_STSRCHSUB")]
		[ReferSet("Menu")]
		public static bool SiteRoam_MFL_Valid(INode self)
		{
		    // Site lock and manual site roam share the site menu type, so if either is selected,
		    // the site item must appear in the list.
		    IMenuFields menuFields = self.CreateMenuFields();

		    // Constraints use OR operation with SiteLoc, ManualSiteRoam properties
		    bool menuSelected = menuFields.SiteLock || menuFields.ManualSiteRoam;

		    // MenuSettings can not be selected when this menu item is not selected.
		    INode nodeToCheck = self;
		    bool selfFieldValue = menuSelected;
		    string itemName = MenuOrderList_MenuTypeEnum_Lov.SITE.Key;

		    return CheckIfItemExistsInMFL(nodeToCheck, selfFieldValue, itemName);
		}

		[ProductCPVersion(Product = ProductFamily.Rajang)]
		[HostNode("Valid", "MENU_SQUSUB")]
		[ReferSet("Menu")]
		public static bool Squelch_MFL_Valid(INode self)
		{
		    IBoolField selfField = self.Cast<IBoolField>();
		    
		    INode nodeToCheck = self;
		    bool selfFieldValue = selfField.Value;
		    string itemName = MenuOrderList_MenuTypeEnum_Lov.SQCH.Key;

		    return CheckIfItemExistsInMFL(nodeToCheck, selfFieldValue, itemName);
		}

		[ProductCPVersion(Product = ProductFamily.Rajang)]
		[HostNode("Valid", "MENU_VOXSUB")]
		[ReferSet("Menu")]
		public static bool Vox_MFL_Valid(INode self)
		{
		    IBoolField selfField = self.Cast<IBoolField>();
		    
		    INode nodeToCheck = self;
		    bool selfFieldValue = selfField.Value;
		    string itemName = MenuOrderList_MenuTypeEnum_Lov.VOX.Key;

		    return CheckIfItemExistsInMFL(nodeToCheck, selfFieldValue, itemName);
		}

		/// <summary>
		/// The option is hidden whenever the virtual radio model is identified as Rajang.
		/// </summary>
		[HostNode("Visible", "MENU_CBLMDSUB")]
		[ReferSet("Radios")]
		[ReferSet("VirtualRadioModel")]
		[ReferSet("Menu")]
		[ProductCPVersion(Product = ProductFamily.ParaDiseRussianLoader, Version = "-23.22.00")]
		public static bool CableType_Visible(INode self)
		{
			return !DeviceRelatedUtil.IsRajang(DeviceRelatedUtil.GetVirtualRadioModelSet(self));
		}

		[ProductCPVersion(Product = ProductFamily.Rajang)]
		[HostNode("Valid", "MENU_WIFI")]
		[ReferSet("Menu")]
		public static bool Wifi_MFL_Valid(INode self)
		{
			IBoolField selfField = self.Cast<IBoolField>();
		    
			INode nodeToCheck = self;
			bool selfFieldValue = selfField.Value;
			string itemName = MenuOrderList_MenuTypeEnum_Lov.WIFI.Key;

			return CheckIfItemExistsInMFL(nodeToCheck, selfFieldValue, itemName);
		}

		[ProductCPVersion(Product = ProductFamily.Rajang)]
		[HostNode("Valid", "MENU_CBLMDSUB")]
		[ReferSet("Menu")]
		public static bool CableType_MFL_Valid(INode self)
		{
			IBoolField selfField = self.Cast<IBoolField>();
		    
			INode nodeToCheck = self;
			bool selfFieldValue = selfField.Value;
			string itemName = MenuOrderList_MenuTypeEnum_Lov.CABLE.Key;

			return CheckIfItemExistsInMFL(nodeToCheck, selfFieldValue, itemName);
		}

		[ProductCPVersion(Product = ProductFamily.Rajang)]
		[HostNode("Valid", "MENU_RADIONETWORKSETTINGS")]
		[ReferSet("Menu")]
		public static bool RadioNetworkSettings_MFL_Valid(INode self)
		{
			IBoolField selfField = self.Cast<IBoolField>();

			INode nodeToCheck = self;
			bool selfFieldValue = selfField.Value;
			string itemName = MenuOrderList_MenuTypeEnum_Lov.RNETSET.Key;

			return CheckIfItemExistsInMFL(nodeToCheck, selfFieldValue, itemName);
		}
		
		/// <summary>
		/// Looks for any record in the sibling MenuOrderListItems set whose menu type equals
		/// itemName, then requires that result to equal checkboxValue. Both mismatches fail: a
		/// checked option with no list entry, and a cleared option whose type is still listed. For
		/// example, checking keypad lock with no matching entry gives true against false and sends
		/// the must-be-selected error. An empty list makes any checked option invalid.
		/// </summary>
		public static bool CheckIfItemExistsInMFL(INode self, bool checkboxValue, string itemName)
		{
			bool isItemInMFL = self.GetSiblingNotNull<IRecSet>("MenuOrderListItems").Any(item => item
				.GetChildNotNull<IListField>("MOLDLL_MENUTYPEENUM").Value.Equals(itemName));

			if (checkboxValue != isItemInMFL)
			{
				self.SendInvalidError(CPSErrorCodes.MenuSettingMFLOptionMustBeSelectedError);
				return false;
			}
			return true;
		}
		#endregion
		
		#region Constraint Editable
		/// <summary>
		/// Both suppressor modes are read from the first GeneralSettings record. If either mode is
		/// not applicable, the option stays editable.
		/// </summary>
		[ProductCPVersion(Product = ProductFamily.ParaDiseRussianLoader, Version = "24.22.00")]
		[HostNode("Editable", "MENU_HWLSPRSSUB")]
		[ReferSet("GeneralSettings")]
		public static bool AFSuppressor_Editable(INode self)
		{
			IListField analogHowlingSuppressorModeField = self.GetRecSetOfTopLevel("GeneralSettings")[0].GetField<IListField>("RC_ANALOGHOWLINGSUPPRESSORMODE");
			IListField digitalHowlingSuppressorModeField = self.GetRecSetOfTopLevel("GeneralSettings")[0].GetField<IListField>("RC_DIGITALHOWLINGSUPPRESSORMODE");

			if (analogHowlingSuppressorModeField.Applicable && digitalHowlingSuppressorModeField.Applicable)
			{
				// When both modes apply, the option is editable if either mode is not DISABLED.
				// For example, analog DISABLED with digital enabled still allows editing; only
				// both DISABLED locks it.
				if (analogHowlingSuppressorModeField.Value != RC_ANALOGHOWLINGSUPPRESSORMODE_Lov.DISABLED.Key ||
				    digitalHowlingSuppressorModeField.Value != RC_DIGITALHOWLINGSUPPRESSORMODE_Lov.DISABLED.Key)
				{
					return true;
				}
				return false;
			}
			return true;
		}		
		#endregion
	}
}
