/*
 * Each read of Instance builds a new Operations object, so no instance is shared.
 */
using BL.Core;
using BL.Core.Interface;
using BL.Operations.Interface;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Operations
{
    public static class OperationFactory
    {
        public static IOperations Instance
        {
            get { return new Operations(); }
        }
    }
}
