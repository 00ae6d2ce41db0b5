using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Read or write job entry built from a read/write job summary; its behaviour comes from
    /// JobBase, as for the batch job entry (OpJob), and the device columns from the summary.
    /// </summary>
    public class ReadWriteDeviceJob : JobBase
    {
        public ReadWriteDeviceJob(ReadWriteJobViewSummary rwJobSum)
            : base(rwJobSum)
        {
        }

        private ReadWriteJobViewSummary Summary => (ReadWriteJobViewSummary)RawData;

        public string ModelNumber => Summary.ModelNumber;

        public string ProductIdentifier => Summary.ProductIdentifier;

        public string SerialNumber => Summary.SerialNumber;

        public string TemplateName => Summary.TemplateName;

        public string ConfigurationName => Summary.ConfigurationName;

        public string RadioAlias => Summary.RadioAlias;
    }
}
