namespace TALVINOR.RadioFeatures.Constraints
{
    using BL.Core.Interface;
    using TALVINOR.RadioFeatures.Constraints.GeneralSettings.Assist;

    /// <summary>
    /// Gives a constraint the reader of the GeneralSettings fields of its node's document, made for that node.
    /// </summary>
    internal static partial class FieldsHandlerCreatorExtension
    {
        public static IGeneralSettingsFields CreateGeneralSettingsFields(this INode self) => new GeneralSettingsFields(self);
    }
}
