/*
 * For each record, adds a privacy_params block named by the key alias, with privacy_type
 * "enhanced" and the key ID. It then adds an enhanced_privacy_key that holds the key ID as its id
 * and the key itself as text. The shared key ID ties the two elements together.
 */
using BL.Compile.Interface;
using System.Globalization;
using System.Xml;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    [XmlCpHandler("ENHANCED_PRIVACY")]
    class EnhancedPrivacyHandler : RecordHandlerBase
    {
        internal const string ENHANCEDPRIVACY = "enhanced_privacy";
        internal const string PRIVACY_PARAMS = "privacy_params";
        internal const string KEYID = "enhanced_privacy_key_id";
        internal const string NAME = "name";
        internal const string PRIVACYTYPE = "privacy_type";
        internal const string ENHANCED = "enhanced";
        internal const string KEY = "enhanced_privacy_key";
        internal const string ID = "id";

        public override object Handle(ICPRecord record, object ctx)
        {
            var ele = ctx as XmlNode;
            var privacyParams = CreateElement(ele, PRIVACY_PARAMS);
            CreateAttribute(privacyParams, NAME, GetCPValue(record[RepeatableFieldNames.MNISENHPRI_PKEYALIAS]).ToString());
            var paramElement = CreateElement(privacyParams, PRIVACYTYPE);
            // VALUE is an inherited attribute-name constant.
            CreateAttribute(paramElement, VALUE, ENHANCED);
            paramElement = CreateElement(privacyParams, KEYID);
            CreateAttribute(paramElement, VALUE, GetCPValue(record[RepeatableFieldNames.MNISENHPRI_PKEYID]).ToString());

            // The // search finds an existing enhanced_privacy anywhere in the document, so keys
            // from every record gather under one element. It is created under ele only when none
            // exists.
            var enhancedPrivacy = ele.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, "//{0}", EnhancedPrivacyHandler.ENHANCEDPRIVACY)) ?? CreateElement(ele, EnhancedPrivacyHandler.ENHANCEDPRIVACY);
            var privacyKey = CreateElement(enhancedPrivacy, KEY);
            CreateAttribute(privacyKey, ID, GetCPValue(record[RepeatableFieldNames.MNISENHPRI_PKEYID]).ToString());
            privacyKey.InnerText = GetCPValue(record[RepeatableFieldNames.MNISENHPRI_PKEY]).ToString();
            return ctx;
        }
    }
}
