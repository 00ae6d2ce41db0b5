/*
 * Selects MVO entries using ASTRO base logic, overriding only the supported-version lookup.
 * Results are cached per product family, so the tiering engine is built once per family per
 * instance.
 */
using System.Collections.Generic;
using BL.Constructor.ModelTiering;
using BL.Constructor.ModelTiering.Engine;
using BL.RFHooksInterfaces;
using DependencyInjectionMainContainer;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Converged.ModelTiering.Special
{
    public class SelectMVO : ASTRO.ModelTiering.Special.SelectMVO, ISelectMVO
    {
        private readonly IRFHandlerFactory _rfHandlerFactory;

        /// <summary>
        /// Entries are never removed, and callers receive the cached list itself, so changes they
        /// make to it show up in later lookups.
        /// </summary>
        private Dictionary<ProductFamily, List<SupportVersion>> supportedVersionCache = new Dictionary<ProductFamily, List<SupportVersion>>();

        public SelectMVO() : base()
        {
            _rfHandlerFactory = MainDependencyInjectionContainer.GetInstance<IRFHandlerFactory>();
        }

        public override List<SupportVersion> GetSupportedVersions(ProductFamily productFamily)
        {
            // Holding the lock through the computation makes concurrent callers for an uncached
            // family wait rather than build a second engine.
            lock (supportedVersionCache)
            {
                if (!supportedVersionCache.ContainsKey(productFamily))
                {
                    supportedVersionCache[productFamily] = GetSupportedVersions_internal(productFamily);
                }

                return supportedVersionCache[productFamily];
            }
        }

        private List<SupportVersion> GetSupportedVersions_internal(ProductFamily productFamily)
        {
            // The engine gets an undefined PAC type and empty inputs; only its supported-version
            // list is read, then filtered by family.
            CModelTieringEngine engine = new CModelTieringEngine(Pritatro.CommonCPS.Server.CommonDBConstants.PACType.UNDEFINED, false, new Dictionary<string, bool>(), string.Empty, _rfHandlerFactory);

            return ModelTieringUtility.FindSupportedVerByProductFamily(engine.ModelTieringSupportedVersions, productFamily);
        }
    }
}
