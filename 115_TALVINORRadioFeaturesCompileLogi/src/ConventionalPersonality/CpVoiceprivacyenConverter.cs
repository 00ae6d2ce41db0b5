/*
 * Packs the CP_VOICEPRIVACYEN flag according to the radio's privacy capabilities. The radio
 * identity set is checked for the FD_PRVCPB and FD_ENHPRVCPB bool children. If neither is true,
 * the field's default is packed; otherwise the normal CPBoolConverter packing runs.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.LegacyCustomException;
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using System.Diagnostics.CodeAnalysis;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter(
        BLModuleConst.MODULE_NAME_CONVENTIONAL_PERSONALITY,
        "CP_VOICEPRIVACYEN",
        ProductFamily.RS_PARS7810 | ProductFamily.RS_SYMPHONY)]
    public class CpVoiceprivacyenConverter : CPBoolConverter
    {
        public override void Pack(IField dlField)
        {
            IBoolField  fd_CPValue = dlField.Cast<IBoolField>();
            IRecord radioIdentity = dlField.GetRadioIdentitySet();
            bool privacy = radioIdentity.IsChildBoolFieldValueTrue("FD_PRVCPB");
            bool enhPrivacy = radioIdentity.IsChildBoolFieldValueTrue("FD_ENHPRVCPB");
            // Either capability alone is enough to take the normal packing path.
            if (privacy == false && enhPrivacy == false)
            {
                // Packing Default ignores the user's choice, so a device with neither privacy
                // capability always receives the default.
                base.Pack(fd_CPValue, fd_CPValue.Default);
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
}
