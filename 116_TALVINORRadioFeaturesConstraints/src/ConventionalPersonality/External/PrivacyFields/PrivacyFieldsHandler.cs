/*
 * Builds the two privacy attribute objects for one node. The alias attribute and the field
 * attribute share one external-fields instance, and the configured-feature checker sits on top of
 * the alias attribute. Either attribute can be injected in place of the built one.
 */
using TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Assist;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External.PrivacyFields
{
    internal class PrivacyFieldsHandler : IPrivacyFieldsHandler
    {
        public IPrivacyFieldAttribute FieldAttribute { get; }
        public IPrivacyAliasFieldAttribute AliasFieldAttribute { get; }

        public PrivacyFieldsHandler(BL.Core.Interface.INode selfNode,
            IPrivacyAliasFieldAttribute aliasFieldAttribute = null,
            IPrivacyFieldAttribute fieldAttribute = null)
        {
            // A node that is not an IField becomes null here, and the constructor on the next line
            // then throws a NullArg exception.
            var selfField = selfNode as BL.Core.Interface.IField;
            var externalFields = new ConventionalPersonalityExternalFields(selfField);
            AliasFieldAttribute = aliasFieldAttribute ?? new PrivacyAliasFieldAttribute(selfField, externalFields);

            // This is built on AliasFieldAttribute after it is assigned, so an injected alias
            // attribute also drives the configured-feature checks.
            var featureConfigured = new PrivacyFeatureConfigured(selfField, AliasFieldAttribute);

            FieldAttribute = fieldAttribute ?? new PrivacyFieldAttribute(selfField, externalFields, featureConfigured);
        }
    }
}
