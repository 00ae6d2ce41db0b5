/*
 * Base class for visitors over fields, sets, set categories and configurations. Each Visit method
 * does nothing until a subclass overrides it, and the context object carries caller state along.
 * Dispose follows the standard pattern, with subclasses freeing resources in Dispose(bool).
 */
using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public abstract class UIVisitor : IDisposable
    {
        /// <summary>
        /// Runs only if Dispose was not called, and passes false to mark a finalizer call.
        /// </summary>
        ~UIVisitor()
        {
            Dispose(false);
        }

        public virtual void VisitField(FieldBase fieldBase, object context)
        {
        }

        public virtual void VisitSet(Set set, object context)
        {
        }

        public virtual void VisitSetCategory(SetCategory setCategory, object context)
        {
        }

        public virtual void VisitConfiguration(Configuration config, object context)
        {
        }

        #region Dispose

        public void Dispose()
        {
            // Execute real object dispose work
            Dispose(true);

            // Request for no-calling to Finalize method
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion

    }
}
