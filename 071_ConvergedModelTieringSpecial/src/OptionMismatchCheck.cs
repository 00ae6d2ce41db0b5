/*
 * Exposes the ASTRO option mismatch check under the Converged namespace, adding only a
 * parameterless constructor.
 */
using BL.Constructor.ModelTiering;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Converged.ModelTiering.Special
{
    public class OptionMismatchCheck : ASTRO.ModelTiering.Special.OptionMismatchCheck
    {
        public OptionMismatchCheck() : base()
        {
        }
    }
}
