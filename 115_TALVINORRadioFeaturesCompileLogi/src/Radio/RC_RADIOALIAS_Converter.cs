/*
 * Gives the radio alias field RC_RADIOALIAS its own packing and unpacking. On MPV5, Pack in CPS
 * mode copies the value from RC_RADIOALIAS_CPS, and outside CPS mode it uses the CPStringConverter
 * behaviour. A subclass keeps that Pack for the PPPT families other than PHX and PST, and replaces
 * UnPack so that an empty stored alias falls back to the field's default.
 */
using System;

using Pritatro.CommonCPS.Server.CommonDBConstants;

using TALVINOR.RadioFeatures.Utility;

using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter("Radios", "RC_RADIOALIAS", ProductFamily.MPV5)]///DI N/A, there is a unique requirement
    public class RC_RADIOALIAS_Converter : CPStringConverter
    {
        public override void Pack(IField dlField)
        {
            if (BLLContext.DefaultContext.IsCpsMode())
            {
                // The explicit cast throws if dlField is not an INodePath. Only the first
                // GeneralSettings record is searched.
                var cpsAliasField = ((INodePath)dlField).GetRecSetOfTopLevel("GeneralSettings")[0].GetChild(
                    "RC_RADIOALIAS_CPS") as IStrField;
                var aliasField = dlField as IStrField;

                // Both lookups use as, so a wrong type yields null here rather than a cast error.
                if (cpsAliasField != null && aliasField != null)
                {
                    aliasField.CPValue = cpsAliasField.Value;
                }
                else
                {
                    // The message names dlField, even when the missing or mistyped field is the
                    // CPS one.
                    throw new Exception("incorrect type : " + dlField.FullName);
                }
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }

    [BLValueConverter("Radios", "RC_RADIOALIAS", ProductFamily.PPPT & ~ProductFamily.PHX & ~ProductFamily.PST)]///DI N/A, there is no limit on length of radio alias field value. compiler should allow empty name for public spurt4 applet
    public class RC_RADIOALIAS_EXTENDED_FOR_EMPTYNAME_CASE_Converter : RC_RADIOALIAS_Converter
    {
        /// <summary>
        /// Pack is inherited, so only reading back differs from RC_RADIOALIAS_Converter.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            var CPLRadioAliasField = ConvertTo<IStrField>(dlField);
            CPLRadioAliasField.Value = UnpackField(dlField);
        }

        public string UnpackField(IField dlField)
        {
            string radioAlias;

            var field = ConvertTo<IStrField>(dlField);
            // Null and "" both count as empty. For example, a CPValue of "" gives field.Default. A
            // CPValue that is not a string makes the cast throw.
            if (string.IsNullOrEmpty((string)field.CPValue))
            {
                radioAlias = field.Default;
            }
            else
            {
                radioAlias = (string)field.CPValue;
            }

            return radioAlias;
        }
    }
}
