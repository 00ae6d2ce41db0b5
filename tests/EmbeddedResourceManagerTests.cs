/*
 * Reads embedded resources of the test assembly through EmbeddedResourceManager. A plain XML
 * resource is deserialized into ZoneTemplate, a resource with the .rm suffix gives null both as a
 * stream and as an object, and an unknown name throws MissingManifestResourceException.
 */
using System.Reflection;
using System.Resources;
using Pritatro.Common.CommonLib;
using Xunit;

namespace Tests
{
    public class EmbeddedResourceManagerTests
    {
        public class ZoneTemplate
        {
            public string Name { get; set; }

            public int Channels { get; set; }
        }

        private static readonly Assembly Resources = typeof(EmbeddedResourceManagerTests).Assembly;

        [Fact]
        public void PlainResourceIsReadAndEncryptedOneStaysUnread()
        {
            ZoneTemplate zone = EmbeddedResourceManager.GetResource<ZoneTemplate>(Resources, "tests.zonetemplate.xml");
            Assert.Equal("Zone 1", zone.Name);
            Assert.Equal(16, zone.Channels);

            // A resource ending in .rm gives no stream, and GetResource returns null for it rather
            // than throwing.
            Assert.Null(EmbeddedResourceManager.GetStream(Resources, "Tests.ZoneTemplate.xml.rm"));
            Assert.Null(EmbeddedResourceManager.GetResource<ZoneTemplate>(Resources, "Tests.ZoneTemplate.xml.rm"));
        }

        [Fact]
        public void UnknownResourceNameThrows()
        {
            Assert.Throws<MissingManifestResourceException>(() => EmbeddedResourceManager.GetStreamReader(Resources, "Tests.Missing.xml"));
        }
    }
}
