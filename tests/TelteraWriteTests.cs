using System;
using System.Collections.Generic;
using BL.Compile.Interface;
using CommonUtility;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TELTERA.Utility;
using Xunit;

namespace Tests
{
    public class TelteraWriteTests
    {
        /// <summary>
        /// The licences read from a TELTERA device (kept as its CFS) are written back with the
        /// radio's UUID, and the package licence brings the provisioning package file.
        /// </summary>
        [Fact]
        public void LicencesReadFromTheDeviceAreWrittenBackWithThePackageFile()
        {
            var radioUuid = Guid.NewGuid();
            var target = new TELTERACodeplug
            {
                RadioUuid = radioUuid,
                AppCFS = CFSUtility.GenerateCFS(PacIdentifier.TELTERA, "H1", "H1", new List<string> { "ID_PACKAGE", "HKP_MCS_Applications" }, 2, (int)PacIdentifier.TELTERA)
            };
            var pba = new PbaObject();
            var context = new ContextForWriteTarget(null, new TELTERACodeplug(), pba, target, null, false);

            TELTERA_ContextForReadWriteTargetHelper.ProcessWrite(context, pba);

            Assert.Equal(radioUuid.ToString(), pba.RadioUuid);
            FileSet licences = Assert.Single(pba.FileSetList);
            Assert.Equal("TELTERALicense", licences.Name);
            Assert.Equal("TELTERAProvisioningPackage", Assert.Single(licences.FileItemsList).Name);
        }
    }
}
