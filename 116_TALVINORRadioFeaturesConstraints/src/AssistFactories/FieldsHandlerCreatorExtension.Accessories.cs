namespace TALVINOR.RadioFeatures.Constraints
{
    using BL.Core.Interface;
    using TALVINOR.RadioFeatures.Constraints.Accessories.Assist;

    /// <summary>
    /// Gives a constraint the reader of the Accessories fields of its node's document, made for that node.
    /// </summary>
    internal static partial class FieldsHandlerCreatorExtension
    {
        public static AccessoriesFields CreateAccessoriesFields(this INode self) => new AccessoriesFields(self);
    }
}
