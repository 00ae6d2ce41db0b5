using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.NumberKeyQuickContactAccessItems
{
    /// <summary>
    /// Internal constraints that make PGK_UCLITEM editable only when a key mode is chosen, and
    /// reset dependent values otherwise.
    /// </summary>
    [ConstraintSettingClass("NumberKeyQuickContactAccessItems", ConstraintLevel.Internal)]
    public static class NumberKeyQuickContactAccessItems_Internal
    {
        #region constraint UclItem
        /// <summary>
        /// This is a constraint induced to decide whether UCLITEM is editable or not.
        /// </summary>
        [HostNode("Editable", "PGK_UCLITEM")]
        public static bool Call_Editable(INode self)
        {
            return Call_IsEditable(self);
        }

        /// <summary>
        /// This is a constraint induced to decide value of number key field UCLITEM.
        /// </summary>
        [HostNode("PassiveValueSetter", "PGK_UCLITEM")]
        public static void Call_valueSetter(INode self)
        {
            // When the key mode is NONE, the stored reference is cleared so no stale call link
            // survives.
            if (!Call_IsEditable(self))
            {
                (self as IRefField).Reset();
            }
        }
        #endregion

        #region constraint UclValue
        /// <summary>
        /// This is a constraint induced to reset the user defined value of number key field PGK_UCL_VIRTUAL.
        /// </summary>
        [HostNode("PassiveValueSetter", "PGK_UCL_VIRTUAL")]
        public static void CallVirtual_valueSetter(INode self)
        {
            #region Implementation
            (self as IIntegerField).Value = 0;
            #endregion Implementation

        }
        #endregion

        #region constraint support functions
        /// <summary>
        /// Editable exactly when PGK_KYMDTY is not NONE.
        /// </summary>
        private static bool Call_IsEditable(INode self)
        {
            #region Implementation
            bool IsEditable = false;
            IListField PGK_KYMDTY = self.GetSibling("PGK_KYMDTY") as IListField;
            if (PGK_KYMDTY.Value != PGK_KYMDTY_Lov.NONE.Key)
            {
                IsEditable = true;
            }
            else
            {
                IsEditable = false;
            }
            return IsEditable;
            #endregion Implementation
        }
        #endregion

    }
}
