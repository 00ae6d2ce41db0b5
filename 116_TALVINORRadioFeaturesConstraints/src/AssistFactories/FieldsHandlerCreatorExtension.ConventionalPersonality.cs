namespace TALVINOR.RadioFeatures.Constraints
{
    using BL.Core.Interface;
    using TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Assist;

    /// <summary>
    /// Gives a constraint the reader of the ConventionalPersonality fields of its node's document, made for that node.
    /// </summary>
    internal static partial class FieldsHandlerCreatorExtension
    {
        public static IConventionalPersonalityFields CreateConventionalPersonalityFields(this INode self) => new ConventionalPersonalityFields(self);
    }
}
