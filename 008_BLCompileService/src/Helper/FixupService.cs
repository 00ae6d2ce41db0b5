/*
 * Acts as the fixup context: it collects compile messages, holds named flags shared across a fixup
 * run, and forwards model-number and MVO lookups to the handler chosen by the converted product
 * family. Messages are appended in call order, and NoError scans them for any Error level. The
 * default error code for a message depends on OperationLogicType, so that property should be set
 * before the SendMessage overload without an explicit code is used.
 */
using System.Collections.Generic;

using BL.Compile.Definitions;
using BL.Compile.Interface;
using BL.Constructor.Service;
using BL.Core.Interface;
using BL.Utility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Service.Helper
{
    class FixupService : IFixupService, IMessageSender
    {
        /// <summary>
        /// Grows for the life of the instance; nothing in this class clears it.
        /// </summary>
        public List<CPSMessage> Messages { get; } = new List<CPSMessage>();
        internal OperationLogicType OperationLogicType { get; set; }
        /// <summary>
        /// Uses the code chosen from OperationLogicType; for example, CompileClick gives
        /// COMPILE_EXCEPTION_FIXUP_FAILED.
        /// </summary>
        public void SendMessage(INode node, MessageLevel level, params string[] parameters)
        {
            var msg = new CPSMessage(node, level, GetCPSErrorCodes(), parameters);
            Messages.Add(msg);
        }

        public void SendMessage(INode node, MessageLevel level, CPSErrorCodes errorCode, params string[] parameters)
        {
            var msg = new CPSMessage(node, level, errorCode, parameters);
            Messages.Add(msg);
        }
        /// <summary>
        /// True when the list is empty, since TrueForAll holds over no elements; warnings and other
        /// levels do not count.
        /// </summary>
        public bool NoError => Messages.TrueForAll(s => s.MessageLevel != MessageLevel.Error);

        /// <summary>
        /// Values not listed in the switch fall back to COMPILE_ERROR.
        /// </summary>
        CPSErrorCodes GetCPSErrorCodes()
        {
            switch (OperationLogicType)
            {
                case OperationLogicType.CompileClick:
                    return CPSErrorCodes.COMPILE_EXCEPTION_FIXUP_FAILED;
                case OperationLogicType.ZipExcuteCompileScript:
                case OperationLogicType.ZipCalibDoc:
                case OperationLogicType.BatchCompileScript:
                    return CPSErrorCodes.COMPILE_EXCEPTION_FIXUP_NO_VALIDE_OPERATIONLOGICTYPE;
                case OperationLogicType.CompileBLCompile:
                case OperationLogicType.AutoCompile:
                case OperationLogicType.AutoCompileExportCalibration:
                    return CPSErrorCodes.COMPILE_EXCEPTION_FIXUP_ERROR;
                default:
                    return CPSErrorCodes.COMPILE_ERROR;
            }
        }

        readonly Dictionary<string, object> FlagsDict = new Dictionary<string, object>();

        /// <summary>
        /// Read once when the instance is built: true outside CPS mode.
        /// </summary>
        public bool OperateEvenWhenInvisible { get; } = !BllContext.DefaultContext.IsCpsMode();

        public bool CheckModelNumberInModelGroup(ProductFamily productFamily, string mvoID, string mdGRP)
        {
            return MVOHandlerFactory.Instance().GetMvoHanlder(productFamily.Convert()).CheckModelNumberInModelGroup(productFamily, mvoID, mdGRP);
        }

        public Pritatro.CommonCPS.Server.EntityModel.MVOEntry GetMVOEntryFromBLDocument(IBLDocument doc)
        {
            return MVOHandlerFactory.Instance().GetMvoHanlder(doc.ProductLine.Convert()).GetMVOEntryFromBLDocument(doc);
        }
        
        /// <summary>
        /// Returns null both for a missing key and for a flag stored as null, so callers cannot
        /// tell these apart.
        /// </summary>
        public object GetFixupFlagByKey(string name)
        {
            if (FlagsDict.ContainsKey(name))
            {
                return FlagsDict[name];
            }

            return null;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if the name is already present, so each flag can
        /// be added only once per instance.
        /// </summary>
        public void AddFixupFlag(string name, object value)
        {
            FlagsDict.Add(name, value);
        }

        public void Log(string msg)
        {
            Loger.Debug(msg);
        }
    }
}
