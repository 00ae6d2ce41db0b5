/*
 * Shows the wait cursor for the lifetime of a using block. The constructor saves the current
 * override cursor and sets the wait cursor, and Dispose puts the saved cursor back.
 */
using System;
using System.Windows.Input;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class WaitCursor : IDisposable
    {
        private readonly Cursor _previousCursor;        

        public WaitCursor()
        {
            _previousCursor = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
        }
        private bool disposed;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            // Only an explicit Dispose restores the cursor; the finalizer path skips it.
            if (disposing)
                Mouse.OverrideCursor = _previousCursor;

            disposed = true;
        }

        ~WaitCursor()
        {
            Dispose(false);
        }
    }
}
