/*
 * Packs the Bluetooth device name RC_BTMYNAME, write-only, by copying the RC_RADIOALIAS value of
 * the first record in the document's radio set instead of this field's own value.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("Network", "RC_BTMYNAME", ProductFamily.Tahiti)]
    public class RC_BTMYNAME_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            var radioSet = ((INode)dlField).Document.RadioSet;
            // With an empty radio set, nothing is written and the field's CPValue keeps whatever
            // it held before.
            if (radioSet.TotalNum > 0)
            {
                var radioAliasField = (radioSet.First() as INodePath).GetField("RC_RADIOALIAS") as IStrField;
                var myNameField = dlField as IStrField;

                // the name is limited to 16 characters
                string myName = radioAliasField.Value;
                // For example, a 20-character alias keeps only its first 16 characters, while
                // aliases of 16 characters or fewer pass through unchanged.
                if (radioAliasField.Value.Length > 16)
                {
                    myName = radioAliasField.Value.Substring(0, 16);
                }

                myNameField.CPValue = myName;
            }
        }
    }
}
