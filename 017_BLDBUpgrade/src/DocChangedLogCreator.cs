/*
 * Produces a DocChangedLog by passing a SetRecordsToChangedVisitor over the document root; the
 * visitor is disposed when the walk ends, before the log is returned.
 */
using BL.Core.Interface;

namespace BL.DBUpgrade
{
    class DocChangedLogCreator
    {
        readonly IBLDocument doc;

        public DocChangedLogCreator(IBLDocument doc)
        {
            this.doc = doc;
        }

        public DocChangedLog Execute()
        {
            DocChangedLog log = new DocChangedLog();

            using (SetRecordsToChangedVisitor visitor = new SetRecordsToChangedVisitor(log))
            {
                this.doc.Root.Accept(visitor);
            }

            return log;
        }
    }
}
