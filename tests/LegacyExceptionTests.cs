/*
 * Covers the legacy exception types and the SAML configuration handler. It checks
 * LegacyCommonException's code and id, both directly and after a BinaryFormatter round trip, and
 * how Cps2Exception maps a common code into its own range. It also checks that
 * SamlTokenConfigSectionHandler.Create turns an XML section into a list of CertificateObj and
 * refuses one with no client certificate.
 */
using System.Collections.Generic;
using System.Xml;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Security.SamlTokenComponent;
using Xunit;

namespace Tests
{
    public class LegacyExceptionTests
    {
        [Fact]
        public void LegacyExceptionCarriesItsErrorCodeAndId()
        {
            var ex = new LegacyCommonException(CommonErrorCode.FileNotExistError, "missing");

            Assert.Equal((int)CommonErrorCode.FileNotExistError, ex.ErrorCode);
            // ErrorId is the enum member's name, FileNotExistError, taken from the code that was
            // passed in.
            Assert.Equal("FileNotExistError", ex.ErrorId);
            Assert.Equal("missing", ex.Message);
        }

        [Fact]
        public void LegacyExceptionKeepsItsErrorCodeAndIdThroughSerialization()
        {
            var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (var stream = new System.IO.MemoryStream())
            {
                formatter.Serialize(stream, new LegacyCommonException(CommonErrorCode.FileNotExistError, "missing"));
                // Rewinding is needed so that Deserialize reads from the start of what was just
                // written.
                stream.Position = 0;
                var ex = (LegacyCommonException)formatter.Deserialize(stream);

                Assert.Equal((int)CommonErrorCode.FileNotExistError, ex.ErrorCode);
                Assert.Equal("FileNotExistError", ex.ErrorId);
            }
        }

        [Fact]
        public void Cps2ExceptionMapsACommonCodeIntoTheCps2Range()
        {
            var common = new LegacyCommonException(CommonErrorCode.MOT_E_OPERATIONCANCELED);
            var map = new Dictionary<int, Cps2ErrorCodes> { { common.ErrorCode, Cps2ErrorCodes.ERR_OPERATIONCANCELED } };

            var ex = new Cps2Exception(common, map, new Dictionary<int, PcrCps2ErrorCodes>());

            // A mapped code is offset by 1000000, so a Cps2 value of 5 would come out as 1000005.
            Assert.Equal(1000000 + (int)Cps2ErrorCodes.ERR_OPERATIONCANCELED, ex.ErrorCode);
            Assert.Equal("ERR_OPERATIONCANCELED", ex.ResourceId);
            // After mapping, CommonException is null, yet IsErrorCodeMached still recognises the
            // original common code.
            Assert.Null(ex.CommonException);
            Assert.True(ex.IsErrorCodeMached(ErrorCodeType.Common, common.ErrorCode));
        }

        [Fact]
        public void SamlSectionListsClientCertificatesThenTheServerCertificate()
        {
            // Null parent and context are accepted here; only the section node is read.
            var list = (List<CertificateObj>)new SamlTokenConfigSectionHandler().Create(null, null, Section(
                "<SamlTokenConfiguration>" +
                "<ClientCertificate StoreLocation='CurrentUser' StoreName='My' X509FindType='FindBySubjectName' Value='client' ClientType='CPS' />" +
                "<ServerCertificate StoreLocation='LocalMachine' StoreName='Root' X509FindType='FindByThumbprint' Value='AB12' />" +
                "</SamlTokenConfiguration>"));

            // Client certificates come before the server certificate, and each entry records its
            // element name as certificateType.
            Assert.Equal(2, list.Count);
            Assert.Equal("ClientCertificate", list[0].certificateType);
            Assert.Equal("CPS", list[0].clientType);
            Assert.Equal("ServerCertificate", list[1].certificateType);
            Assert.Equal("AB12", list[1].value);
        }

        [Fact]
        public void SamlSectionWithoutClientCertificateIsRefused()
        {
            var ex = Assert.Throws<LegacyCommonException>(() => new SamlTokenConfigSectionHandler().Create(null, null,
                Section("<SamlTokenConfiguration><ServerCertificate /></SamlTokenConfiguration>")));

            // A ServerCertificate alone is refused with the SamlConfigSectionMissing id.
            Assert.Equal("SamlConfigSectionMissing", ex.ErrorId);
        }

        /// <summary>
        /// Parses the XML string and returns its root element, the node that the handler reads as
        /// its section.
        /// </summary>
        private static XmlNode Section(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }
    }
}
