/*
 * Declares the delegate type for a compile step that acts on a CompileContext.
 */
using BL.Compile.Definitions;
using BL.Compile.Interface;

namespace BL.Compile.Service
{
    internal delegate void CompileAction(CompileContext context);
}
