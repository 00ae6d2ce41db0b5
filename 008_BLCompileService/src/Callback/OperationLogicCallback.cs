/*
 * Finds and runs the operation-logic delegates registered for an OperationLogicType on a BL or CP
 * document. OperationLogicCallback gathers, for a logic name and identifier, one delegate per
 * distinct method name, taken from registrations whose attribute matches the document type.
 * OperationLogicExecutor builds the identifier from the document's product family and codeplug
 * version and gets the list through the callback factory. CP document logic then runs in list
 * order. BL document logic runs sorted by the Order of its OperationLogicAttribute, with edits
 * restricted to the top-level sets named by UpdatedTopSetAttribute while each piece runs. Any
 * exception raised while running is logged and rethrown as a LegacyCommonException with
 * CompileError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Compile.Definitions;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Service.Callback
{
        class OperationLogicCallback<Document> : IdentifiedCallback<OperationLogicFunc<Document>, OperationLogicAttribute>
    {
        private readonly Type DOCType = typeof(Document);

        public override bool IsTargetAttribute(OperationLogicAttribute attr)
        {
            // Keeps only registrations whose attribute accepts this class's Document type
            // argument.
            return attr.IsTheRightDocument(DOCType);
        }

        public virtual List<Delegate> GetCallbackList(string name, CallbackIdentifier cbID)
        {
            List<Delegate> logicList = new List<Delegate>();

            //get delegate and add it in the list
            var callbacks = GetCallback(name);
            // If the lookup by name gives null, the result is an empty list rather than null.
            if (callbacks != null)
            {
                //get delegate and add it in the list
                callbacks.ForEach(
                    s =>
                {
                    Delegate optype = s.GetCallback(cbID);
                    // Deduplicates by method name only. If two registrations resolve to methods
                    // that are both named Run but live in different classes, only the first one
                    // reached is kept.
                    if (optype != null && logicList.TrueForAll(
                                            m => m.Method.Name != optype.Method.Name))
                    {
                        logicList.Add(optype);
                    }
                });
            }

            return logicList;
        }
    }
internal class OperationLogicExecutor
{
    internal static OperationLogicExecutor Instance { get; } =
        new OperationLogicExecutor();

    /// <summary>
    /// Run plan for one delegate, built before sorting: the top sets to restrict, the delegate
    /// itself and its order.
    /// </summary>
    class OPLogicDesc
    {
        internal List<string> SetNames { get; set; }

        internal Delegate Invoker { get; set; }

        internal int Order { get; set; }
    }

    internal void ExecuteCompileLogicForBLDocument(IBLDocument doc, OperationLogicType opLogicType, IFixupService msgSender)
    {
        // BL documents supply ProductLine and CP documents supply ProductFamily; both supply
        // CodeplugVersion.
        ExecuteCompileLogic<IBLDocument>(doc, opLogicType, doc.ProductLine, doc.CodeplugVersion, msgSender, ExecuteLogicListForBLDocument);       
    }

    internal void ExecuteCompileLogicForCPDocument(ICPDocument doc, OperationLogicType opLogicType, IFixupService msgSender)
    {
        ExecuteCompileLogic<ICPDocument>(doc, opLogicType, doc.ProductFamily, doc.CodeplugVersion, msgSender, ExecuteLogicListForCPDocument);
    }

    private void ExecuteCompileLogic<Document>(Document doc, OperationLogicType opLogicType, ProductFamily productFamily, string CPVersion, IFixupService msgSender, ExecuteLogicList<Document> executor)
    {
        // The enum member's name is the callback name under which the logic is looked up.
        var name = opLogicType.ToString();
        CallbackIdentifier cbID = new CallbackIdentifier()
        {
            ProductFamily = productFamily,
            CPVersion = CPVersion
        };

        var logicList =
            CallbackFactorySingleton.Instance.GetCallbackFacotry(productFamily, CPVersion)
                                    .GetOperationLogicCallback<Document>()
                                    .GetCallbackList(name, cbID);

        if (logicList != null)
        {
            try
            {
                if (executor != null)
                {
                    executor(doc, msgSender, logicList);
                }
            }
            catch (Exception e)
            {
                // Wraps every failure, including a LegacyCommonException thrown by the BL runner,
                // and logs the wrapper before throwing it.
                string msg = FormattableString.Invariant($"Exception thrown in compile {name}");
                LegacyCommonException ex = new LegacyCommonException(CommonErrorCode.CompileError, msg, e);
                Loger.Error(ex);
                throw ex;
            }
        }
    }

    private void ExecuteLogicListForCPDocument(ICPDocument doc, IFixupService msgSender, List<Delegate> logicList)
    {
        logicList.ForEach(
            s =>
            {
                // Delegates that are not OperationLogicFunc of ICPDocument are skipped silently.
                var logic = s as OperationLogicFunc<ICPDocument>;

                if (logic != null)
                {
                    logic(doc, msgSender);
                }
            });
    }

    private void ExecuteLogicListForBLDocument(IBLDocument doc, IFixupService msgSender, List<Delegate> logicList)
    {
        var opLogicDescList = new List<OPLogicDesc>();
        logicList.ForEach(s =>
        {
            // Gathers the top sets this logic updates. An embedded set aborts the whole run, and a
            // set that is not found only logs a warning and is left out of the restriction.
            UpdatedTopSetAttribute[] attrsSet =
                s.Method.GetCustomAttributes(typeof(UpdatedTopSetAttribute), false) as UpdatedTopSetAttribute[];
            
            List<string> setNames = new List<string>();
            if (attrsSet != null && attrsSet.Length>0)
            {
                for (int i = 0; i < attrsSet.Length; ++i)
                {
                    string str = attrsSet[i].SetName;
                    var setExsitence = doc.FindSetByName(str);

                    // if found embedded set, throw error directly
                    if (setExsitence == SetExistenceType.EmbeddedSet)
                        throw new LegacyCommonException(CommonErrorCode.DocumentBuildError, string.Format(
                            System.Globalization.CultureInfo.InvariantCulture,
                            "Compile Metadata Validation failed: not top level set - {0}", str));

                    if (setExsitence == SetExistenceType.TopSet)
                    {
                        setNames.Add(str);
                    }
                    else
                    {
                        Loger.Warn("Fixup Refer Set do not exist in document", str);
                    }
                }
            }

            // Only the first OperationLogicAttribute's Order is used. A delegate without that
            // attribute fails the run with InputNull.
            OperationLogicAttribute[] attrs =
                s.Method.GetCustomAttributes(typeof(OperationLogicAttribute), false) as
                    OperationLogicAttribute[];
            int order;
            if (attrs != null && attrs.Length>0)
            {
                order = attrs[0].Order;
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.InputNull, "logicList");
            }

            opLogicDescList.Add(new OPLogicDesc() {SetNames = setNames, Invoker = s, Order = order});
        });
        // Lower Order runs first, so orders 3, 1, 2 run as 1, 2, 3. List.Sort is not stable, so
        // logic pieces with equal Order have no guaranteed relative order.
        opLogicDescList.Sort((OPLogicDesc x, OPLogicDesc y) =>
        {
            return x.Order.CompareTo(y.Order);
        });
        opLogicDescList.ForEach(s =>
        {
            try
            {
                // The restriction applies only when at least one top set was found; logic with no
                // usable sets runs unrestricted.
                if (s.SetNames != null && s.SetNames.Any())
                {
                    ((doc as IBLDocumentInternal)).BeginRestrictEditOnTopSets(s.SetNames);;
                }
                
                var logic = s.Invoker as OperationLogicFunc<IBLDocument>;
                if (logic != null)
                {
                    logic(doc, msgSender);
                }
            }
            finally
            {
                // Ended in finally so that a throwing logic piece does not leave the document
                // restricted.
                if (s.SetNames != null && s.SetNames.Any())
                {
                    ((doc as IBLDocumentInternal)).EndRestrictEditOnTopSets();
                }

            }
        });
    }
}
}
