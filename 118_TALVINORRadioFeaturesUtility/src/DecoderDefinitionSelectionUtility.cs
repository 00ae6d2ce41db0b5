/*
 * Reads a string value from the record referenced by the first record of a set, following
 * DecoderDefinitionReference to S5DECODER_SIGNALSYSITEM. It returns an empty string when the set
 * is null or empty, the record is null, nothing is referenced, or the value is empty.
 */
using System.Linq;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.Utility
{
    public class DecoderDefinitionSelectionUtility
    {
        public static string FindFisrtFiveToneSystem(IRecSet selectedSet)
        {
            if (selectedSet != null && selectedSet.Count() > 0)
            {
                // Only the first record is consulted, and any later records in the set are
                // ignored.
                return GetReferedFiveToneSystem(selectedSet[0]);
            }
            else
            {
                return string.Empty;
            }
        }

        public static string GetReferedFiveToneSystem(IRecord decoderDefinitionSelection)
        {
            if (decoderDefinitionSelection != null)
            {
                var refField = decoderDefinitionSelection.GetField("DecoderDefinitionReference") as IRefField;
                if (refField.SelRecord != null)
                {
                    var selectItem = refField.SelRecord.GetField("S5DECODER_SIGNALSYSITEM") as IRefField;
                    if (!string.IsNullOrEmpty(selectItem.Value))
                    {
                        return selectItem.Value;
                    }
                }
            }
            return string.Empty;
        }
        
    }
}
