using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Read or write job entry built from a read/write job summary; all behaviour comes from
    /// JobBase, as for the batch job entry (OpJob).
    /// </summary>
    public class ReadWriteDeviceJob : JobBase
    {
        public ReadWriteDeviceJob(ReadWriteJobViewSummary rwJobSum)
            : base(rwJobSum)
        {
        }
    }
}
