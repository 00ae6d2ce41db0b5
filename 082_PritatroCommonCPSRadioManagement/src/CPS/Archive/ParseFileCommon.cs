/*
 * Parse steps that load the file at the parent's FilePath into the CPS operation store and save
 * the returned Guid as ArchiveGuid for later steps. The base class wraps the abstract AddXpbaData
 * in a timed sub-measurement named after OperationStamp. The general variant passes only the path.
 * The CTB2 variant first reads the radio through the config editor service and passes it together
 * with the path.
 */
using System.ComponentModel;
using Pritatro.Common.CustomException;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive
{
    internal abstract class ParseFileWorker : CpsWorker<IArchiveOperation>, IBackgroundWorkerHandler
    {
        protected readonly IConfigEditorService ConfigEditorService;

        /// <summary>
        /// For example, a stamp of "Parse File" gives "[Parse File]"; the base stamp is empty,
        /// which gives "[]".
        /// </summary>
        public string Name { get { return @"[" + OperationStamp + @"]"; } }

        protected virtual string OperationStamp { get { return string.Empty; } }

        protected ParseFileWorker(System.Func<IArchiveOperation> getParentHandler, IConfigEditorService configEditorService = null)
            : base(getParentHandler)
        {
            // A null argument falls back to the factory's shared instance, so tests can inject
            // their own service.
            ConfigEditorService = configEditorService ?? ConfigEditorServiceFactory.Instance;
        }

        public void DoWork(object sender, DoWorkEventArgs e)
        {
            using (ParentHandler.CpsInternalInstances.PerformanceMeasurer?.StartAutomaticSubMeasurer(new OperationInfo(ParentHandler.OpType, Name)))
            {
                AddXpbaData();
            }
        }

        public void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        protected abstract void AddXpbaData();
    }

    internal class ParseGeneralFileWorker : ParseFileWorker
    {
        protected override string OperationStamp { get { return @"Parse File"; } }

        public ParseGeneralFileWorker(System.Func<IArchiveOperation> getParentHandler) : base(getParentHandler)
        {
        }

        protected override void AddXpbaData()
        {
            ParentHandler.ArchiveGuid = ParentHandler.CpsInternalInstances.CpsOperation.AddXpbaData(ParentHandler.FilePath);
        }
    }

    internal class ParseCtb2Worker : ParseFileWorker
    {
        protected override string OperationStamp { get { return @"Parse File CTB2"; } }
      
        public ParseCtb2Worker(System.Func<IArchiveOperation> getParentHandler, IConfigEditorService configEditorService = null) 
            : base(getParentHandler, configEditorService)
        {
        }

        protected override void AddXpbaData()
        {
            string strMsg;
            // The radio read from the archive file goes to AddXpbaData along with the path.
            var radio = ConfigEditorService.ReadRadioAchivedFile(ParentHandler.FilePath, out strMsg);
            ParentHandler.ArchiveGuid = ParentHandler.CpsInternalInstances.CpsOperation.AddXpbaData(ParentHandler.FilePath, radio);
        }
    }
}
