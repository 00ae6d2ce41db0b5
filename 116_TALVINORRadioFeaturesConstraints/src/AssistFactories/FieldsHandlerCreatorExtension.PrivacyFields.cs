namespace TALVINOR.RadioFeatures.Constraints
{
    using BL.Core.Interface;
    using TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External.PrivacyFields;

    /// <summary>
    /// Gives a constraint the privacy field rules of its channel, made for that node.
    /// </summary>
    internal static partial class FieldsHandlerCreatorExtension
    {
        public static IPrivacyFieldsHandler CreatePrivacyFieldsHandler(this INode self) => new PrivacyFieldsHandler(self);
    }
}
