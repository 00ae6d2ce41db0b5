/*
 * Unpacks each visited field from its CP value into its BL value through ConverterExecutor. Common
 * set fields are skipped entirely.
 */
using BL.Compile.Service.Callback;
using BL.Core.Interface;
using BL.Utility;

namespace BL.Compile.Service.Visitors
{
    internal class ConvertCP2BLVisitor : Visitor
    {
        private readonly CompileContext compileContext;

        internal ConvertCP2BLVisitor(CompileContext cpContext)
        {
            this.compileContext = cpContext;
        }

        public override void VisitField(IField field)
        {
            if (SetCommonFieldConst.IsCommonField(field.Name))
            {
                return;
            }

            // Empties the converter call stack so that each top-level field starts loop detection
            // with an empty chain.
            this.compileContext.ConverterCallStack.Clear();
            ConverterExecutor.Instance.Unpack(field, compileContext);
        }
    }
}
