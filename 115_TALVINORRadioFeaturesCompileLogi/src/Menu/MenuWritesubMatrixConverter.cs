using System.Diagnostics.CodeAnalysis;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Menu
{
    /* [CMI_LVL_IMPL_VALUECONV]
    * [STORY_ID]99594
    * [CMP_ID]94592
    * *************************************
    * Vega Matrix : 2-bit integer field. where 1 = “Message” and 0 = “Major Screen”.
    * */
    [BLValueConverter("Menu", "MENU_WRITESUB", (ProductFamily.Vega|ProductFamily.Limitation), "")]
    [BLValueConverter("Menu", "MENU_QTEXTSUB", (ProductFamily.Vega|ProductFamily.Limitation), "")]
    public class MenuWritesubMatrixConverter : CPIntegerConverter
    {
        /// <summary>
        /// The packed value ignores this field's own value and depends only on the sibling MENU_MSG
        /// flag: 1 for messages, 0 for major screens.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IIntegerField intField = dlField.Cast<IIntegerField>();

            // VALUE field : MENU_WRITESUB
            // GUI properties: MENU_MSG
            // Code Plug values should be 1 if messages, or 0 if major screens.
            // If GUI value for the sibling MENU_MSG is true, Pack 1 to compliant
            // codeplug attribute.
            // If GUI value for the sibling MENU_MSG is false, Pack 0 to compliant
            // codeplug attribute.
            if (dlField.GetSiblingNotNull<IBoolField>("MENU_MSG").Value)
            { base.Pack(intField, 1); }
            else
            { base.Pack(intField, 0); }
        }

        /// <summary>
        /// Unpack runs only when a CP value is present; a null CP value leaves the field untouched.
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
