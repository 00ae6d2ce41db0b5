/*
 * Exposes the ASTRO special model-tiering class under the Converged namespace, passing document,
 * entry and action straight to the base constructor.
 */
using BL.Constructor.Interface;
using BL.Constructor.ModelTiering;
using BL.Constructor.ModelTiering.Engine;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Converged.ModelTiering.Special
{
    public class ModelTiering : ASTRO.ModelTiering.Special.ModelTiering
    {
        public ModelTiering(IBLDocument doc, MVOEntry mvo, ActionTypes action) : base(doc, mvo, action)
        {
        }
        /// <summary>
        /// The new keyword hides the base static CreateEntry, which this forwards all four
        /// arguments to unchanged.
        /// </summary>
        public static new MVOEntry CreateEntry(ProductFamily productFamily, BLVersion version, RegionName region, string modelNumber)
        {
            return ASTRO.ModelTiering.Special.ModelTiering.CreateEntry(productFamily, version, region, modelNumber);
        }
    }
}
