/*
 * Packs CP_SCANPERSLISTIT for ProductFamily.APX_6500 from the shared CP_SCNROAMLISTIT reference,
 * whose current set type decides whether this field gets the selected record.
 * CpStsrchlstitConverter reads the same reference for RSET_ROAMLIST. Unpacking does nothing.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.CompileLogic.Const;

    /// <summary>
    /// Packs CP_SCANPERSLISTIT.
    /// </summary>
    [BLValueConverter(BlElementsConst.BlCPName.CONVNET_PERSONALITY_DB_NAME, BlElementsConst.CP_SCANPERSLISTIT.ElementName, ProductFamily.APX_6500)]
    public class CpScanperslistitConverter : BLRefFieldConverter
    {
        /// <summary>
        /// Pack implementation
        /// </summary>
        /// <param name="dlField">Input field</param>
        public override void Pack(IField dlField)
        {
            var to = dlField.Cast<IRefField>();
            var refparent = dlField.GetSiblingNotNull<IRefField>(BlElementsConst.CP_SCNROAMLISTIT.ElementName);
            // A reference is carried over only when it points into RSET_SCANITEMS, and the
            // selected record is then packed through the base record overload.
            if (refparent.CurReferSetType == BlElementsConst.RSET_SCANITEMS.ElementName)
            {
                this.Pack(to, refparent.SelRecord);
            }
            else
            {
                // For any other set type, the ID_NONE choice key is packed instead.
                this.Pack(to, CP_SCANPERSLISTIT_Lov.ID_NONE.Key);
            }
        }

        /// <summary>
        /// UnPack not support.
        /// </summary>
        /// <param name="dlField">Input field</param>
        public override void UnPack(IField dlField)
        {
            // There is nothing to restore here, because the reference itself is held by
            // CP_SCNROAMLISTIT.
            return;
        }
    }
}
