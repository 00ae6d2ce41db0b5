namespace TALVINOR.RadioFeatures.Constraints
{
    using BL.Core.Interface;
    using TALVINOR.RadioFeatures.Constraints.VirtualOptions.Assist;

    /// <summary>
    /// Gives a constraint the reader of the VirtualOptions fields of its node's document, made for that node.
    /// </summary>
    internal static partial class FieldsHandlerCreatorExtension
    {
        public static IVirtualOptionsFields CreateVirtualOptionsFields(this INode self) => new VirtualOptionsFields(self);
    }
}
