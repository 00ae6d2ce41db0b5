/*
 * Provisioning package import that supplies the manifest root element name which the base parser
 * requires.
 */
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class ImportPCRProvisioningPackageBatchOp : ImportProvisioningPackageBatchOp
    {
        public ImportPCRProvisioningPackageBatchOp(List<string> fileList)
            : base(fileList)
        {
            this.ManifestFileRoot = "GFBP";
        }
    }
}
