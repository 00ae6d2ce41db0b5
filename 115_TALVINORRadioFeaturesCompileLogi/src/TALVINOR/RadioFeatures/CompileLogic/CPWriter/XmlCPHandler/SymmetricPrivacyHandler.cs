/*
 * Writes one symmetric privacy key record into the context XML in two places. The first is a new
 * privacy_params element under the context node, named by the key alias, holding a privacy_type of
 * "symmetric" and the key ID. The second is an enhanced_privacy_key element, carrying the ID as an
 * attribute and the key as its text, under a symmetric_privacy element. The returned value is the
 * same context.
 */
using BL.Compile.Interface;
using System.Globalization;
using System.Xml;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    [XmlCpHandler("SYMMETRIC_PRIVACY")]
    internal class SymmetricPrivacyHandler : RecordHandlerBase
    {
        internal const string SYMMETRICPRIVACY = "symmetric_privacy";
        internal const string PARIVACY_TYPE = "privacy_type";
        internal const string NAME = "name";
        internal const string SYMMETRIC_PRIVACY_KEY_ID = "symmetric_privacy_key_id";
        internal const string SYMMETRIC = "symmetric";
        internal const string SYMMETRIC_PRIVACY = "symmetric_privacy";
        internal const string ENHANCED_PRIVACY_KEY = "enhanced_privacy_key";
        internal const string ID = "id";
        internal const string PRIVACY_PARAMS = "privacy_params";

        public override object Handle(ICPRecord record, object ctx)
        {
            var xmlNode = ctx as XmlNode;
            var keyNode = CreateElement(xmlNode, PRIVACY_PARAMS);
            CreateAttribute(keyNode, NAME, GetCPValue(record["MNISSYM_PKEYALIAS"]).ToString());
            var privacyTypeNode = CreateElement(keyNode, PARIVACY_TYPE);
            CreateAttribute(privacyTypeNode, VALUE, SYMMETRIC);
            privacyTypeNode = CreateElement(keyNode, SYMMETRIC_PRIVACY_KEY_ID);
            CreateAttribute(privacyTypeNode, VALUE, GetCPValue(record["MNISSYM_PKEYID"]).ToString());

            // "//" searches the whole owning document, so keys from several records collect under
            // the first symmetric_privacy element found. The element is created under the context
            // node only when none exists yet.
            var symmetricPrivacyNode = xmlNode.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, "//{0}", SYMMETRICPRIVACY)) ?? CreateElement(xmlNode, SYMMETRIC_PRIVACY);
            privacyTypeNode = CreateElement(symmetricPrivacyNode, ENHANCED_PRIVACY_KEY);
            CreateAttribute(privacyTypeNode, ID, GetCPValue(record["MNISSYM_PKEYID"]).ToString());
            privacyTypeNode.InnerText = GetCPValue(record["MNISSYM_PKEY"]).ToString();

            return ctx;
        }
    }
}
