/*
 * Field-level constraint rules for the Menu data set: a check that rejects blank job-ticket names,
 * a rule that hides MENU_MESSAGE for one product family, and editable/value-setter pairs for
 * MENU_SCAN and MENU_CALLLOG. Each pair is declared separately per product family through
 * ProductCPVersion. Each value setter calls its own family's editable check and writes 1 or 0, so
 * the stored integer mirrors whether any related sub-option switch is on. The editable checks read
 * sibling boolean fields of self, so self must be a field inside the Menu record.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Constraints.Menu;

namespace TALVINOR.RadioFeatures.Constraints.Menu
{
    [ConstraintSettingClass("Menu", ConstraintLevel.Field)]
    public static class MenuInternal
    {
        #region JobTicketsMainName_Valid.
        /// <summary>
        /// One pre-check serves both job-ticket name fields, so a change to its rule affects both.
        /// </summary>
        [HostNode(PreCheck4SetValueAction.NAME, MenuFieldConst.MENU_JBTKTMMNAME)]
        [HostNode(PreCheck4SetValueAction.NAME, MenuFieldConst.MENU_JBTKTSTLBNAME)]
        public static bool JobTicketsMainName_Valid(INode self, string value)
        {
            // Null, empty and whitespace-only input such as "  " are all rejected; an info-level
            // volatile message is posted and false is returned.
            if (string.IsNullOrWhiteSpace(value))
            {
                self.PostVolatileMessage(MessageLevel.Info, CPSErrorCodes.ERR_PCRMENU_JTTimerTextIsNull);
                return false;
            }
            return true;
        }
        #endregion

        #region Message_visible.
        /// <summary>
        /// For the PHO family this field is hidden unconditionally, whatever the node's state.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.PHO)]
        [HostNode(VisibleAction.NAME, MenuFieldConst.MENU_MESSAGE)]
        public static bool Message_visible(INode self)
        {
            return false;
        }
        #endregion

        #region MENU_SCAN_Par_Editable.

        /// <summary>
        /// The PAR/MTP/IND variant depends on three sub-options; the MAT/PHO variant below leaves
        /// out MENU_NEWLSTSUB.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.PAR | ProductFamily.MTP | ProductFamily.IND)]
        [HostNode(EditableAction.NAME, MenuFieldConst.MENU_SCAN)]
        public static bool MENU_SCAN_Par_Editable(INode self)
        {
            var scanOnOffSub = self.GetSiblingNotNull<IBoolField>(MenuFieldConst.MENU_SCANONOFFSUB);
            var editListSub = self.GetSiblingNotNull<IBoolField>(MenuFieldConst.MENU_EDITLSTSUB);
            var newListSub = self.GetSiblingNotNull<IBoolField>(MenuFieldConst.MENU_NEWLSTSUB);

            // True when at least one sub-option is on; e.g. MENU_SCANONOFFSUB off, MENU_EDITLSTSUB
            // off and MENU_NEWLSTSUB on gives true.
            return ((scanOnOffSub.Value) || (editListSub.Value) || (newListSub.Value)) ? true : false;
        }
        #endregion

        #region MENU_SCAN_Par_ValueSetter.

        [ProductCPVersion(Product = ProductFamily.PAR | ProductFamily.MTP | ProductFamily.IND)]
        [HostNode(PassiveValueSetterAction.NAME, MenuFieldConst.MENU_SCAN)]
        public static void MENU_SCAN_Par_ValueSetter(INode self)
        {
            var MENU_SCAN = self.Cast<IIntegerField>();
            // Reusing the editable check means MENU_SCAN becomes 1 exactly when it is editable and
            // 0 when all three sub-options are off.
            if (MENU_SCAN_Par_Editable(self))
            {
                MENU_SCAN.Value = 1;
            }
            else
            {
                MENU_SCAN.Value = 0;
            }
        }
        #endregion

        #region MENU_SCAN_MatPho_Editable.

        [ProductCPVersion(Product = ProductFamily.MAT | ProductFamily.PHO)]
        [HostNode(EditableAction.NAME, MenuFieldConst.MENU_SCAN)]
        public static bool MENU_SCAN_MatPho_Editable(INode self)
        {
            var scanOnOffSub = self.GetSiblingNotNull<IBoolField>(MenuFieldConst.MENU_SCANONOFFSUB);
            var editListSub = self.GetSiblingNotNull<IBoolField>(MenuFieldConst.MENU_EDITLSTSUB);

            // Only two sub-options count here, so MENU_NEWLSTSUB on by itself leaves MENU_SCAN
            // non-editable for MAT and PHO.
            return ((scanOnOffSub.Value) || (editListSub.Value)) ? true : false;
        }
        #endregion

        #region MENU_SCAN_MatPho_ValueSetter.

        [ProductCPVersion(Product = ProductFamily.MAT | ProductFamily.PHO)]
        [HostNode(PassiveValueSetterAction.NAME, MenuFieldConst.MENU_SCAN)]
        public static void MENU_SCAN_MatPho_ValueSetter(INode self)
        {
            var MENU_SCAN = self.Cast<IIntegerField>();
            // Uses the MAT/PHO editable check, so the stored value follows the two-switch rule
            // above.
            if (MENU_SCAN_MatPho_Editable(self))
            {
                MENU_SCAN.Value = 1;
            }
            else
            {
                MENU_SCAN.Value = 0;
            }
        }
        #endregion

        #region MENU_CALLLOG_ParMat_Editable.

        /// <summary>
        /// For these families the call log depends on MENU_MISSEDSUB, MENU_ANSWSUB and MENU_OUTSUB;
        /// PHO uses MENU_INSUB and MENU_OUTSUB instead.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.MAT | ProductFamily.PAR | ProductFamily.MTP | ProductFamily.IND)]
        [HostNode(EditableAction.NAME, MenuFieldConst.MENU_CALLLOG)]
        public static bool MENU_CALLLOG_ParMat_Editable(INode self)
        {
            var missedSub = self.GetSiblingNotNull<IBoolField>(MenuFieldConst.MENU_MISSEDSUB);
            var answSub = self.GetSiblingNotNull<IBoolField>(MenuFieldConst.MENU_ANSWSUB);
            var outSub = self.GetSiblingNotNull<IBoolField>(MenuFieldConst.MENU_OUTSUB);

            // E.g. MENU_MISSEDSUB on with the other two off gives true; all three off gives false.
            return ((missedSub.Value) || (answSub.Value) || (outSub.Value)) ? true : false;
        }
        #endregion

        #region MENU_CALLLOG_ParMat_ValueSetter

        [ProductCPVersion(Product = ProductFamily.MAT | ProductFamily.PAR | ProductFamily.MTP | ProductFamily.IND)]
        [HostNode(PassiveValueSetterAction.NAME, MenuFieldConst.MENU_CALLLOG)]
        public static void MENU_CALLLOG_ParMat_ValueSetter(INode self)
        {
            var MENU_CALLLOG = self.Cast<IIntegerField>();
            // Writes 1 when any of the three sub-options is on, otherwise 0.
            if (MENU_CALLLOG_ParMat_Editable(self))
            {
                MENU_CALLLOG.Value = 1;
            }
            else
            {
                MENU_CALLLOG.Value = 0;
            }
        }
        #endregion

        #region MENU_CALLLOG_Pho_Editable.

        [ProductCPVersion(Product = ProductFamily.PHO)]
        [HostNode(EditableAction.NAME, MenuFieldConst.MENU_CALLLOG)]
        public static bool MENU_CALLLOG_Pho_Editable(INode self)
        {
            var inSub = self.GetSiblingNotNull<IBoolField>(MenuFieldConst.MENU_INSUB);
            var outSub = self.GetSiblingNotNull<IBoolField>(MenuFieldConst.MENU_OUTSUB);

            // MENU_OUTSUB is shared with the other families' rule, while MENU_INSUB appears only
            // here.
            return ((inSub.Value) || (outSub.Value)) ? true : false;
        }
        #endregion

        #region MENU_CALLLOG_Pho_ValueSetter

        [ProductCPVersion(Product = ProductFamily.PHO)]
        [HostNode(PassiveValueSetterAction.NAME, MenuFieldConst.MENU_CALLLOG)]
        public static void MENU_CALLLOG_Pho_ValueSetter(INode self)
        {
            var MENU_CALLLOG = self.Cast<IIntegerField>();
            // Writes 1 when MENU_INSUB or MENU_OUTSUB is on, otherwise 0.
            if (MENU_CALLLOG_Pho_Editable(self))
            {
                MENU_CALLLOG.Value = 1;
            }
            else
            {
                MENU_CALLLOG.Value = 0;
            }
        }
        #endregion
    }
}
