/*
 * Base for radio conversion sequences: it holds a server accessor and a migration utility for
 * subclasses, and clears the local CPS file folder once, when it is disposed or finalized.
 */
using System;
using Pritatro.CommonCPS.Server;
using IServerAccessor = Pritatro.CommonCPS.RadioManagement.SharedServices.IServerAccessor;
using ServerAccessor = Pritatro.CommonCPS.RadioManagement.SharedServices.ServerAccessor;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.Operation.RadioConversion
{
    public abstract class AbstractConversionSequence : IDisposable
    {
        /// <summary>
        /// Set after cleanup so the folder is cleared at most once, whether by Dispose or by the
        /// finalizer.
        /// </summary>
        private bool _disposed = false;

        protected readonly IServerAccessor _serverAccessor;

        protected readonly IMigrationOpUtility _migrationOpUtility;

        protected AbstractConversionSequence()
        {
            // The production path takes the shared instances; the test constructor below injects
            // substitutes instead.
            _serverAccessor = ServerAccessor.GetInstance(true, false);
            _migrationOpUtility = MigrationOpUtility.Instance;
        }

        /// <summary>
        /// for UT or Integration test usage
        /// </summary>
        protected AbstractConversionSequence(IServerAccessor serverAccessor,
            IMigrationOpUtility migrationOpUtility)
        {
            _serverAccessor = serverAccessor;
            _migrationOpUtility = migrationOpUtility;
        }

        ~AbstractConversionSequence()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Cleanup has already run, so the finalizer is suppressed so that it does not repeat
            // it.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // This runs whatever the value of disposing, so finalization also clears the CPS
                // folder.
                _migrationOpUtility.ClearLocalFolder(CommonDBConstants.FileType.CPS);
                _disposed = true;
            }
        }
    }
}
