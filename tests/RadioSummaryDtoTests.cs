using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels;
using Xunit;

namespace Tests
{
    public class RadioSummaryDtoTests
    {
        // The radio list comes from the server as a zipped List<RadioSummaryDTO>; the client picks
        // each radio's view by the summary's own type, so that type must survive the trip.
        [Fact]
        public void RadioSummaryListKeepsEachRadiosSummaryType()
        {
            var id = Guid.NewGuid();
            var sent = new List<RadioSummaryDTO>
            {
                new MatrixRadioSummaryDTO { Uuid = id, SerialNumber = "SN1", CAI = 7 },
                new APXRadioSummaryDTO { SerialNumber = "SN2", UserName = "unit" },
            };

            var received = ConfigurationDataModelUtils.DeserializeAndUnzip<List<RadioSummaryDTO>>(
                ConfigurationDataModelUtils.SerializeAndZip(sent));

            var matrix = Assert.IsType<MatrixRadioSummaryDTO>(received[0]);
            Assert.Equal(id, matrix.Uuid);
            Assert.Equal(7, matrix.CAI);
            Assert.Equal("unit", Assert.IsType<APXRadioSummaryDTO>(received[1]).UserName);
        }
    }
}
