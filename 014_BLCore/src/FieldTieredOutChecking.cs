using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Core
{
    /// <summary>
    /// Checks for known data errors. It currently never finds one.
    /// </summary>
    public class FieldTieredOutChecking
    {
        /// <summary>
        /// If the input field is known data error, it returns true; Otherwise return false.
        /// </summary>
        /// <param name="field">The field to be verfied by Known data error.</param>
        /// <param name="docFamily">The document product family.</param>
        /// <param name="docCPVersion">The document CPVersion.</param>
        /// <param name="valueData">The processed value data.</param>
        /// <returns>If the input field is known data error, it returns true; Otherwise return false.</returns>
        public bool IsKnownDataError(IField field, ProductFamily docFamily, BLVersion docCPVersion, string valueData) {
            // Always false, so no field is ever treated as a known data error.
            return false;
        }
    }
}
