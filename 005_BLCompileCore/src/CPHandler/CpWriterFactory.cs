/*
 * Picks the code plug writer for a context. The context helper is first asked for a writer
 * specific to the product family, given the context's IO providers. When it returns null, an
 * IshCpWriter is built on the context and given the logger.
 */
using BL.Compile.Core.Interface;
using BL.Compile.Core.Utility;
using BL.Compile.Interface;
using BL.Compile.Interface.DataContract;

namespace BL.Compile.Core.CPHandler
{
    internal static class CpWriterFactory
    {
        public static ICPWriter CreateCPWriter(PackUnpackContext context, IContextHelper contextHelper,
        LogHelper logHelper)
        {
            var ret = contextHelper.CreateCustomizedCPWriter(context.productFamily,
                new CPWriterContext
                {
                    IOProviders = context.ioProviders
                });

            if (ret == null)
            {
                ret = new IshCpWriter(context)
                {
                    logHelper = logHelper
                };
            }

            return ret;
        }
    }
}
