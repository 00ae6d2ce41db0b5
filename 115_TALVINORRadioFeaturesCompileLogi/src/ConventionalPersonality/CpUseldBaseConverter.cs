/*
 * Decides the CP_USELD on/off list value. Pack writes ON only for a conventional channel that
 * passes IsTxRxFieldsMatched_ParMat and whose CP_SCNROAMLISTIT reference does not point into the
 * RoamList set. Every other case writes OFF. UnPack reads the device value only on conventional
 * channels and otherwise shows OFF.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.LegacyCustomException;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// The class carries no BLValueConverter attribute, so it is registered through the subclasses
    /// in CpUseldConverter.cs.
    /// </summary>
    public class CpUseldBaseConverter: CPListConverter
    {
        public override void Pack(IField dlField)
        {
            IListField fd_cp_USELD = dlField.Cast<IListField>();
            if (dlField.IsInChannel(ChannelTypes.Conventional))
            {
                if (dlField.IsTxRxFieldsMatched_ParMat())
                {
                    // The nested checks run in order, so the CP_SCNROAMLISTIT sibling is looked up
                    // only for conventional channels with matched fields.
                    if (dlField.GetSiblingNotNull<IRefField>("CP_SCNROAMLISTIT").CurReferSetType != "RoamList")
                    {
                        Pack(fd_cp_USELD, CP_USELD_Lov.ON.Key);
                        // The return keeps the OFF pack below from overwriting ON.
                        return;
                    }
                }
            }
            Pack(fd_cp_USELD, CP_USELD_Lov.OFF.Key);
        }

        public override void UnPack(IField dlField)
        {
            IListField fd_cp_USELD = dlField.Cast<IListField>();
            if (dlField.IsInChannel(ChannelTypes.Conventional))
            {
                base.UnPack(dlField);
            }
            else
            {
                // Shows the display string for OFF's CP value, ignoring what the device stored.
                fd_cp_USELD.Value = fd_cp_USELD.ValueChoiceMap.FindStringValueByCPValue(CP_USELD_Lov.OFF.Value.Value);
            }
        }
    }
}
