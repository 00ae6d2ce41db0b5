/*
 * Packs a boolean personality setting for two product families. If the personality record points
 * to a DMR3 system record, the packed value is copied from that system's own flag. If it does not,
 * the inherited boolean packing runs. Only Pack is overridden, so unpacking is left to
 * CPBoolConverter.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.CompileLogic.BLValueConverters;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    public class ERS_STUNREVIVEAUTHENTICATIONREQUIRED_Converters
    {
        
        [BLValueConverter("ConventionalPersonality", "ERS_STUNREVIVEAUTHENTICATIONREQUIRED", ProductFamily.ESPLUS, "18.00.00")]
        [BLValueConverter("ConventionalPersonality", "ERS_STUNREVIVEAUTHENTICATIONREQUIRED", ProductFamily.DM3600_1024, "04.00.00")]
        public class ERS_STUNREVIVEAUTHENTICATIONREQUIRED_Converter : CPBoolConverter
        {
            public override void Pack(IField dlField)
            {
                IRecord parent = dlField.Parent as IRecord;
                IRefField dmr3system = parent.GetField("CP_DMR3SYSTEM") as IRefField;
                IRecord dmr3systemRecord = dmr3system.SelRecord;
                // With no system selected there is nothing to copy from, so the personality
                // field's own value is packed instead.
                if (dmr3system.SelRecord != null)
                {
                    IBoolField dmrAuth = dmr3systemRecord.GetField("DMR3SYS_STUNREVIVEAUTHENTICATIONREQUIRED") as IBoolField;
                    // The referenced system's flag wins over whatever the personality field holds.
                    dlField.CPValue = dmrAuth.Value;
                }
                else
                {
                    base.Pack(dlField);
                }

            }
        }
    }
}
