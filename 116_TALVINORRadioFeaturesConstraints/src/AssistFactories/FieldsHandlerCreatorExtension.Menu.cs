namespace TALVINOR.RadioFeatures.Constraints
{
    using BL.Core.Interface;
    using TALVINOR.RadioFeatures.Constraints.Menu.Assist;

    /// <summary>
    /// Gives a constraint the reader of the Menu fields of its node's document, made for that node.
    /// </summary>
    internal static partial class FieldsHandlerCreatorExtension
    {
        public static IMenuFields CreateMenuFields(this INode self) => new MenuFields(self);
    }
}
