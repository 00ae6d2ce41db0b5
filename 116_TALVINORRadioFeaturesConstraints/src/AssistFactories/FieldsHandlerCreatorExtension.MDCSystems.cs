namespace TALVINOR.RadioFeatures.Constraints
{
    using BL.Core.Interface;
    using TALVINOR.RadioFeatures.Constraints.MDCSystems.Assist;

    /// <summary>
    /// Gives a constraint the reader of the MDCSystems fields of its node's document, made for that node.
    /// </summary>
    internal static partial class FieldsHandlerCreatorExtension
    {
        public static IMdcSystemsFields CreateMdcSystemsFields(this INode self) => new MdcSystemsFields(self);
    }
}
