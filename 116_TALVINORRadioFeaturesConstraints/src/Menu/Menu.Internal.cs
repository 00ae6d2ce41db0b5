/*
 * Rule-level menu hooks. Job ticket names must not be blank. The message menu is hidden on
 * MOTOTRBO. The parent scan and call log entries follow their sub-option siblings: each Editable
 * hook is true when any listed child flag is on, and the matching PassiveValueSetter calls that
 * hook and writes 1 or 0, so the parent value matches its children. Which children count depends
 * on the product family: scan uses scan on/off, edit list and, on P25_TRBO and PAR_LIGHT, new
 * list; call log uses missed, answered and outgoing, or incoming and outgoing on MOTOTRBO.
 */
namespace TALVINOR.RadioFeatures.Constraints.Menu
{
    using BL.Core.Interface;
    using Pritatro.Common.CustomException;
    using Pritatro.CommonCPS.Server.EntityModel;
    using TALVINOR.RadioFeatures.Consts;

    [ConstraintSettingClass("Menu", BL.Core.Interface.ConstraintLevel.RULE)]
    public static class Menu_Internal
    {
        #region JobTicketsName 
        [HostNode("PreCheck4SetValue", "MENU_JBTKTMMNAME")]
        [HostNode("PreCheck4SetValue", "MENU_JBTKTSTLBNAME")]
        public static bool JobTicketsMainName_Valid(INode self, string value)
        {
            // Null, empty or whitespace-only text such as "   " is rejected with a volatile
            // message at Normal level; one hook serves both the main name and the status bar name
            // fields.
            if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
            {
                self.PostVolatileMessage(BL.Core.Interface.MessageLevel.Normal, CPSErrorCodes.ERR_PCRMENU_JTTimerTextIsNull);
                return false;
            }
            return true;
        }
        #endregion

        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.MOTOTRBO)]
        [HostNode("Visible", "MENU_MESSAGE")]
        public static bool Message_visible(INode self)
        {
            // Unconditionally hidden for MOTOTRBO; other families are not affected by this hook.
            return false;
        }

        #region scan menu 

        /// <summary>
        /// The product flags are combined with a bitwise OR, so one method serves both families.
        /// </summary>
        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.P25_TRBO | Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.PAR_LIGHT)]
        [HostNode("Editable", "MENU_SCAN")]
        public static bool MENU_SCAN_Par_Editable(INode self)
        {
            var scanctrl = self.GetSibling("MENU_SCANONOFFSUB") as IBoolField;
            var editctrl = self.GetSibling("MENU_EDITLSTSUB") as IBoolField;
            var newctrl = self.GetSibling("MENU_NEWLSTSUB") as IBoolField;
            // Example: scan off, edit off and new on still makes the scan entry editable; only all
            // three off gives false.
            if (scanctrl.Value || editctrl.Value || newctrl.Value)
            {
                return true;
            }
            return false;
        }

        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.P25_TRBO | Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.PAR_LIGHT)]
        [HostNode("PassiveValueSetter", "MENU_SCAN")]
        public static void MENU_SCAN_Par_ValueSetter(INode self)
        {
            // The node must be an IIntegerField; otherwise the as cast yields null and the
            // assignment throws.
            var iintegileFiled = self as IIntegerField;
            // Reusing the Editable check keeps value and editability in step: 1 when any child is
            // on, 0 when all are off.
            if (MENU_SCAN_Par_Editable(self))
            {
                iintegileFiled.Value = 1;
            }
            else
            {
                iintegileFiled.Value = 0;
            }

        }

        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.MATRIX | Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.MOTOTRBO)]
        [HostNode("Editable", "MENU_SCAN")]
        public static bool MENU_SCAN_MatPho_Editable(INode self)
        {
            // The MATRIX and MOTOTRBO variant checks only scan on/off and edit list; the new list
            // child is not considered.
            var scanctrl = self.GetSibling("MENU_SCANONOFFSUB") as IBoolField;
            var editctrl = self.GetSibling("MENU_EDITLSTSUB") as IBoolField;
            if (scanctrl.Value || editctrl.Value)
            {
                return true;
            }
            return false;
        }

        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.MATRIX | Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.MOTOTRBO)]
        [HostNode("PassiveValueSetter", "MENU_SCAN")]
        public static void MENU_SCAN_MatPho_ValueSetter(INode self)
        {
            var iintegileFiled = self as IIntegerField;
            // Same 1 or 0 rule as the P25_TRBO and PAR_LIGHT setter, driven by the two-child
            // check.
            if (MENU_SCAN_MatPho_Editable(self))
            {
                iintegileFiled.Value = 1;
            }
            else
            {
                iintegileFiled.Value = 0;
            }
        }
        #endregion


        #region Call Log
        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.P25_TRBO | Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.PAR_LIGHT | Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.MATRIX)]
        [HostNode("Editable", "MENU_CALLLOG")]
        public static bool MENU_CALLLOG_ParMat_Editable(INode self)
        {
            var missedctrl = self.GetSibling("MENU_MISSEDSUB") as IBoolField;
            var answerdctrl = self.GetSibling("MENU_ANSWSUB") as IBoolField;
            var outctrl = self.GetSibling("MENU_OUTSUB") as IBoolField;
            // Example: missed off, answered on, outgoing off gives true; the entry is locked only
            // when all three logs are off.
            if (missedctrl.Value || answerdctrl.Value || outctrl.Value)
            {
                return true;
            }
            return false;
        }

        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.P25_TRBO | Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.PAR_LIGHT | Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.MATRIX)]
        [HostNode("PassiveValueSetter", "MENU_CALLLOG")]
        public static void MENU_CALLLOG_ParMat_ValueSetter(INode self)
        {
            var iintegileFiled = self as IIntegerField;
            // Writes 1 while any of the three log children is on and 0 otherwise, following the
            // Editable hook above.
            if (MENU_CALLLOG_ParMat_Editable(self))
            {
                iintegileFiled.Value = 1;
            }
            else
            {
                iintegileFiled.Value = 0;
            }
        }


        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.MOTOTRBO)]
        [HostNode("Editable", "MENU_CALLLOG")]
        public static bool MENU_CALLLOG_Pho_Editable(INode self)
        {
            var inctrl = self.GetSibling("MENU_INSUB") as IBoolField;
            var outctrl = self.GetSibling("MENU_OUTSUB") as IBoolField;
            // MOTOTRBO has an incoming sibling in place of the separate missed and answered
            // siblings.
            if (inctrl.Value || outctrl.Value)
            {
                return true;
            }
            return false;
        }

        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.MOTOTRBO)]
        [HostNode("PassiveValueSetter", "MENU_CALLLOG")]
        public static void MENU_CALLLOG_Pho_ValueSetter(INode self)
        {
            var iintegileFiled = self as IIntegerField;
            // Writes 1 while incoming or outgoing is on and 0 when both are off.
            if (MENU_CALLLOG_Pho_Editable(self))
            {
                iintegileFiled.Value = 1;
            }
            else
            {
                iintegileFiled.Value = 0;
            }
        }
        #endregion
    }    
}
