/*
 * Gives drop operations a base in which every drop check and drop action throws
 * NotSupportedException, so subclasses override only the operations they handle. The
 * ConfigEditorService property reads ConfigEditorServiceFactory.Instance on every access rather
 * than keeping its own reference.
 */
using System;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal abstract class DropOperationBase : IDropOperation
    {
        protected IConfigEditorService ConfigEditorService
        {
            get
            {
                return ConfigEditorServiceFactory.Instance;
            }
        }

        public virtual bool CanDropSet(IntermediateSet dataSet)
        {
            throw new NotSupportedException();
        }

        public virtual bool CanDropSetCategory(IntermediateSetCategory dataSetCategory)
        {
            throw new NotSupportedException();
        }

        public virtual void DropSet(IntermediateSet dataSet)
        {
            throw new NotSupportedException();
        }

        public virtual void DropSetCategory(IntermediateSetCategory dataSetCategory)
        {
            throw new NotSupportedException();
        }
    }
}
