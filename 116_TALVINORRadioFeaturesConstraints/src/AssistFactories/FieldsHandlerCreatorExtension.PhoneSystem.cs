namespace TALVINOR.RadioFeatures.Constraints
{
    using BL.Core.Interface;
    using TALVINOR.RadioFeatures.Constraints.PhoneSystem.Assist;

    /// <summary>
    /// Gives a constraint the reader of the PhoneSystem fields of its node's document, made for that node.
    /// </summary>
    internal static partial class FieldsHandlerCreatorExtension
    {
        public static IPhoneSystemFields CreatePhoneSystemFields(this INode self) => new PhoneSystemFields(self);
    }
}
