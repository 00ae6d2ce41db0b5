namespace TALVINOR.RadioDataOperation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BL.Core.Interface;
    using BL.RadioDataHandler;
    using BL.RadioDataHandler.Interface;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility;

    /// <summary>
    /// VirtualRadioModel_LanguagePackFamily
    /// </summary>
    public class CE_VirtualRadioModel_LanguagePackFamily : CE_Base_OneWay
    {
        /// <summary>
        /// Initializes a new instance of the CE_VirtualRadioModel_LanguagePackFamily class.
        /// </summary>
        /// <param name="ce_Creater">CE_Creater Instance</param>
        /// <param name="thisMapOfSyncItem">MapOfSyncItem Instance</param>
        public CE_VirtualRadioModel_LanguagePackFamily(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        /// <summary>
        /// Convert BL data to Entity Model
        /// </summary>
        /// <param name="blNodes">BL nodes that related to entity model data</param>
        /// <returns>Last value of entity model data</returns>
        /// <exception cref="ArgumentNullException">Thrown when Parameters are not correct</exception>
        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            if (blNodes == null || !blNodes.Any())
            {
                throw new ArgumentNullException(nameof(blNodes));
            }

            // Whichever node is passed, the top-level VirtualRadioModel record of its document is
            // the one examined.
            IBLDocument doc = blNodes[0].Document;
            IRecord iRecord = doc.Root.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            switch (doc.ProductLine)
            {
                case ProductFamily.PCR:
                case ProductFamily.APX:
                    // PCR and APX always report Unknown.
                    return (int?)LanguagePackFamily.Unknown;
                case ProductFamily.DMR3:
                case ProductFamily.DIGITALDRIVER:
                    // DMR3 and DIGITALDRIVER report Pritatro3 only for Malta or Rajang devices, and
                    // Default otherwise.
                    if (DeviceRelatedUtil.IsMalta(iRecord) || DeviceRelatedUtil.IsRajang(iRecord))
                    {
                        return (int?)LanguagePackFamily.Pritatro3;
                    }
                    else
                    {
                        return (int?)LanguagePackFamily.Default;
                    }

                case ProductFamily.TETRA:
                    return (int?)LanguagePackFamily.Default;
                default:
                    // Other product lines return null, which the nullable int keeps distinct from
                    // every family value.
                    return null;
            }
        }
    }
}
