/*
 * Checks that a new radio generated from another keeps the source's Matrix types, model number,
 * product family and codeplug version but not its serial number.
 */
using System.Collections.Generic;
using BL.RadioDataOperation;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioDataOperation;
using Xunit;

namespace Tests
{
    public class RadioDataTransporterTests
    {
        [Fact]
        public void ANewTalvinorRadioTakesTheModelAndVersionOfAnotherButNotItsSerialNumber()
        {
            // The transporter takes the map handler, element creator and special-logic handler
            // from the TALVINOR namespace.
            var transporter = new PACRadioDataTransporter(new SyncMapHandler(), new ConvertEM2BLElementCreater(), new PACSpecialLogicHandler());
            var source = new KeyValuePair<Radio, Codeplug>(
                new MatrixRadio { SerialNumber = "867TXX1234", ModelNumber = "H02RDH9VA1AN", ProductFamily = (int)ProductFamily.PCR },
                new MatrixCodeplug { CodeplugVersion = "R02.10" });

            KeyValuePair<Radio, Codeplug> result = transporter.GenerateNewEMRadioByAnotherRadio(source);

            Assert.IsType<MatrixRadio>(result.Key);
            Assert.IsType<MatrixCodeplug>(result.Value);
            Assert.Equal("H02RDH9VA1AN", result.Key.ModelNumber);
            Assert.Equal((int)ProductFamily.PCR, result.Key.ProductFamily);
            Assert.Equal("R02.10", result.Value.CodeplugVersion);
            // The serial number is left null, so the new radio does not take the source's
            // identity.
            Assert.Null(result.Key.SerialNumber);
        }
    }
}
