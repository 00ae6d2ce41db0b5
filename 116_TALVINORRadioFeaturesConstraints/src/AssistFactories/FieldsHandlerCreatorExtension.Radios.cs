namespace TALVINOR.RadioFeatures.Constraints
{
    using BL.Core.Interface;
    using TALVINOR.RadioFeatures.Constraints.Radios.Assist;

    /// <summary>
    /// Gives a constraint the reader of the Radios fields of its node's document, made for that node.
    /// </summary>
    internal static partial class FieldsHandlerCreatorExtension
    {
        /// <summary>
        /// The radio's identity and feature bits, read from the Radios set.
        /// </summary>
        public static IRadioFields CreateRadioIdentityFields(this INode self, bool internalCalling = false) => new RadioFields(self, internalCalling);
    }
}
