/*
 * Checks that the ASTRO converter creator picks CE_FlashCode from the sync map's converter name,
 * and that the converter writes the flash code under the map's child item name.
 */
using System.Collections.Generic;
using BL.RadioDataHandler.Interface;
using Xunit;

namespace Tests
{
    public class AstroRadioDataOperationTests
    {
        [Fact]
        public void AstroCreaterFindsItsFlashCodeConverterAndShowsTheCodeAsHexDigits()
        {
            var map = new MapOfSyncItem { BL2EMConverter = "CE_FlashCode", ChildItemNames = new List<string> { "RadInfoGeneralFlashCode" } };

            IConvertEM2BLElementExecuter converter = new ASTRO.RadioDataOperation.ConvertEM2BLElementCreater().CreateFieldValueConverter(map);
            // Five input bytes give six hex digits here: the first three bytes appear and the two
            // trailing zero bytes do not.
            Dictionary<string, object> result = converter.ConvertFromEM2BL(new byte[] { 0x50, 0x20, 0x0A, 0x00, 0x00 }, null, null);

            Assert.IsType<ASTRO.RadioDataOperation.CE_FlashCode>(converter);
            Assert.Equal("50200A", result["RadInfoGeneralFlashCode"]);
        }
    }
}
