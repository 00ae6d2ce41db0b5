namespace TALVINOR.RadioFeatures.Constraints
{
    using BL.Core.Interface;
    using TALVINOR.RadioFeatures.Constraints.Security.Assist;

    /// <summary>
    /// Gives a constraint the reader of the Security fields of its node's document, made for that node.
    /// </summary>
    internal static partial class FieldsHandlerCreatorExtension
    {
        public static ISecurityFields CreateSecurityFields(this INode self) => new SecurityFields(self);
    }
}
