/*
 * Parse step for XCTB archives. It reads the archived file at the parent's path and registers its
 * radio, comment and key through CpsOperation. The resulting guid is stored on the parent
 * operation for the steps queued after it.
 */
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using System;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Radio = Pritatro.CommonCPS.Server.EntityModel.Radio;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive
{
    internal class ParseXctbWorker : ParseFileWorker
    {
        protected override string OperationStamp => "Parse File XCTB";

        public ParseXctbWorker(Func<IArchiveOperation> getParentHandler, IConfigEditorService configEditorService = null)
            : base(getParentHandler, configEditorService)
        {
        }


        protected override void AddXpbaData()
        {
            // The result is a tuple of radio and AES key; the comment comes back through the out
            // parameter.
            var result = ConfigEditorService.ReadRadioAchivedFile(ParentHandler.FilePath, out string commentFromArchivedFile, null);
            var (radio, aesKey) = result;
            ParentHandler.ArchiveGuid = ParentHandler.CpsInternalInstances.CpsOperation.AddXpbaData(ParentHandler.FilePath, radio, commentFromArchivedFile, aesKey);
        }
    }
}
