using System;
using System.Collections.Generic;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.CustomException;
using Pritatro.Common.Communication;
using System.Reflection;
using Pritatro.Common.Communication.CommonUtil;
using BL.Compile.Definitions;
using BL.Compile.Data;
using BL.Compile.Service.Interface;
using System.Xml;
using BL.Compile.Service.Helper;
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Service.BLVisitors;
using System.Linq;
using BL.Compile.Metadata.Service;
using BL.Compile.Engine;
using BL.Constructor.Service;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Diagnostics;
using System.Globalization;
using BL.Compile.Definitions.RFHandler;
using Pritatro.Common.LegacyCustomException;
using BL.Compile.Interface.CPVisitor;
using BL.Utility;
using BL.Compile.Metadata;
using BL.Compile.Core.Ish;
using BL.Compile.Core.Definitions;
using BL.Compile.Service.CPVisitors;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using Codeplug = BL.Compile.Core.Ish.Codeplug;
using BL.RFHooksInterfaces;
using BL.Constructor.ModelTiering;
using BL.Constructor.Interface;
using BL.Core.Service;

namespace BL.Compile.Service
{
    /// <summary>
    /// Has no instance state. Its only field is the static AssPath, and each call builds its own
    /// CompileContext and CompileExecutor, so calls share nothing through the instance.
    /// </summary>
    internal class CompileService : ICompileService
    {
        /// <summary>
        /// Computed once when the type is initialized: the assembly's CodeBase is parsed as a Uri,
        /// turned into a local file path, and reduced to its directory.
        /// </summary>
        internal static readonly string AssPath = System.IO.Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
        /// <summary>
        /// Internal, so only code in this assembly can create the service.
        /// </summary>
        internal CompileService()
        {
        }

        /// <summary>
        /// Builds the final spell-check outcome after both spell-check callbacks have run. It adds
        /// the error of each invalid node in the document, then every message the shared
        /// FixupService gathered during those callbacks, then sets Passed and logs the result. If
        /// it ran before the callbacks, the fixup messages would be missing.
        /// </summary>
        private void GenerateInvalidItems(IBLDocument doc, SpellCheckResult result, FixupService msgSender)
        {
            foreach (var item in doc.GetInvalidNodeList())
            {
                // For HK1X and HK2X documents, an invalid RC_TXLOWPWR1 node is left out of the
                // result, so on those families that node alone cannot add an error.
                if (item.Name == "RC_TXLOWPWR1" && (doc.ProductLine == ProductFamily.HK1X || doc.ProductLine == ProductFamily.HK2X))
                {
                    continue;
                }
                result.ResultItems.Add(item.InvalidError);
            }

            foreach (var item in msgSender.Messages)
            {
                result.ResultItems.Add(item);
            }

            // Passed is copied from the result's NoError property only after every item, including
            // any SYSTEM_EXCEPTION messages added by ExecuteCompileCallbackForSpellCheck, is in
            // ResultItems.
            result.Passed = result.NoError;

            LogSpellCheckResult(result);
        }

        /// <summary>
        /// Writes one summary line, then one line per message as path = value followed by the
        /// message code. Any level other than ERROR is labelled Warning.
        /// </summary>
        private void LogSpellCheckResult(SpellCheckResult result)
        {
            Loger.Info("SpellCheck Result:   " + (result.Passed ? "Passed." : "Failed."));
            foreach (var cpsMessage in result.ResultItems)
            {
                string heading = cpsMessage.MessageLevel == MessageLevel.ERROR ? "Error: " : "Warning: ";
                Loger.Info(heading + cpsMessage.ItemPath + " = " + cpsMessage.ItemValue + "    " + cpsMessage.MsgCode.ToString());
            }
        }

        #region Actions in BPF compile

        /// <summary>
        /// CompileTask.Run calls this for a BL compile. The document is prepared first, the
        /// executor packs it into a Codeplug image, and the image is turned into Ish items that
        /// become the new PBA's codeplug. packedPBA must be set on the context before EndCompile
        /// runs, because EndCompile reads it.
        /// </summary>
        private void CompileAction(CompileContext cmpContext)
        {
            IBLDocument BLDoc = cmpContext.InputBLDOC;

            // Runs before the stopwatch and outside the try, so its time is not part of the logged
            // compile duration and its exceptions skip the inner-exception scan below.
            BeginCompile(BLDoc);

            Loger.Info("**************Begin Compile*****************");
            Stopwatch sW = new Stopwatch();
            sW.Start();
            try
            {
                var executor = new CompileExecutor(cmpContext);

                executor.PrePackHandler();

                Codeplug codeplugImage = executor.Pack();

                PbaObject newPBA = new PbaObject();                

                // When SpecialHandlingOnCompileResult returns true, the image conversion and merge
                // are skipped, and newPBA is stored as it stands after that call.
                if (!executor.SpecialHandlingOnCompileResult(codeplugImage, newPBA))
                {
                    IshItemCollection codeplugItems = executor.ConvertImage2IshItemCollection(codeplugImage);
                    PbaObject pbaIn = cmpContext.SourcePBA;

                    // With a source PBA, the packed items are merged into that PBA's codeplug, so
                    // items the pack did not produce are kept. Without one, the new PBA holds only
                    // the packed items.
                    if (pbaIn != null)
                    {
                        //add/remove items
                        PostPackHandler(pbaIn.GetCodeplugInIshItemCollection(), codeplugItems, newPBA);
                    }
                    else
                    {
                        newPBA.SetCodeplug(codeplugItems);
                    }
                }

                cmpContext.packedPBA = newPBA;
            }
            catch (Exception ex)
            {
                // Walks down the inner-exception chain, starting below the caught exception
                // itself. The first CommonException with ErrorCode 160001 is thrown in place of
                // the outer exception. Example: ex -> A -> B, where B carries 160001: tempEx
                // becomes A (no match, A has an inner), then B (match), and B is thrown. If ex has
                // no inner exception, tempEx becomes null, the loop ends and ex is rethrown.
                Exception tempEx = ex;
                do
                {
                    tempEx = tempEx?.InnerException;
                    if ((tempEx as CommonException)?.ErrorCode == 160001)
                    {
                        throw tempEx;
                    }
                } while (tempEx?.InnerException != null);
                Trace.WriteLine("Exception when compiling: " + ex.Message);
                // No matching inner exception was found, so the original exception propagates
                // unchanged with its stack trace.
                throw;
            }
            finally
            {
                // Runs on success and on failure, so the end banner with elapsed seconds is logged
                // either way.
                sW.Stop();
                Loger.Info("**************End Compile in [" + sW.Elapsed.TotalSeconds + "s] *****************");
            }

            // Reached only when packing succeeded. It stamps the CP version, removes the virtual
            // fields and runs the family's PBA fixup on packedPBA.
            EndCompile(cmpContext.InputBLDOC, cmpContext.packedPBA);
        }

        /// <summary>
        /// Converts the source PBA's codeplug into one byte buffer per partition, keyed by the
        /// partition key cast to int, and hands that map to the overridable unpack step.
        /// </summary>
        private void DecompileAction(CompileContext cmpContext)
        {
            IshItemCollection Codeplug = cmpContext.SourcePBA.GetCodeplugInIshItemCollection();

            var formativeConvertor = new CodeplugFormatConverter();

            Dictionary<int, byte[]> radioPart = new Dictionary<int, byte[]>();
            var covertedPartitions = formativeConvertor.Convert(Codeplug);

            foreach (var item in covertedPartitions)
            {
                byte[] buff = item.Value.GetBuffer();
                radioPart.Add((int)item.Key, buff);
            }

            // Kept apart from the conversion above so subclasses can override only the unpack
            // part.
            DecompileAction_Internal(cmpContext, radioPart);
        }

        /// <summary>
        /// Runs the executor's pre-unpack handler, the unpack itself (honouring
        /// CheckFieldExistence) and the post-unpack handler, in that order. Subclasses can replace
        /// this step.
        /// </summary>
        protected virtual void DecompileAction_Internal(CompileContext cmpContext, Dictionary<int, byte[]> RadioPart)
        {
            try
            {
                var executor = new CompileExecutor(cmpContext);

                executor.PreUnpackHandler();

                executor.Unpack(RadioPart, cmpContext.CheckFieldExistence);

                executor.PostUnpackHandler();
            }
            catch (Exception ex)
            {
                Exception ie = ex.InnerException;
                // The exception is rethrown unchanged; the inner-exception read does not alter
                // what propagates.
                throw;
            }

            cmpContext.unpackedDOC = cmpContext.InputBLDOC;
        }


        #endregion

        #region Actions in CPD compile

        /// <summary>
        /// CompileTask.Run calls this for a CPDocument compile. The product family's BL loader
        /// builds a BL document from the context's MVOEntry, and that generated document is what
        /// PackCPDocument receives. The new PBA holds only the packed items, since no source PBA is
        /// merged on this path.
        /// </summary>
        private void CompileCPDocAction(CompileContext cmpContext)
        {
            Loger.Info("**************Begin Compile CPDocument*****************");
            Stopwatch sW = new Stopwatch();
            sW.Start();
            try
            {
                var executor = new CompileExecutor(cmpContext);

                var BLLoader = BLLoaderFactory.Instance.GetBlLoader(cmpContext.ProductFamily.Convert());
                var BLdoc = BLLoader.GenerateRadioSetAndVirtualOptionModel(cmpContext.MVOEntry);

                Codeplug codeplugImage =  executor.PackCPDocument(BLdoc);
                IshItemCollection codeplugItems = executor.ConvertImage2IshItemCollection(codeplugImage);

                PbaObject newPBA = new PbaObject();                

                newPBA.SetCodeplug(codeplugItems);

                cmpContext.packedPBA = newPBA;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Exception when compiling: " + ex.Message);
                throw;
            }
            finally
            {
                sW.Stop();
                Loger.Info("**************End Compile CPDocument in [" + sW.Elapsed.TotalSeconds + "s] *****************");
            }

            // EndCompileCPDoc takes the CP version from the context's CPDOC, not from the
            // generated BL document.
            EndCompileCPDoc(cmpContext.CPDOC, cmpContext.packedPBA);
        }


        private void ConvertPBAAction(CompileContext cmpContext)
        {
            IshItemCollection Codeplug = cmpContext.SourcePBA.GetCodeplugInIshItemCollection();

            var formativeConvertor = new CodeplugFormatConverter();

            Dictionary<int, byte[]> radioPart = new Dictionary<int, byte[]>();

            var covertedPartitions = formativeConvertor.Convert(Codeplug);

            foreach (var item in covertedPartitions)
            {
                byte[] buff = item.Value.GetBuffer();
                radioPart.Add((int)item.Key, buff);
            }

            try
            {
                var executor = new CompileExecutor(cmpContext);

                cmpContext.CPDOC = executor.ExportPBA2CPDoc(radioPart);
            }
            catch (Exception ex)
            {
                Exception ie = ex.InnerException;
                throw;
            }
        }
        #endregion

        #region Decompile
        /// <summary>
        /// Merges packed items into the original codeplug collection. Every original item whose key
        /// also appears in the packed set is removed, then all packed items are appended. Example:
        /// original {A, B, C} and packed {B, D} give {A, C} after the removal and {A, C, B, D}
        /// after AddRange. The merged collection becomes the PBA's codeplug.
        /// </summary>
        private void PostPackHandler(IshItemCollection orignalItems, IshItemCollection packItems, PbaObject pba)
        {
            foreach (var item in packItems)
            {
                if (orignalItems.ContainsHeader(item.Key))
                {
                    orignalItems.Remove(item.Key);
                }
            }
            orignalItems.AddRange(packItems);

            pba.SetCodeplug(orignalItems);
        }

 

        #endregion

        #region Compile

        /// <summary>
        /// The order matters. The document switches to construct mode, the model-tiered virtual CP
        /// fields are added, and only then does the packing-after-fixup run, so that fixup sees the
        /// virtual fields. The FixupService created here is not kept, so its messages are not read.
        /// </summary>
        private void BeginCompile(IBLDocument doc)
        {
            CompileServiceHelper.SwitchDocToConstructMode(doc);
            AddVirtualCPFieldsForCompile(doc);

            CompileServiceHelper.ExecutePackingAfterFixup(doc, new FixupService());
        }

        /// <summary>
        /// Writes the formatted CP version into the PBA and strips the virtual fields so the
        /// caller's document no longer holds them. The family-specific PBA fixup runs last.
        /// </summary>
        private void EndCompile(IBLDocument doc, PbaObject pba)
        {
            ProcessPBACPVersion(doc.ProductLine, doc.CodeplugVersion, pba);
            RemoveVirtualCPFields(doc);

            CompileManager compileManager = GetCompileManager(doc.ProductLine);
            compileManager.PBAData_Fixup_AfterCompile(doc.ProductLine, doc.CodeplugVersion, pba);
        }

        /// <summary>
        /// Replaces pba.CodeplugData.CPVersion with the string the family's compile manager formats
        /// from the document's version. CodeplugData must not be null.
        /// </summary>
        private void ProcessPBACPVersion(ProductFamily productFamily, string codeplugVersion, PbaObject pba)
        {
            CompileManager compileManager = GetCompileManager(productFamily);
            pba.CodeplugData.CPVersion = compileManager.FormatCPVersionStrInPBA(productFamily, codeplugVersion);
        }

        private void EndCompileCPDoc(ICPDocument doc, PbaObject pba)
        {
            ProcessPBACPVersion(doc.ProductFamily, doc.CodeplugVersion, pba);
        } 

        #endregion

        #region Decompile

        /// <summary>
        /// Validates the document structure and the PBA before touching the document, so invalid
        /// input throws before any virtual fields are added. The document switches to construct
        /// mode only after the full, untiered virtual field map has been added.
        /// </summary>
        private void BeginDecompile(IBLDocument doc, PbaObject pba, DeviceInfo devInfo, bool checkFieldExistence)
        {
            ValidateStructureOfBLDocument(doc);
            ValidatePBAAndObjectBlocks(doc.ProductLine, pba, devInfo, checkFieldExistence);

            AddVirtualCPFieldsForDecompile(doc);

            CompileServiceHelper.SwitchDocToConstructMode(doc);
        }

        /// <summary>
        /// Finishes an unpack. CodeplugVersion is taken from the PBA, then come the pre-unpack
        /// fixup, removal of virtual fields, applying the MVO, the family and generic unpack
        /// fixups, edit mode with full constraints, and the internal edit-mode fixup. The
        /// document's CP values are cleared last, after every fixup has used them. fixupSvr is
        /// shared by the pre-unpack and edit-mode fixups, while UnpackFixupHandling makes its own.
        /// </summary>
        private void EndDecompile(CompileContext context, PbaObject pba)
        {
            FixupService fixupSvr = new FixupService();

            IBLDocument unpackedDOC = context.unpackedDOC;

            // Assigned first so that every following fixup sees the version read from the PBA.
            unpackedDOC.CodeplugVersion = CompileUtility.GetPbaCPVersion(pba);

            Loger.Info("Executing pre unpacking fixup.");
            PreUnpackFixupHandling(fixupSvr, unpackedDOC);
            RemoveVirtualCPFields(unpackedDOC);

            Loger.Info("Applying MVO.");
            ApplyMVO(unpackedDOC, context.MVOEntry);

            Loger.Info("Executing unpacking fixup.");
            UnpackFixupHandling(context, unpackedDOC);

            Loger.Info("Executing all valid constraints.");
            CompileServiceHelper.SwitchUnpackedDocToEditModeWithFullConstraints(unpackedDOC);
            CompileServiceHelper.ExecuteInternalUnpackingFixupInEditMode(unpackedDOC, fixupSvr);

            // Runs after all fixups, because those may still need the unpacked CP values. The
            // using block disposes the visitor.
            using (ClearCPValueVisitor cpVisitor = new ClearCPValueVisitor())
            {
                unpackedDOC.Root.Accept(cpVisitor);
            }
        }

        /// <summary>
        /// Overridable hook. The default runs the generic pre-unpacking fixup with the shared
        /// FixupService.
        /// </summary>
        protected virtual void PreUnpackFixupHandling(FixupService fixupSvr, IBLDocument doc)
        {
            CompileServiceHelper.ExecutePreUnpackingFixup(doc, fixupSvr);
        }

        /// <summary>
        /// Overridable hook. The family's compile manager runs its own step with the context's
        /// callback service, then the generic unpacking fixup runs with a new FixupService.
        /// </summary>
        protected virtual void UnpackFixupHandling(CompileContext context, IBLDocument doc)
        {
            CompileManager compileManager = GetCompileManager(doc.ProductLine);
            compileManager.PreUnpackFixupHandling(doc, context.CallbackService);

            CompileServiceHelper.ExecuteUnpackingFixup(doc, new FixupService());
        }

        #endregion

        #region Virtual field
        /// <summary>
        /// Unpack variant. It uses the full map with no model tiering, and both the add and the
        /// reference-init visitors walk the tree with AcceptStructureOnly only.
        /// </summary>
        private void AddVirtualCPFieldsForDecompile(IBLDocument doc)
        {
            VirtualCPFieldMap vCPFieldMap = GetVirtualCPFieldMap(doc);
            using (AddVirtualCPNodeVisitor addVisitor = new AddVirtualCPNodeVisitor(vCPFieldMap))
            {
                doc.Root.AcceptStructureOnly(addVisitor);
            }

            using (InitVirtuslCPRefFldVisitor visitor =
                new InitVirtuslCPRefFldVisitor(vCPFieldMap, GetCompileManager(doc.ProductLine)))
            {
                doc.Root.AcceptStructureOnly(visitor);
            }
        }

        /// <summary>
        /// Compile variant. The map is first filtered by the document's model tiering. Nodes are
        /// added with a full Accept, references are initialized by a structure-only pass and then a
        /// full pass, and default values are set last, so the newly added nodes get them.
        /// </summary>
        private void AddVirtualCPFieldsForCompile(IBLDocument doc)
        {
            VirtualCPFieldMap vCPFieldMap = GetVirtualCPFieldMap(doc);

            var modelTiering = GetModelTiering(doc);
            var tieredMap = vCPFieldMap.ApplyTiering(modelTiering);
            using (AddVirtualCPNodeVisitor addVisitor = new AddVirtualCPNodeVisitor(tieredMap))
            {
                doc.Root.Accept(addVisitor);
            }

            using (InitVirtuslCPRefFldVisitor visitor =
                new InitVirtuslCPRefFldVisitor(tieredMap, GetCompileManager(doc.ProductLine)))
            {
                doc.Root.AcceptStructureOnly(visitor);
                doc.Root.Accept(visitor);
            }

            using (SetDefValue4VirtualCPFldVisitor defValueVisitor = 
                new SetDefValue4VirtualCPFldVisitor(tieredMap))
            {
                doc.Root.Accept(defValueVisitor);
            }
        }

        /// <summary>
        /// Derives an MVO entry from the document itself and builds the tiering for the Compile
        /// action type from the family, the document and that entry.
        /// </summary>
        private static IModelTiering GetModelTiering(IBLDocument doc)
        {
            var mvOEntry = CompileServiceHelper.GenerateMVOEntryFromBLDocument(doc);
            var tiering = ModelTieringUtility.CreateInstance(doc.ProductLine.Convert(), doc, mvOEntry, ActionTypes.Compile);
            return tiering;
        }

        /// <summary>
        /// Uses the untiered map, so it covers every mapped field whether or not tiering limited
        /// what was added. Two separate visitor instances run, one through Accept and one through
        /// AcceptStructureOnly.
        /// </summary>
        protected void RemoveVirtualCPFields(IBLDocument doc)
        {
            VirtualCPFieldMap vCPFieldMap = GetVirtualCPFieldMap(doc);

            using (RemoveVirtualCPNodeVisitor removevisitor = new RemoveVirtualCPNodeVisitor(vCPFieldMap))
            {
                doc.Root.Accept(removevisitor);
            }

            using (RemoveVirtualCPNodeVisitor removevisitor = new RemoveVirtualCPNodeVisitor(vCPFieldMap))
            {
                doc.Root.AcceptStructureOnly(removevisitor);
            }
        } 
        #endregion

        protected void ApplyMVO(IBLDocument doc, MVOEntry mvoEntry)
        {
            CompileManager compileManager = GetCompileManager(doc.ProductLine);
            compileManager.ProcessAppLicense(doc.ProductLine, mvoEntry);

            var mvoFeatureHanlder = MVOHandlerFactory.Instance().GetMvoHanlder(doc.ProductLine.Convert());
            mvoFeatureHanlder.ApplyMVO(doc, mvoEntry, ActionTypes.Decompile);
        }

        #region Validation
        /// <summary>
        /// Throws a SystemException LegacyCommonException when the structure visitor reports
        /// failure. The using block still disposes the visitor when that exception leaves the
        /// block.
        /// </summary>
        private void ValidateStructureOfBLDocument(IBLDocument doc)
        {
            using (ValidateBLDocStructureVisitor visitor = new ValidateBLDocStructureVisitor())
            {
                doc.Root.Accept(visitor);

                if (visitor.Passed == false)
                {
                    throw new LegacyCommonException(CommonErrorCode.SystemException, "Invalid structure of BLDocument");
                }
            }
        }

        /// <summary>
        /// Rejects a PBA whose CodeplugData or CPVersion is null. It then checks that the version
        /// derived from the PBA is supported for unpacking, and runs the family's PBA fixup before
        /// unpacking with the layout's block parameters. Public callers such as
        /// GenerateMVOEntryFromPBA and ExtractFieldValueFromPBA therefore also trigger that fixup.
        /// </summary>
        private void ValidatePBAObject(ProductFamily productFamily, PbaObject pba)
        {
            if (pba.CodeplugData == null || pba.CodeplugData.CPVersion == null)
            {
                throw new LegacyCommonException(CommonErrorCode.SystemException, "Invalid PBA");
            }

            string cpVersion = CompileUtility.GetPbaCPVersion(pba);
            ValidateCPVersion(productFamily, cpVersion);

            Dictionary<int, BlockParamData> cpLayout = CompileMetadataServiceSingleton.Instance.CPLayout.GetBlockParamDataFromCPLayout(productFamily, cpVersion, String.Empty);
            CompileManager compileManager = GetCompileManager(productFamily);
            compileManager.PBAData_Fixup_BeforeUnpacking(productFamily, pba, cpLayout);
        }

        /// <summary>
        /// The PBA checks always run. The block-presence check runs only when checkFieldExistence
        /// is true and the raw CPVersion is supported for compiling, and it shares the
        /// CallbackService created here.
        /// </summary>
        private void ValidatePBAAndObjectBlocks(ProductFamily productFamily, PbaObject pba, DeviceInfo devInfo, bool checkFieldExistence = true)
        {
            CallbackService callbackService = new CallbackService(productFamily);

            ValidatePBAObject(productFamily, pba);

            if (checkFieldExistence)
            {
                // Validate the codeplug data only if the CP version is supported
                // otherwise we cannot perform EntityModel validation
                if (GetCompileManager(productFamily).IsSupportedCPVersionForCompile(productFamily, pba.CodeplugData.CPVersion, callbackService))
                {
                    ValidateCodeplugData(productFamily, pba, callbackService, devInfo);
                }
            }
        }

        /// <summary>
        /// Builds the MVO entry from the PBA, fetches the layout's list of block types that must be
        /// present, and strikes off each type found in any partition. The compile manager then
        /// judges what is left. An exception is thrown only when the manager returns false and the
        /// list still has entries. Example: required [10, 20] and the PBA holds type 10, so [20] is
        /// left; if the manager returns false, the message lists "20".
        /// </summary>
        private void ValidateCodeplugData(ProductFamily productFamily, PbaObject pba, ICallbackService cbService, DeviceInfo devInfo)
        {
            CompileManager cm = GetCompileManager(productFamily);

            // Build entity model from PBA object
            MVOEntry entryModel = cm.BuildMVOEntryFromPBA(productFamily, pba, cbService, devInfo);

            // Get block types list that must contain at least one block.
            // The list may be empty.
            List<int> blockTypeListMustContainOne = CompileMetadataServiceSingleton.Instance.CPLayout.GetBlockTpyeListMustContainOne(entryModel.Productfamily, entryModel.Version.ToString(), entryModel.IDString);

            // Check that atleast one of the block exists in the PBA
            foreach (DataPartition partition in pba.CodeplugData.DataPartitions)
            {
                foreach (DataBlock block in partition.DataBlocks)
                {
                    // List.Remove deletes one occurrence per matching block found, so a type
                    // listed twice needs two matching blocks before it is fully cleared.
                    if (blockTypeListMustContainOne.Contains(block.BlockType))
                    {
                        // Remove the block from the list because we found
                        // it in the PBA.
                        blockTypeListMustContainOne.Remove(block.BlockType);
                    }
                }
            }

            // If there are any left blocks in the list then check 
            // whether some missing blocks can be bypassed.
            if (!cm.ValidateCodeplugBlockType(productFamily, blockTypeListMustContainOne, pba, cbService))
            {
                //RF hook can hide a missing block, preventing the exception from being thrown.
                bool findInvisibleMissingBlock = blockTypeListMustContainOne.Any();
                // The list is checked after the manager call, so any entries the manager removed
                // no longer count. A false result with an empty list throws nothing.
                if (findInvisibleMissingBlock)
                {
                    throw new LegacyCommonException(CommonErrorCode.SystemException,
                                                                string.Format("Some blocks are missing. Product family: {0}. List of the missing block types: {1}.",
                                                                productFamily, string.Join(", ", blockTypeListMustContainOne)));
                }
            }
        }

        private void ValidateCPVersion(ProductFamily productFamily, string cpVersion)
        {
            CompileManager compileManager = GetCompileManager(productFamily);
            if (!compileManager.IsSupportedCPVersionForDecompile(productFamily, cpVersion, new CallbackService(productFamily)))
            {
                throw new LegacyCommonException(CommonErrorCode.UnsupportedCodeplugVersion,
                                                            string.Format("Codeplug version {0} is not supported for the {1} family.", cpVersion, productFamily));
            }
        }

        /// <summary>
        /// Checks the document's CodeplugVersion against the compile version list and throws
        /// InvalidDocuementCodeplugVersionToCompile without a message when it is not supported.
        /// </summary>
        private void ValidateBLDocument(IBLDocument doc)
        {
            if (!GetCompileManager(doc.ProductLine).IsSupportedCPVersionForCompile(doc.ProductLine, doc.CodeplugVersion, new CallbackService(doc.ProductLine)))
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidDocuementCodeplugVersionToCompile);
            }
        } 
        #endregion

        #region Get objects
        /// <summary>
        /// Looks the manager up through the RF handler service on every call; nothing is cached
        /// here.
        /// </summary>
        internal CompileManager GetCompileManager(ProductFamily productFamily)
        {
            return IRFHandlerServiceFactory.Instance.GetRFHandlerService(productFamily).GetCompileManager();
        }

        /// <summary>
        /// Reads the product line's virtual CP field map from the compile settings service. The add
        /// and remove paths both call this, so they work from the same source map.
        /// </summary>
        private VirtualCPFieldMap GetVirtualCPFieldMap(IBLDocument doc)
        {
            return CompileMetadataServiceSingleton.Instance.GetCompileSettingService(doc.ProductLine).GetVirtualCPFieldMap();
        }
        #endregion

        #region MVOEntry
        /// <summary>
        /// Creates a CallbackService for the family when none is given. CommonException passes
        /// through unchanged, and any other exception is wrapped as
        /// SpellCheckCodeplugDataErrorForCompile with the original as the inner exception.
        /// </summary>
        private MVOEntry GenerateMVOEntryFromPBA_Internal(PbaObject pba, ProductFamily productFamily, ICallbackService service, DeviceInfo devInfo)
        {
            try
            {
                if (service == null)
                {
                    service = new CallbackService(productFamily);
                }

                var mvo = GetCompileManager(productFamily).BuildMVOEntryFromPBA(productFamily, pba, service, devInfo);
                return mvo;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SpellCheckCodeplugDataErrorForCompile, ex);
            }
        }

        /// <summary>
        /// Same pattern as the PBA variant, but the compile manager builds the entry from the
        /// CPDocument and the default service uses the document's family.
        /// </summary>
        private MVOEntry GenerateMVOEntryFromCPDocument(ICPDocument doc, ICallbackService service = null)
        {
            try
            {
                if (service == null)
                {
                    service = new CallbackService(doc.ProductFamily);
                }
                return GetCompileManager(doc.ProductFamily).BuildMVOEntryFromCPDocument(doc, service);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SpellCheckCodeplugDataErrorForCompile, ex);
            }
        }
        #endregion

        #region SpellCheck
        /// <summary>
        /// An exception from the callback becomes a single ERROR message with a null item and
        /// SYSTEM_EXCEPTION instead of propagating, so SpellCheck still runs its second callback
        /// and still builds the result.
        /// </summary>
        private void ExecuteCompileCallbackForSpellCheck(ExecuteCallbackFunc callback, IBLDocument doc, FixupService msgSender, SpellCheckResult result)
        {
            try
            {
                callback(doc, msgSender);
            }
            catch (Exception e)
            {
                Trace.WriteLine("SpellCheck exception: " + e.Message);

                CPSMessage message = new CPSMessage(null, MessageLevel.ERROR, CPSErrorCodes.SYSTEM_EXCEPTION);

                result.ResultItems.Add(message);
            }
        }

        #endregion

        #region ICompileService implementation
        /// <summary>
        /// Puts the document into spelling edit mode, then runs the packing fixup and the compile
        /// validator with one FixupService that carries the exportXPBA flag and gathers messages
        /// from both. The timing is logged in finally. GenerateInvalidItems must run after both
        /// callbacks so that their messages are included.
        /// </summary>
        public SpellCheckResult SpellCheck(IBLDocument doc, bool exportXPBA = false)
        {
            SpellCheckResult result = new SpellCheckResult();
            result.ResultItems = new List<CPSMessage>();

            Loger.Info("**************Begin SpellCheck*****************");
            Stopwatch spellcheckProcess = new Stopwatch();
            spellcheckProcess.Start();

            DocumentFactorySingleTon.Factory.BeginEditSpellingDocument(doc);

            FixupService fixupSvr = new FixupService();
            fixupSvr.AddFixupFlag("exportXPBA", exportXPBA);
            try
            {
                ExecuteCompileCallbackForSpellCheck(CompileServiceHelper.ExecutePackingFixup, doc, fixupSvr, result);
                ExecuteCompileCallbackForSpellCheck(CompileServiceHelper.ExecuteCompileValidator, doc, fixupSvr, result);
            }
            finally
            {
                spellcheckProcess.Stop();
                Loger.Info("**************End SpellCheck in [" + spellcheckProcess.Elapsed.TotalSeconds + "s] *****************");
            }

            GenerateInvalidItems(doc, result, fixupSvr);

            result.Document = doc;

            return result;
        }

        /// <summary>
        /// Compile BL Document to PBA
        /// </summary>
        /// <param name="doc">BL Document</param>
        public PbaObject Compile(IBLDocument doc, PbaObject pba = null, bool runSpellCheck = true)
        {
            // The public overload always compiles with CompileFormat.Normal.
            return Compile(doc, pba, CompileFormat.Normal, runSpellCheck);
        }

        public string Compile2XML(IBLDocument doc)
        {
            return null;
        }

        /// <summary>
        /// Compile BL Document to PBA
        /// </summary>
        /// <param name="doc">BL Document</param>
        private PbaObject Compile(IBLDocument doc, PbaObject pba, CompileFormat compileFormat, bool runSpellCheck)
        {
            ValidateBLDocument(doc);

            // Spell checking is skipped when runSpellCheck is false or when
            // GlobalConst.TestCategories is SkipSpellCheck.
            if (runSpellCheck && GlobalConst.TestCategories != TestCategory.SkipSpellCheck)
            {
                //Perform spell check first to avoid any exception in code plug packing
                SpellCheckResult result = SpellCheck(doc, true);
                // A failed check throws with details from the first ERROR item: its item name, or
                // null when it has no Item, and its message code as an invariant integer string
                // plus the enum name. If no item is an ERROR, a plain SpellCheckFailed is thrown.
                if (!result.Passed)
                {
                    CPSMessage firstError = result.ResultItems?.FirstOrDefault(i => i.MessageLevel == MessageLevel.ERROR);
                    if (firstError != null)
                    {
                        throw new LegacyCommonException(new CommonExceptionData((int)CommonErrorCode.SpellCheckFailed, CommonErrorCode.SpellCheckFailed.ToString(), firstError.Item?.Name, ((int)firstError.MsgCode).ToString(NumberFormatInfo.InvariantInfo), firstError.MsgCode.ToString()));
                    }
                    else
                    {
                        throw new LegacyCommonException(CommonErrorCode.SpellCheckFailed);
                    }
                }
            }
            // For CAM1 the result is an empty PbaObject; nothing is packed, and validation and
            // spell checking have already run.
            if (doc.ProductLine == ProductFamily.CAM1)
            {
                return new PbaObject(); ;
            }
            CompileContext context = null;
            try
            {
                var mvoEntry = CompileServiceHelper.GenerateMVOEntryFromBLDocument(doc);
                context = new CompileContext(doc, pba, CompileActivity.Compile, mvoEntry);

                context.CompileFormat = compileFormat;
                CompileTask.Run(context, CompileAction);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.AddRadioItemException, ex);
            }
            // Filled by CompileAction through the context.
            return context.packedPBA;
        }

        /// <summary>
        /// Keeps doc.IsUnpacking true for the whole run and resets it in finally, even on failure.
        /// Validation and virtual-field setup come before the context is built. The MVO entry and
        /// security partition version are derived from the PBA with the context's callback service
        /// before the unpack runs. CommonException and Cps2Exception are logged and rethrown, and
        /// anything else becomes SpellCheckCodeplugDataError.
        /// </summary>
        public IBLDocument Decompile(IBLDocument doc, PbaObject pba, DeviceInfo devInfo, bool checkFieldExistence = true)
        {
            CompileContext context = null;

            Loger.Info("**************Begin Decompile*****************");

            try
            {
                doc.IsUnpacking = true;

                BeginDecompile(doc, pba, devInfo, checkFieldExistence);

                context = new CompileContext(doc, pba, CompileActivity.Decompile, null, null, devInfo, checkFieldExistence);
                context.MVOEntry = GenerateMVOEntryFromPBA_Internal(pba, doc.ProductLine, context.CallbackService, devInfo);
                context.SecurityPartitionVersion = GetCompileManager(doc.ProductLine).GetSecurityPartitionVersion(doc.ProductLine, pba, devInfo, context.CallbackService);

                CompileTask.Run(context, DecompileAction);

                EndDecompile(context, pba);
            }
            catch (CommonException ex)
            {
                Loger.Error(ex, "Unpack CompileService Exception");
                throw;
            }
            catch (Cps2Exception ex)
            {
                Loger.Error(ex, "Unpack CompileService Exception");
                throw;
            }
            catch (Exception ex)
            {
                Loger.Error(ex, "Unpack CompileService Exception");
                throw new LegacyCommonException(CommonErrorCode.SpellCheckCodeplugDataError, ex);
            }
            finally
            {
                doc.IsUnpacking = false;
                Loger.Info("**************End Decompile*****************");
            }

            // The same object as the doc argument, populated by the unpack and fixups.
            return context.unpackedDOC;
        }

        /// <summary>
        /// The MVO entry comes from the original PBA only when both original_Pba and
        /// original_DeviceInfo are given; that path goes through GenerateMVOEntryFromPBA, which
        /// validates the PBA first. If either one is missing, the entry is built from the
        /// CPDocument instead.
        /// </summary>
        public PbaObject Compile(ICPDocument doc, PbaObject original_Pba, DeviceInfo original_DeviceInfo)
        {
            CompileContext context = null;
            try
            {
                context = new CompileContext(doc, CompileActivity.Compile);
                //if original pba data available , ignore mac, apply it to cpdoc compiling
                if (original_Pba != null && original_DeviceInfo != null)
                {
                    context.MVOEntry = GenerateMVOEntryFromPBA(original_Pba, context.ProductFamily, original_DeviceInfo);
                }
                else
                {
                    context.MVOEntry = GenerateMVOEntryFromCPDocument(doc, context.CallbackService);
                }

                CompileTask.Run(context, CompileCPDocAction);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.AddRadioItemException, ex);
            }
            return context.packedPBA;
        }

        public ICPDocument Decompile(ProductFamily productFamily, PbaObject pba, DeviceInfo devInfo)
        {
            try
            {
                ValidatePBAAndObjectBlocks(productFamily, pba, devInfo);

                CompileContext context = null;
                context = new CompileContext(productFamily, pba, CompileActivity.Decompile, GenerateMVOEntryFromPBA_Internal(pba, productFamily, null, devInfo));
                context.CPLayoutVersion = CompileUtility.GetPbaCPVersion(pba);
                context.ProductFamily = productFamily;
                CompileTask.Run(context, ConvertPBAAction);

                return context.CPDOC;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SpellCheckCodeplugDataErrorForCompile, ex);
            }
        }

        public string ConvertPBA2XML(PbaObject pba, ProductFamily productFamily, DeviceInfo devInfo)
        {
            try
            {
                var cpDocument = Decompile(productFamily, pba, devInfo);
                using (ExportCPDoc2XMLVisitor visitor = new ExportCPDoc2XMLVisitor())
                {
                    cpDocument.AcceptWithSortedItems(visitor, null);
                    return visitor.CPXML;
                }
            }
            catch (CommonException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SpellCheckCodeplugDataErrorForCompile, ex);
            }
        }

        /// <summary>
        /// Validation runs first, which includes the family's pre-unpacking PBA fixup. Only then is
        /// the entry built, with a new CallbackService.
        /// </summary>
        public MVOEntry GenerateMVOEntryFromPBA(PbaObject pba, ProductFamily productFamily, DeviceInfo devInfo)
        {
            ValidatePBAObject(productFamily, pba);
            return GenerateMVOEntryFromPBA_Internal(pba, productFamily, null, devInfo);
        }

        /// <summary>
        /// Each entry pairs a block type with (size, count). Only the first parameter of each
        /// layout block is examined. Indexing an empty parameter list throws, and the catch wraps
        /// that error. Block kinds other than list and composite add nothing.
        /// </summary>
        public List<KeyValuePair<int, KeyValuePair<int, int>>> GetDynamicBlockSizeList(ProductFamily productFamily, string version)
        {
            List<KeyValuePair<int, KeyValuePair<int, int>>> list = new List<KeyValuePair<int, KeyValuePair<int, int>>>();

            try
            {
                var cpLayoutService = CompileMetadataServiceSingleton.Instance.CPLayout;
                var layout = cpLayoutService.GetCPLayout(productFamily, version, null);

                foreach (CPLPartition partition in layout.PartitionList)
                {
                    CompileManager cm = GetCompileManager(productFamily);
                    int partitionType = cm.GetPartitionValueByName(productFamily, partition.Type.ToString());

                    foreach (CPLBlock block in partition.CPLBlockList)
                    {
                        if (block.CPBlkParamList[0] is CPLListBlock)
                        {
                            CPLListBlock listBlk = block.CPBlkParamList[0] as CPLListBlock;
                            // A list block's header type is reported, with count 0, only when its
                            // minimum and maximum block counts differ.
                            if (block.CPBlkParamList[0].MinBlockNum != block.CPBlkParamList[0].MaxBlockNum)
                            {
                                list.Add(new KeyValuePair<int, KeyValuePair<int, int>>(listBlk.IshType, new KeyValuePair<int, int>(listBlk.headerDataAreaSize, 0)));
                            }

                            // The listlet entry is always added. Its size is listEntrySize + 8,
                            // and its count is ListCapacity / ListletCapacity with integer
                            // division, for example 100 / 30 gives 3.
                            list.Add(new KeyValuePair<int, KeyValuePair<int, int>>(listBlk.ListLetType, new KeyValuePair<int, int>(listBlk.listEntrySize + 8, listBlk.ListCapacity / listBlk.ListletCapacity)));
                        }
                        else if (block.CPBlkParamList[0] is CPLCompositeBlock)
                        {
                            // A composite block is reported with its BlockSize and count 0 only
                            // when its block count can vary.
                            if (block.CPBlkParamList[0].MinBlockNum != block.CPBlkParamList[0].MaxBlockNum)
                            {
                                list.Add(new KeyValuePair<int, KeyValuePair<int, int>>(block.CPBlkParamList[0].IshType, new KeyValuePair<int, int>(block.CPBlkParamList[0].BlockSize, 0)));
                            }
                        }
                    }
                }

                return list;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SpellCheckCodeplugDataErrorForCompile, ex);
            }
        }

        /// <summary>
        /// Runs the full PBA validation, including the pre-unpacking fixup, then the family's
        /// callback service extracts the values of the named field.
        /// </summary>
        public List<ICPFieldData> ExtractFieldValueFromPBA(ProductFamily productFamily, PbaObject pba, string fieldName, DeviceInfo devInfo)
        {
            ValidatePBAObject(productFamily, pba);

            CallbackService cbService = new CallbackService(productFamily);

            return cbService.ExtractFieldValueFromPBA(productFamily, pba, fieldName, devInfo);
        }

        /// <summary>
        /// Lists one DataBlockType per layout block, from its first parameter's IshType, and a
        /// second one for list blocks using ListLetType. The partition value is narrowed to byte
        /// and the block types to ushort.
        /// </summary>
        public List<DataBlockType> GetDataBlockTypeList(ProductFamily productFamily, BLVersion blVersion)
        {
            try
            {
                List<DataBlockType> blockTypesOfBlocks = new List<DataBlockType>();

                var cpLayoutService = CompileMetadataServiceSingleton.Instance.CPLayout;
                var layout = cpLayoutService.GetCPLayout(productFamily, blVersion.ToString(), null);

                foreach (CPLPartition partition in layout.PartitionList)
                {
                    CompileManager cm = GetCompileManager(productFamily);
                    byte partitionType = (byte)cm.GetPartitionValueByName(productFamily, partition.Type.ToString());

                    foreach (CPLBlock block in partition.CPLBlockList)
                    {
                        blockTypesOfBlocks.Add(new DataBlockType(partitionType, (ushort)block.CPBlkParamList[0].IshType));

                        if (block.CPBlkParamList[0] is CPLListBlock)
                        {
                            blockTypesOfBlocks.Add(new DataBlockType(partitionType, (ushort)(block.CPBlkParamList[0] as CPLListBlock).ListLetType));
                        }
                    }
                }

                return blockTypesOfBlocks;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.CodeplugDataError, ex);
            }
        }

        /// <summary>
        /// A null document, or a null PBA from Compile, yields -1. Otherwise the document is fully
        /// compiled, spell check included, and LegthInBits is summed over every block of every
        /// partition, so the total is in bits.
        /// </summary>
        public int GetCodeplugImageSize(IBLDocument doc)
        {
            try
            {
                if (doc == null)
                {
                    return -1;
                }

                int totalSize = 0;

                PbaObject pba = Compile(doc);
                if (pba == null)
                {
                    return -1;
                }
                foreach (DataPartition partition in pba.CodeplugData.DataPartitions)
                {
                    foreach (DataBlock block in partition.DataBlocks)
                    {
                        totalSize += block.LegthInBits;
                    }
                }

                return totalSize;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.SpellCheckCodeplugDataErrorForCompile, ex);
            }
        }

        public List<ValidationFieldsItem> PopulateValidationFields(List<ValidationInformation> ValidationInfoList, ProductFamily productFamily, PbaObject Pba, DeviceInfo devInfo)
        {
            try
            {
                List<ValidationFieldsItem> validationItemList = new List<ValidationFieldsItem>();

                if (!ValidationInfoList.Any() || Pba == null)
                {
                    return validationItemList;
                }

                var mvoEntry = GenerateMVOEntryFromPBA_Internal(Pba, productFamily, null, devInfo);
                CompileContext cmpContext = new CompileContext(null, Pba, CompileActivity.Decompile, mvoEntry);
                cmpContext.CPLayoutVersion = CompileUtility.GetPbaCPVersion(Pba);
                cmpContext.ProductFamily = productFamily;
                var executor = new CompileExecutor(cmpContext);

                foreach (var validationItem in ValidationInfoList)
                {
                    try
                    {
                        List<ValidationField> tempValidateFieldComp = executor.GetValidateFieldFromPBA(Pba, validationItem);
                        
                        foreach (ValidationField tempValidation in tempValidateFieldComp)
                        {
                            // Each returned field takes the BypassMissing setting of the request
                            // that produced it.
                            tempValidation.BypassMissing = validationItem.BypassMissing;
                        }

                        ValidationFieldsItem vldationFields = new ValidationFieldsItem()
                        {
                            Name = validationItem.Name,
                            validationFieldList = tempValidateFieldComp
                        };
                        validationItemList.Add(vldationFields);
                    }
                    catch (Exception ie)
                    {
                        Exception innerException = ie.InnerException;
                        // The exception is rethrown unchanged, so the first failing request ends
                        // the whole call and no partial list is returned.
                        throw;
                    }
                }

                return validationItemList;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.CodeplugDataError, ex);
            }
        }

        /// <summary>
        /// Checks cpV against the family's supported versions from PFVersionMap, independent of the
        /// compile managers.
        /// </summary>
        public bool IsSupportedCPVersion(ProductFamily productFamily, string cpV)
        {
            var supportedList = PFVersionMap.Instance.GetSupportedVersions(productFamily);
            return CallbackService.IsSupportedCPVersion(supportedList, cpV);
        }

        public string GetMinimalSupportedCPVersion(ProductFamily productFamily)
        {
            return CompileServiceHelper.GetMinimalSupportedVersion(productFamily);
        }
        #endregion

        /// <summary>
        /// Performs no work; nothing here has to be called before other members are used.
        /// </summary>
        public void Init()
        {

        }

        /// <summary>
        /// Builds a Compile context with no PBA whose MVO entry comes from the family's MVO handler
        /// for this document, then lets the executor read the CP value at FieldPath.
        /// </summary>
        public object GetFieldCPValueFromBLDocument(IBLDocument Doc, string FieldPath)
        {
            CompileContext cmpContext = new CompileContext(Doc, null, CompileActivity.Compile, null);
            var mvoHandler = MVOHandlerFactory.Instance().GetMvoHanlder(Doc.ProductLine.Convert());
            cmpContext.MVOEntry = mvoHandler.GetMVOEntryFromBLDocument(Doc);
            var executor = new CompileExecutor(cmpContext);
            return executor.GetFieldCPValueFromBLDocument(Doc, FieldPath);
        }

        public byte[] GetBlockDataFromFieldList(List<KeyValuePair<string, object>> FieldList, ProductFamily productFamily, string cpLayoutVersion)
        {
            //validate cpversion from the caller side.
            ValidateCPVersion(productFamily, cpLayoutVersion);

            CompileContext cmpContext = new CompileContext(null, null, CompileActivity.Compile, null);
            cmpContext.CPLayoutVersion = cpLayoutVersion;
            cmpContext.ProductFamily = productFamily;
            var executor = new CompileExecutor(cmpContext);
            return executor.GetBlockDataFromFieldList(FieldList, productFamily, cpLayoutVersion);
        }

        /// <summary>
        /// Same setup as GetBlockDataFromFieldList. The executor decodes fieldName from the block
        /// bytes starting at Blockoffset.
        /// </summary>
        public ICPFieldData GetFieldValueFromBlockData(byte[] block, string fieldName, int Blockoffset, ProductFamily productFamily, string cpLayoutVersion)
        {
            ValidateCPVersion(productFamily, cpLayoutVersion);

            CompileContext cmpContext = new CompileContext(null, null, CompileActivity.Compile, null);
            cmpContext.CPLayoutVersion = cpLayoutVersion;
            cmpContext.ProductFamily = productFamily;
            var executor = new CompileExecutor(cmpContext);
            return executor.GetFieldValueFromBlock(block, fieldName, Blockoffset, productFamily, cpLayoutVersion);
        }

        public List<string> GetSynchronizationBlockList(ProductFamily productFamily, PbaObject pba, string blockName)
        {
            CompileContext cmpContext = new CompileContext(null, pba, CompileActivity.Decompile, null);
            cmpContext.ProductFamily = productFamily;
            var executor = new CompileExecutor(cmpContext);
            return executor.GetSynchronizationBlockList(blockName);
        }

        /// <summary>
        /// Same minimal context as GetSynchronizationBlockList; the executor maps the numeric block
        /// type to its name.
        /// </summary>
        public string GetBlockNameByType(ProductFamily productFamily, PbaObject pba, int BlockType)
        {
            CompileContext cmpContext = new CompileContext(null, pba, CompileActivity.Decompile, null);
            cmpContext.ProductFamily = productFamily;
            var executor = new CompileExecutor(cmpContext);
            return executor.GetBlockNameByType(BlockType);
        }

        /// <summary>
        /// Converts the whole PBA to XML, then scans every FIELD element at any depth for the first
        /// one whose Name attribute matches exactly, case included. Returns its Value attribute, or
        /// an empty string when no element matches.
        /// </summary>
        [Obsolete]
        public string GetFieldFromPBAbyName(PbaObject pba, ProductFamily productFamily, string FieldName, DeviceInfo devInfo)
        {
            string FieldValue = string.Empty;
            string pbaxml = ConvertPBA2XML(pba, productFamily, devInfo);
            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(pbaxml);
            string xpath = "//FIELD";
            XmlNode node = null;
            foreach (XmlNode candidate in xDoc.SelectNodes(xpath))
            {
                if (candidate.Attributes?["Name"]?.Value == FieldName)
                {
                    node = candidate;
                    break;
                }
            }
            if (node != null)
            {
                FieldValue = node.Attributes["Value"].Value;
            }
            return FieldValue;
        }

        /// <summary>
        /// Reads a Codeplug image from the file and turns it into Ish items using the layout for
        /// version. The resulting PBA's CPVersion is then set to oldVersion, so the items follow
        /// one layout version while the PBA carries the other.
        /// </summary>
        public PbaObject ConverterPba(string filePath, string version, string oldVersion, ProductFamily productFamily)
        {
            Codeplug codePlugImg = CompileServiceHelper.GetCodePlugforByteArrayFile(filePath, false);
            CompileContext cmpContext = new CompileContext(null, null, CompileActivity.Compile, null);
            cmpContext.CPLayoutVersion = version;
            cmpContext.ProductFamily = productFamily;
            var executor = new CompileExecutor(cmpContext);

            IshItemCollection pbaIsh = executor.ConvertImage2IshItemCollection(codePlugImg);
            PbaObject CPDoc = new PbaObject();
            CPDoc.SetCodeplug(pbaIsh);
            CPDoc.CodeplugData.CPVersion = oldVersion;

            return CPDoc;
        }
    }
}
