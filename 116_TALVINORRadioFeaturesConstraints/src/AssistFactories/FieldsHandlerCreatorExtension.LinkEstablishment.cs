namespace TALVINOR.RadioFeatures.Constraints
{
    using BL.Core.Interface;

    /// <summary>
    /// Gives a constraint the reader of the LinkEstablishment fields of its node's document, made for that node.
    /// </summary>
    internal static partial class FieldsHandlerCreatorExtension
    {
        public static LinkEstablishmentFields CreateLinkEstablishmentFields(this INode self) => new LinkEstablishmentFields(self);
    }
}
