/*
 * On UnPack, fills a personality name by copying it from the single zone item that refers to this
 * personality's record. The converter is registered for both a conventional and a trunking
 * personality field. The constructor clears the inherited checkCPValueForUnpack flag.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverterAttribute("ConventionalPersonality", "CP_CNVPERSALIAS", ProductFamily.Business, "")] // 8
    [BLValueConverterAttribute("CommonTypeIITrunkingPersonality", "TrkPerGeneralTrunkingPersonalityName_A12659", ProductFamily.Business, "")] // 8
    public class CP_CNVPERSALIAS_Converter : CPStringConverter
    {
        public CP_CNVPERSALIAS_Converter()
        {
            this.checkCPValueForUnpack = false;
        }
      
        public override void UnPack(IField dlField)
        {
            IStrField dlStrField = ConvertTo<IStrField>(dlField);
            // Collects every reference field in the ZoneItems set that points at the record that
            // owns this field.
            IList<IRefField> referParents = ((IRecord)dlField.Parent).ListAllReferFieldsInSet("ZoneItems");
            if (referParents.Count() > 1)
            {
                // Two or more referring zone items are treated as an error, and the message names
                // the field.
                throw new Exception("More than 1 zoneitem refer same ConventionalPersonality: " + dlField.FullName);
            }
            else if (referParents.Count() == 1)
            {
                // With no referring zone item, the value is left unchanged. With exactly one, its
                // sibling ZCPAFDTLELL_CT CP value is copied in. If that CP value is not a string,
                // the cast yields null.
                IStrField zoneField = (referParents.First().GetSibling("ZCPAFDTLELL_CT") as IStrField);
                dlStrField.Value = zoneField.CPValue as string;
            }
        }
    }

}
