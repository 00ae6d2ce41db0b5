using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.ModelTiering.Special
{
    /// <summary>
    /// Represents a function that calls out RadioOptions record that is found to be mismatching between models
    /// </summary>
    /// <param name="option">
    /// The RadioOptions record that is found to be mismatching
    /// </param>
    internal delegate void RadioOptionsMismatchCallback(RadioFeatureSet option);
}
