/*
 * Preprocesses a CP document before mapping: each visited field whose value is NotExist is given
 * its default.
 */
using BL.Compile.Core;
using BL.Compile.Interface;
using BL.Compile.Interface.CPValue;
using BL.Compile.Interface.CPVisitor;
using BL.Compile.Definitions;
using Pritatro.Common.LegacyCustomException;
// 功能描述： 
//    对文档进行预处理,部分映射关系需要在该阶段处理
//         1. 设置默认值 

namespace BL.Compile.Engine.CPVisitor
{
    internal class PrefixCPDocumentVisitor : CPAVisitor
    {
        public override object VisitField(ICPField field, object context)
        {
            //设置默认值
            if (field.CPValue == CPValue.NotExist)
                field.AssignToDefault();
            // The context is passed back unchanged; only the field is modified.
            return context;
        }
    }
}
