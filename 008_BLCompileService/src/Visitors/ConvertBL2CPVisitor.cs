/*
 * Visits BL fields with InParallel set and packs each one into its CP value through the shared
 * ConverterExecutor, using one CompileContext for all fields.
 */
using BL.Compile.Service.Callback;
using BL.Core.Interface;

namespace BL.Compile.Service.Visitors
{
internal class ConvertBL2CPVisitor : Visitor
{
    private readonly CompileContext compileContext;

    internal ConvertBL2CPVisitor(CompileContext cpContext)
    {
        this.InParallel = true;
        this.compileContext = cpContext;
    }

    public override void VisitField(IField field)
    {
        ConverterExecutor.Instance.Pack(field, compileContext);
    }
}
}
