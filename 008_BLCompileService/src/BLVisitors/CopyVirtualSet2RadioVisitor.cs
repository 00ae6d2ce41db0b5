/*
 * Declares a visitor with no overrides, so it behaves exactly like the base Visitor.
 */
using BL.Utility;
using BL.Constructor.Attribute;

using BL.Compile.Service.Helper;
using BL.Compile.Definitions;
using BL.Compile.Metadata;
using BL.Core.Interface;


namespace BL.Compile.Service.BLVisitors
{
    class CopyVirtualSet2RadioVisitor : Visitor
    {
    }
}
