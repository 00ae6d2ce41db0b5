/*
 * Declares a delegate taking a BL document and a FixupService message sender.
 */
using BL.Compile.Service.Helper;
using BL.Core.Interface;

namespace BL.Compile.Service
{
    internal delegate void ExecuteCallbackFunc(IBLDocument doc, FixupService msgSender);
}
