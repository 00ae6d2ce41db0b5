using System.Diagnostics.CodeAnalysis;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Menu
{
    /* [CMI_LVL_IMPL_VALUECONV]
    * [STORY_ID]65777
    * [CMP_ID]60772
    * *************************************
    * Tahiti : 4-bit integer field. 
    * Smartnet/SmartZone/MPT1327/Connect Plus : 2-bit integer field where 1 = “Message” and 0 = “Major Screen”.
    * */
    [BLValueConverter("Menu", "MENU_WRITESUB", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)(ProductFamily.Tahiti|ProductFamily.Limitation), "")]
    [BLValueConverter("Menu", "MENU_QTEXTSUB", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)(ProductFamily.Tahiti|ProductFamily.Limitation), "")]
    public class MenuWritesubConverter : CPIntegerConverter
    {
        [SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1003:SymbolsMustBeSpacedCorrectly", Justification = "It makes this strange code look much better")]
        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1119:StatementMustNotUseUnnecessaryParenthesis", Justification = "See above")]
        public override void Pack(IField dlField)
        {
            // The cast is done before the branch because both non-TahitiPlus branches pack into
            // this integer view.
            IIntegerField intField = dlField.Cast<IIntegerField>();

            // TR126728886: if vrm is tahitiPlus, do not pack the special wiresub value 65535
            if (!DeviceRelatedUtil.IsTahitiPlus(dlField.GetRecSetOfTopLevel("VirtualRadioModel")[0]))
            {
                // VALUE field : MENU_WRITESUB
                // GUI properties: MENU_MESSAGE
                // Code Plug values should be 1 if messages, or 0 if major screens.
                // If GUI value for the sibling MENU_MESSAGE is true, Pack 1 to compliant
                // codeplug attribute.
                // If GUI value for the sibling MENU_MESSAGE is false, Pack 0 to compliant
                // codeplug attribute.
                if (dlField.GetSiblingNotNull<IBoolField>("MENU_MESSAGE").Value)
                { base.Pack(intField, 1); }
                else
                { base.Pack(intField, 0); }
            }
            else
            {
                // For TahitiPlus radios the user's own integer is packed, which keeps values such
                // as 65535 that the other branch would replace with 0 or 1.
                base.Pack(dlField); // packed as what user set on GUI.
            }
        }

        /// <summary>
        /// A missing CP value leaves the GUI field as it is instead of passing null to the base
        /// unpack.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            if (dlField.CPValue != null)
            {
                base.UnPack(dlField);
            }
        }
    }
}
