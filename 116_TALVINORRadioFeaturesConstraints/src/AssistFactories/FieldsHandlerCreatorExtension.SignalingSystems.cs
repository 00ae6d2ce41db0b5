namespace TALVINOR.RadioFeatures.Constraints
{
    using BL.Core.Interface;
    using TALVINOR.RadioFeatures.Constraints.SignalingSystems.Assist;

    /// <summary>
    /// Gives a constraint the reader of the SignalingSystems fields of its node's document, made for that node.
    /// </summary>
    internal static partial class FieldsHandlerCreatorExtension
    {
        public static ISignalingSystemsFields CreateSignalingSystemsFields(this INode self) => new SignalingSystemsFields(self);
    }
}
