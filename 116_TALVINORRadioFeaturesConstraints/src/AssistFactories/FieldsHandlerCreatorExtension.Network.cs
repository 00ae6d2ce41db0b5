namespace TALVINOR.RadioFeatures.Constraints
{
    using BL.Core.Interface;
    using TALVINOR.RadioFeatures.Constraints.Network.Assist;

    /// <summary>
    /// Gives a constraint the reader of the Network fields of its node's document, made for that node.
    /// </summary>
    internal static partial class FieldsHandlerCreatorExtension
    {
        public static INetworkFields CreateNetworkFields(this INode self) => new NetworkFields(self);
    }
}
