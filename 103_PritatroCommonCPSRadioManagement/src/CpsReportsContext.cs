using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using System.Diagnostics.CodeAnalysis;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// It contains the model data for CPS Reports view
    /// </summary>
    public class CpsReportsContext : ContextBase
    {
        /// <summary>
        /// The radio is fixed at construction; the context never replaces it.
        /// </summary>
        public CpsReportsContext(RadioBase radioBase)
        {
            RadioBase = radioBase;
        }

        public RadioBase RadioBase { get; }
    }
}
