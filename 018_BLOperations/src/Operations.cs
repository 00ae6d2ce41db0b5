using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using BL.Core.Service;
using BL.Core.Interface;
using BL.Operations.Interface;
using BL.Operations.Interfaces;
using BL.Compile.Interface;
using BL.Compile.Service;
using Configuration = Pritatro.CommonCPS.Server.EntityModel.Configuration;
using BL.Core;
using BL.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using EmModelDataModelVersions = Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Constructor.Interface.Object;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ConfigurationArgs;
using BL.Constructor.Interface;
using BL.Compile.Service.Interface;
using DBNodeDataModels = Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using Pritatro.Common.RadioSyncAlgorithm;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.Communication.CommonUtil;
using BL.Operations.Utility;
using BL.DBUpgrade;
using BL.DBNodeOperation;
using System.IO;
using System.IO.Compression;
using BL.PackageProcessor;
using BL.PackageProcessor.FW;
namespace BL.Operations
{
    /// <summary>
    /// Its only instance field is the cached utility reference, and the two static flags are
    /// read-only. Several members reach other operations through OperationFactory.Instance instead
    /// of through this object, so those calls run on whatever implementation that factory supplies.
    /// </summary>
    public class Operations : IOperations, IPackageOperation, IConstructorOperations, IEditor, ICompileOperation, ISyncData, ISaveOperaton, IDBUpgradeOperations
    {
        readonly private IBLOperationInternalUtility _blOperationInternalUtility = BLOperationInternalUtility.Instance();

        /// <summary>
        /// Runs the internal spell check over the whole document. Any exception from the check is
        /// rethrown through ConvertToCommonException with the spell-check error code.
        /// </summary>
        public SpellCheckResult SpellCheck(IBLDocument doc, MVOEntry mvoEntry = null)
        {
            try
            {
                return BLOperationInternalUtility.Instance().SpellCheck(doc);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BLOperos_SpellCheckIsError, ex);
            }
        }

        /// <summary>
        /// Basing CpType and the ValidationInfo, the Fields (eg. CPTYPE,APP_REV_MAJOR,CHANNEL_SPEC_MASK and so on) of the Validate will be filled
        /// </summary>
        /// <param name="validationInformationList">list of ValidationInformation </param>
        /// <param name="productFamily">the ProductFamilyType of the product</param>
        /// <param name="Pba">the PbaObject</param>		
        /// <returns>list of the ValidationInfo. </returns>
        public IList<ValidationFieldsItem> PopulateValidationFields(List<ValidationInformation> validationInformationList, ProductFamily productFamily, PbaObject Pba, DeviceInfo devInfo)
        {
            // Forwards all four inputs unchanged to the internal utility, including devInfo, which
            // the summary above does not describe. Any failure is converted under the
            // populate-validation-fields code.
            try
            {
                return BLOperationInternalUtility.Instance().PopulateValidationFields(validationInformationList, productFamily, Pba, devInfo);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Bl_Operation_PopulateValidationFields_Is_Exception, ex);
            }
        }

        /// <summary>
        /// Valid for Pm based CP versions, Irrespective of only CPType change or both CPType and CPVersion change
        /// For both Datapath, decompilepath we should pass to this wrapper method 
        /// </summary>
        /// <param name="block">Source block Data, provides original CPVersion</param>
        /// <param name="fieldName">Name of field in NodeData block, eg APP_REV_MINOR, LifeTimer1</param>
        /// <param name="Blockoffset">Field start offset in Data[] buffer</param>
        /// <param name="productFamily">Target product family</param>
        /// <param name="CPLayoutVersion">Target CPLayoutVersion</param>
        public ICPFieldData GetFieldValueFromBlockData(byte[] block, string fieldName, int Blockoffset, ProductFamily productFamily, string CPLayoutVersion)
        {
            try
            {
                // Offset, field name and layout version are passed straight through. Any exception
                // the internal utility raises for them comes back as the
                // GetFieldValueFromBlockData common exception.
                return BLOperationInternalUtility.Instance().GetFieldValueFromBlockData(block, fieldName, Blockoffset, productFamily, CPLayoutVersion);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Bl_Operation_GetFieldValueFromBlockData_IsError, ex);
            }
        }

        /// <summary>
        /// Switches the document to construct mode and then compiles it into a PbaObject. This
        /// method itself makes no call to return the document to edit mode afterward.
        /// </summary>
        public PbaObject Compile(IBLDocument doc, bool runSpellcheck = false)
        {
            try
            {
                // BeginConstructDocument already converts a null-document failure to its own
                // common exception. Because the call sits inside this try, that exception then
                // also passes through this method's catch under the compile code.
                BeginConstructDocument(doc);
                return BLOperationInternalUtility.Instance().Compile(doc, runSpellcheck);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Bl_Operation_Compile_Is_Exception, ex);
            }
        }

        /// <summary>
        /// Same steps as Compile, with the spell check fixed off.
        /// </summary>
        public PbaObject CompileNoSpellCheck(IBLDocument doc)
        {
            try
            {
                BeginConstructDocument(doc);
                // This variant passes false for the spell-check flag, the same as Compile's
                // default. Any change to the flag's meaning must be made in both places.
                return BLOperationInternalUtility.Instance().Compile(doc, false);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Bl_Operation_Compile_Is_Exception, ex);
            }
        }

        /// <summary>
        /// Builds an MVO entry from a compiled PBA for the given product family and device. This
        /// method adds only the failure wrapping.
        /// </summary>
        public MVOEntry GenerateMVOEntryFromPBA(PbaObject pba, ProductFamily productFamily, DeviceInfo devInfo)
        {
            try
            {
                return BLOperationInternalUtility.Instance().GenerateMVOEntryFromPBA(pba, productFamily, devInfo);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Bl_Operation_GenerateMVOEntryFromPBA_Exception, ex);
            }
        }

        protected IBLDocument Decompile_Internal(IBLDocument doc, PbaObject pba, DeviceInfo devInfo, bool checkFieldExistence = true)
        {
            BeginConstructDocument(doc);
            // checkFieldExistence defaults to true and is handed on unchanged; its effect is
            // decided inside the internal utility.
            var newDoc = BLOperationInternalUtility.Instance().Decompile(doc, pba, devInfo, checkFieldExistence);

            if (!newDoc.IsEditMode)
            {
                DocumentFactorySingleTon.Factory.BeginEditDocument(newDoc);
            }

            // The check looks at the top-level GeneralSettings record set of the new document. It
            // fires only when that set exists, holds at least one record and its first record has
            // no children; an absent or empty set passes silently.
            var cloneRecSet = newDoc.Root.GetRecSetOfTopLevel("GeneralSettings");

            if (cloneRecSet != null && cloneRecSet.Any() && !cloneRecSet[0].Children.Any())
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Decompile_Internal, there is no children in GeneralSettings");

                // The branches are tested in order and only the first match adds a message. The
                // last branch logs hash codes of the source document, the first record and the
                // definition record, so that separate log entries can be matched against one
                // another.
                if (doc == null)
                    sb.Append("doc==null; \n");
                else if (cloneRecSet[0] == null)
                    sb.Append("recSet[0]==null; \n");
                else if ((cloneRecSet as IRecSetInternal).DefRecord == null)
                    sb.Append("(recSet as IRecSetInternal).DefRecord==null; \n");
                else
                    sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "After Decompile, GeneralSettings[0] has no Children. Doc hash: '{0}'. record hash: '{1}'. defrecord hash: '{2}'.", doc.GetHashCode(), cloneRecSet[0].GetHashCode(), (cloneRecSet as IRecSetInternal).DefRecord.GetHashCode());

                string msg = sb.ToString();
                // The finding goes to Exception_Logger, and the new document is still returned to
                // the caller.
                BlLogManager.GetLogger("Exception_Logger").Error("Decompile_Internal", msg);
            }
            return newDoc;
        }

        /// <summary>
        /// Opens a stored configuration as an editable document. The product family is read from
        /// the first child of config.DBNode before the try block, so a null configuration or a node
        /// with no children fails without conversion to a common exception.
        /// </summary>
        public IBLDocument OpenConfiguration(Configuration config, MVOEntry mvo = null)
        {
            // The stopwatch covers only building the document from the DB nodes. It is stopped
            // before the edit-mode switch, and the timing goes to the console, not to a logger.
            var sw = new Stopwatch();
            sw.Start();

            DBNode node = config.DBNode;
            // The child's ProductFamily value is cast to the enum. Convert() on it produces the
            // PACType that OpenBLDocument takes as its first argument, the same pairing
            // OpenConfigurationSet uses.
            ProductFamily productFamily = (ProductFamily)node.ChildNodesList[0].ProductFamily;
            IBLDocument doc = null;

            try
            {
                doc = _blOperationInternalUtility.OpenBLDocument(productFamily.Convert(), config, productFamily, DocMode.Configuration, mvo);
                sw.Stop();
                Console.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Construct document from DB Nodes takes [{0}] milliseconds.", sw.ElapsedMilliseconds));

                DocumentFactorySingleTon.Factory.BeginEditDocument(doc);
                return doc;
            }
            catch (Exception ex)
            {
                // doc is assigned only after OpenBLDocument returns. Disposal here therefore
                // happens only when a later step, such as the edit-mode switch, fails; a failure
                // inside OpenBLDocument leaves nothing to dispose.
                if (doc != null)
                {
                    doc.Dispose();
                }
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Bl_Operation_Open_BL_Document_Error, ex);
            }
        }

        /// <summary>
        /// Converts the document tree into a DBNode tree with ExportDBNodeVisitor and stamps the
        /// result with the document's CodeplugVersion as OriginalVersion.
        /// </summary>
        public DBNode ExportDBNodeFromDocument(IBLDocument doc)
        {
            CultureInfo curCulture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // The thread culture is switched to invariant for the walk, so values the visitor
                // turns into text do not depend on regional settings. The culture saved above is
                // put back in the finally block, even when the export fails.
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                DBNode rootNode = null;

                // The visitor is disposed when the walk ends, so its RootNode is read inside the
                // using block, before disposal.
                using (ExportDBNodeVisitor visitor = new ExportDBNodeVisitor())
                {
                    doc.Root.Accept(visitor);
                    rootNode = visitor.RootNode;
                }

                // If the visitor produced no root node, this assignment throws and the catch
                // reports it under the export error code.
                rootNode.OriginalVersion = doc.CodeplugVersion;
                return rootNode;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Bl_Operation_ExportDBNode_Error, ex);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = curCulture;
            }
        }

        /// <summary>
        /// Same invariant-culture export as ExportDBNodeFromDocument, but it starts at any node and
        /// does not set OriginalVersion on the result.
        /// </summary>
        public DBNode ExportDBNodeFromBLNode(INode blNode)
        {
            CultureInfo curCulture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                DBNode rootNode = null;

                using (ExportDBNodeVisitor visitor = new ExportDBNodeVisitor())
                {
                    blNode.Accept(visitor);
                    rootNode = visitor.RootNode;
                }
                return rootNode;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Bl_Operation_ExportDBNodeFromBLNode_Error, ex);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = curCulture;
            }
        }

        /// <summary>
        /// Opens a single set, not a full configuration, as an editable document in DocMode.Set.
        /// The product family comes from the structure header looked up by the node's name, outside
        /// the try, so a failure in that lookup is not converted.
        /// </summary>
        public IBLDocument OpenConfigurationSet(DBNode node, PACType pacType)
        {
            ProductFamily productFamily = (ProductFamily)_blOperationInternalUtility.GetStructureHeader(pacType, node.Name).ProductFamily;
            IBLDocument doc = null;
            try
            {
                // The node is wrapped in a fresh Configuration that carries only DBNode. No MVO
                // entry is supplied in set mode.
                Configuration config = new Configuration() { DBNode = node };
                doc = _blOperationInternalUtility.OpenBLDocument(pacType, config, productFamily, DocMode.Set, null);
                DocumentFactorySingleTon.Factory.BeginEditDocument(doc);
                return doc;
            }
            catch (Exception ex)
            {
                if (doc != null)
                {
                    doc.Dispose();
                }
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Bl_Operation_OpenConfigurationSet_Error, ex);
            }
        }

        /// <summary>
        /// Builds a default configuration structure for the product family and MVO entry and
        /// returns it in edit mode; the third argument to the internal utility is fixed to false.
        /// On failure, a partly built document is disposed before the converted exception is
        /// thrown.
        /// </summary>
        public IBLDocument CreateDefaultConfigurationStructure(ProductFamily productFamily, MVOEntry mvoEntry)
        {
            IBLDocument blDoc = null;
            try
            {
                blDoc = _blOperationInternalUtility.CreateDefaultConfigurationStructure(productFamily, mvoEntry, false);
                DocumentFactorySingleTon.Factory.BeginEditDocument(blDoc);

                return blDoc;
            }
            catch (Exception ex)
            {
                if (blDoc != null)
                {
                    blDoc.Dispose();
                }
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Bl_Operation_CreateDefaultConfigurationStructure_Error, ex);
            }
        }

        /// <summary>
        /// Only embedded sets have a different top set; any other relationship type returns the
        /// name unchanged. For an embedded set, the full path from GetSetFullPath is split on '/'
        /// and its first segment is the top set, so TopA/EmbB/EmbC yields TopA.
        /// </summary>
        public string GetTopSetName(PACType pacType, string setName)
        {
            if (GetSetTypeByRecsetSetName(pacType, setName) != RelationShipType.Embedded)
            {
                return setName;
            }

            // This method has no try/catch. An embedded name missing from the path dictionary
            // raises ArgumentOutOfRangeException directly, while failures of the relationship
            // lookup arrive already converted by GetSetTypeByRecsetSetName.
            IDictionary<string, string> fullSetPathDictionary = _blOperationInternalUtility.GetSetFullPath(pacType);

            if (fullSetPathDictionary.ContainsKey(setName))
            {
                return fullSetPathDictionary[setName].Split('/')[0];
            }
            else
            {
                string errorMessage = string.Format(CultureInfo.InvariantCulture, "SetName {0} not found in DataModel.", setName);
                throw new ArgumentOutOfRangeException("setName", errorMessage);
            }
        }

        /// <summary>
        /// Writes set names, modification dates and timestamps from the summaries back into the
        /// matching records of the document. It then stores each synced record's HOption data as
        /// that record's original minimum option.
        /// </summary>
        public void UpdateTimeStampAndSetName(IBLDocument doc, IList<RecordSummary> recordSummary, BLEditSaveDataArg saveData)
        {
            CultureInfo curCulture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

                Dictionary<string, IRecord> recordsDic = null;
                // One visitor pass collects every record whose UUID appears in the summaries, so
                // the lookups below are dictionary hits rather than repeated tree walks. Summaries
                // whose UUID is not in the document are skipped silently.
                using (FindRecordsVisitor visitor = new FindRecordsVisitor(recordSummary.Select(item => item.UUID).ToList()))
                {
                    doc.Root.Accept(visitor);
                    recordsDic = visitor.Records;
                }

                foreach (RecordSummary item in recordSummary)
                {
                    if (recordsDic.ContainsKey(item.UUID))
                    {
                        // Both fields are written with ForceSetValue, and the date is formatted
                        // with the invariant culture explicitly. A record lacking either string
                        // field makes the cast yield null and the call throw, which the catch
                        // converts.
                        IRecord record = recordsDic[item.UUID];
                        (record.GetField("SetName") as IStrField).ForceSetValue(item.SetName);
                        (record.GetField("LastModifiedDate") as IStrField).ForceSetValue(item.LastModifiedDate.ToString(System.Globalization.CultureInfo.InvariantCulture));

                        // The timestamp is copied as is from the summary, after the two field
                        // writes.
                        record.Timestamp = item.Timestamp;
                    }
                }

                // SyncRecords keys are Guids, and their ToString() gives the lowercase hyphenated
                // form. A record is therefore matched only if its UUID string is stored in that
                // same form. Entries with a null value are ignored.
                if (saveData != null && saveData.SyncRecords != null)
                {
                    foreach (var item in saveData.SyncRecords)
                    {
                        if (item.Value != null)
                        {
                            if (recordsDic.ContainsKey(item.Key.ToString()))
                            {
                                recordsDic[item.Key.ToString()].OrignalMinimumOption = item.Value.HOptionData;
                            }
                        }
                    }
                }
                return;
            }

            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_UpdateTimeStampAndSetName_Error, ex);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = curCulture;
            }
        }

        /// <summary>
        /// Returns the set names the internal utility lists for the PAC type; this method adds only
        /// failure conversion.
        /// </summary>
        public List<String> RetreiveSetsList(PACType pacType)
        {
            try
            {
                return _blOperationInternalUtility.RetreiveSetsList(pacType);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_RetreiveSetsList_Error, ex);
            }
        }

        /// <summary>
        /// Unlike the other open and create methods, the catch here rethrows the original exception
        /// with throw, so the stack is kept and no common-exception conversion happens. The partly
        /// created document is disposed first.
        /// </summary>
        public IBLDocument CreateDefaultConfiguration(ProductFamily productFamily, MVOEntry mvoEntry)
        {
            IBLDocument blDoc = null;
            try
            {
                blDoc = _blOperationInternalUtility.CreateDefaultConfiguration(productFamily, mvoEntry);

                DocumentFactorySingleTon.Factory.BeginEditDocument(blDoc);
                return blDoc;
            }
            catch
            {
                if (blDoc != null)
                {
                    blDoc.Dispose();
                }
                throw;
            }
        }


        /// <summary>
        /// Reads RelationshipType from the structure header of the named set. GetTopSetName,
        /// GetParentSetName, GetEmbeddedSetNameList and GetRecSetNoMvoMaxNumber all branch on this
        /// value.
        /// </summary>
        public RelationShipType GetSetTypeByRecsetSetName(PACType pacType, string setName)
        {
            try
            {
                DBNode set = _blOperationInternalUtility.GetStructureHeader(pacType, setName);
                return set.RelationshipType;
            }
            catch(Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_GetSetTypeByRecsetSetName_Error, ex);
            }
        }

        /// <summary>
        /// Reads the Shareable flag from the same structure header. Failures are reported under the
        /// GetSetTypeByRecsetSetName error code.
        /// </summary>
        public bool IsShareableSet(PACType pacType, string setName)
        {
            try
            {
                DBNode set = _blOperationInternalUtility.GetStructureHeader(pacType, setName);
                return set.Shareable;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_GetSetTypeByRecsetSetName_Error, ex);
            }
        }

        public NatureType GetSetNatureTypeByRecsetSetName(PACType pacType, string setName)
        {
            try
            {
                DBNode set = _blOperationInternalUtility.GetStructureHeader(pacType, setName);
                // Enum.Parse is called with ignoreCase true, so a Nature of forceload matches
                // NatureType.ForceLoad. A string naming no member throws ArgumentException, which
                // the catch converts.
                return (NatureType)Enum.Parse(typeof(NatureType), set.Nature, true);//NOSONAR
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_GetSetNatureTypeByRecsetSetName_Error, ex);
            }
        }

        /// <summary>
        /// Returns the segment just before the embedded set's own name in its full path, so
        /// TopA/EmbB/EmbC gives EmbB and TopA/EmbB gives TopA. A non-embedded name is rejected with
        /// ArgumentException, and every failure is converted under the nature-type error code.
        /// </summary>
        public string GetParentSetName(PACType pacType, string embeddedSetName)
        {
            try
            {
                if (GetSetTypeByRecsetSetName(pacType, embeddedSetName) != RelationShipType.Embedded)
                {
                    string errorMessage = string.Format(CultureInfo.InvariantCulture, "SetName {0} is not embedded set type.", embeddedSetName);
                    throw new ArgumentException(errorMessage);
                }

                IDictionary<string, string> fullSetPathDictionary = _blOperationInternalUtility.GetSetFullPath(pacType);

                if (fullSetPathDictionary.ContainsKey(embeddedSetName))
                {
                    string[] paths = fullSetPathDictionary[embeddedSetName].Split('/');

                    // A path with a single segment makes the index -1. The resulting
                    // IndexOutOfRangeException is converted by the catch like any other failure.
                    return paths[paths.Length - 2];
                }
                else
                {
                    string errorMessage = string.Format(CultureInfo.InvariantCulture, "SetName {0} not found in DataModel.", embeddedSetName);
                    throw new ArgumentOutOfRangeException("embeddedSetName", errorMessage);
                }
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_GetSetNatureTypeByRecsetSetName_Error, ex);
            }
        }

        /// <summary>
        /// Lists the embedded sets whose immediate parent is the given top set. Every key of the
        /// path dictionary costs one structure-header lookup through GetSetTypeByRecsetSetName.
        /// </summary>
        public List<string> GetEmbeddedSetNameList(PACType pacType, string topSetName)
        {
            try
            {
                if (GetSetTypeByRecsetSetName(pacType, topSetName) == RelationShipType.Embedded)
                {
                    string errorMessage = string.Format(CultureInfo.InvariantCulture, "SetName {0} is not top set type.", topSetName);
                    throw new ArgumentException(errorMessage);
                }

                List<string> embeddedList = new List<string>();
                IDictionary<string, string> fullSetPathDictionary = _blOperationInternalUtility.GetSetFullPath(pacType);

                foreach (string setName in fullSetPathDictionary.Keys)
                {
                    if (GetSetTypeByRecsetSetName(pacType, setName) == RelationShipType.Embedded)
                    {
                        string[] paths = fullSetPathDictionary[setName].Split('/');
                        // Only the direct parent segment is compared. For top set TopA, the path
                        // TopA/EmbB is included, while TopA/EmbB/EmbC is not, because its parent
                        // is EmbB.
                        string uppendLayerSetName = paths[paths.Length - 2];

                        if (topSetName == uppendLayerSetName)
                        {
                            embeddedList.Add(setName);
                        }
                    }
                }

                return embeddedList;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_GetEmbeddedSetNameList_Error, ex);
            }
        }

        /// <summary>
        /// Returns the record sets a ref field may originally point at: raw set names in set mode,
        /// and absolute document paths in configuration mode. The field is looked up on the set's
        /// definition record, not on a live record.
        /// </summary>
        public IList<string> GetRefFieldOriginalRefSetPaths(IRecSet recSet, string refFieldName)
        {
            try
            {
                List<string> avaiRefSetTypePathList = new List<string>();
                // The path dictionary is loaded before the field lookup, but it is used only in
                // configuration mode.
                IDictionary<string, string> setFullRelPathDictionary = _blOperationInternalUtility.GetSetFullPath(recSet.Document.ProductLine.Convert());
                IRefField refField = ((recSet as IRecSetInternal).DefRecord.GetField(refFieldName)) as IRefField;
                // When the named field is missing or is not a ref field, the result is an empty
                // list.
                if (refField != null)
                {
                    IList<string> refSetList = refField.AvaiRefSetTypeLstOriginal;

                    if (recSet.Document.DocMode == DocMode.Set)
                    {
                        return refSetList;
                    }
                    else
                    {
                        foreach (string refSet in refSetList)
                        {
                            if (setFullRelPathDictionary.ContainsKey(refSet))
                            {
                                // string.Join puts the separator between the two parts. For a set
                                // whose full path is TopA/EmbB, the result is
                                // //Configs[0]/TopA/EmbB. Ref sets missing from the path
                                // dictionary are left out.
                                avaiRefSetTypePathList.Add(string.Join("/Configs[0]/", new string[] { "/", setFullRelPathDictionary[refSet] }));
                            }
                        }
                    }
                }
                return avaiRefSetTypePathList;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_GetRefFieldOriginalRefSetPaths_Error, ex);
            }
        }

        /// <summary>
        /// Builds the visible choices of a list field as name/key pairs, in the order the field's
        /// ValueChoiceMap enumerates them. Choices with Visibility false are dropped, and a missing
        /// or non-list field gives an empty list.
        /// </summary>
        public IList<KeyValuePair<string, int?>> GetListFieldLov(IRecSet recSet, string listFieldName)
        {
            try
            {
                List<KeyValuePair<string, int?>> lovs = new List<KeyValuePair<string, int?>>();
                IListField listField = ((recSet as IRecSetInternal).DefRecord.GetField(listFieldName)) as IListField;
                if (listField != null)
                {
                    foreach (var m in listField.ValueChoiceMap)
                    {
                        if (m.Value.Visibility)
                        {
                            // The pair holds the choice's display name as key and the map key as
                            // value, so a choice stored under 3 and named High becomes (High, 3).
                            KeyValuePair<string, int?> lov = new KeyValuePair<string, int?>(m.Value.Name, m.Key);
                            lovs.Add(lov);
                        }
                    }
                }
                return lovs;
            }
            catch (Exception ex)
            {
                throw new NotImplementedException("shall use the CommonErrorCode", ex);
            }
        }

        /// <summary>
        /// Reports whether the first record under the document's Configs node has CreateRel equal
        /// to Created. Set-mode documents are rejected with the same ArgumentNullException used for
        /// a null document.
        /// </summary>
        public bool IsNewDocument(IBLDocument doc)
        {
            try
            {
                if (doc == null || doc.DocMode == DocMode.Set)
                {
                    // For a null document, the null-conditional leaves the DocMode slot of the
                    // message empty.
                    throw new ArgumentNullException(nameof(doc), string.Format(CultureInfo.InvariantCulture, "Document is Null or DocMode {0} is Set", doc?.DocMode));
                }
                return ((doc.Root.GetNode("Configs") as IRecSet)[0].CreateRel == CreateRelationship.Created);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Bl_Operation_IsNewDocument_Exception, ex);
            }
        }

        public bool IsNewRecord(IRecord record)
        {
            try
            {
                // A null record throws inside the try and comes back converted under the
                // IsNewRecord code.
                return record.CreateRel == CreateRelationship.Created;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Bl_Operation_IsNewRecord_Exception, ex);
            }
        }

        /// <summary>
        /// Returns the record itself, followed by every force-load record that any ref field within
        /// it selects, in visitor order. A force-load record selected by two fields appears twice,
        /// and nothing here is wrapped in a try.
        /// </summary>
        public List<IRecord> DeepGetForceLoadRecords(IRecord record)
        {
            List<IRecord> records = new List<IRecord>() { record };
            foreach (IRefField field in ListAllReferField(record))
            {
                if (field.SelRecord != null && field.SelRecord.RecSet.RecSetNatureType == NatureType.ForceLoad)
                {
                    records.Add(field.SelRecord);
                }
            }
            return records;
        }

        /// <summary>
        /// Decides whether one more copy of the record, plus copies of its force-load references
        /// when asked, fits in the target sets. The checks run in a fixed order and the first
        /// decisive one wins. A shareable duplicative set is not answered with false; it throws.
        /// </summary>
        public bool CanMakeCopyAndAppendSet(IRecord record, bool isNeedCopyForceLoadSet)
        {
            try
            {
                IRecSet recSet = record.RecSet;
                // This test runs before the set-type test, so a shareable duplicative set always
                // throws rather than returning false.
                if (recSet.RecSetType == SetType.Duplicative && recSet.IsShareableSet)
                {
                    throw new LegacyCommonException(CommonErrorCode.General_Operation_Error, "Cannot copy shareable set by BL operation.");
                }

                if (recSet.RecSetType != SetType.Additive && recSet.RecSetType != SetType.Duplicative)
                {
                    return false;
                }

                if (recSet.IsRadioSpecific)
                {
                    return false;
                }

                // In set mode a duplicative set answers true at once, skipping the weak-type,
                // capacity, mutex and force-load checks below.
                if (recSet.Document.DocMode == DocMode.Set && recSet.RecSetType == SetType.Duplicative)
                {
                    return true;
                }

                // For a weak-type table, the record's current type value must be one of the types
                // still available. GetAvailableWeakTypes(true) gives the type field name as key
                // and the allowed values as value. This branch replaces the CanAddOneRecord check
                // rather than adding to it.
                if (recSet.IsWeakTypeTable)
                {
                    KeyValuePair<string, IList<string>> weakTypes = recSet.GetAvailableWeakTypes(true);
                    IField typeField = record.GetField(weakTypes.Key);
                    if (!weakTypes.Value.Contains((typeField as IListField).Value))
                    {
                        return false;
                    }
                }
                else if (!CanAddOneRecord(recSet))
                {
                    return false;
                }

                // Without force-load copying, the answer is already decided here.
                if (!isNeedCopyForceLoadSet)
                {
                    return true;
                }

                // Each referenced force-load record is checked on its own for type or
                // single-record capacity, and the references are counted across all force-load
                // sets.
                int forceLoadCount = 0;
                IRecSet forceLoadSet = null;
                foreach (IRefField field in ListAllReferField(record))
                {
                    if (field.SelRecord != null && field.SelRecord.RecSet.RecSetNatureType == NatureType.ForceLoad)
                    {
                        forceLoadCount++;
                        forceLoadSet = field.SelRecord.RecSet;
                        if (forceLoadSet.IsWeakTypeTable)
                        {
                            KeyValuePair<string, IList<string>> childWeakTypes = forceLoadSet.GetAvailableWeakTypes(true);
                            IField childTypeField = field.SelRecord.GetField(childWeakTypes.Key);
                            if (!childWeakTypes.Value.Contains((childTypeField as IListField).Value))
                            {
                                return false;
                            }
                        }
                        else if (!CanAddOneRecord(forceLoadSet))
                        {
                            return false;
                        }
                    }
                }

                // The combined count is checked against the set of the last reference seen. With
                // two references into one set X, the check asks X for room for 2 records.
                if (forceLoadSet != null && forceLoadCount != 0 && !(forceLoadSet as IRecSetOperation).CanAppendRecords(forceLoadCount))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Bl_Operation_CanMakeCopyAndAppendSet_Exception, ex);
            }
        }

        /// <summary>
        /// Clears the SetName field of each given record and of every inner record that
        /// FindInnerRecordsVisitor finds under it. A null or empty list returns at once. If any
        /// record belongs to another document, the method returns before changing anything.
        /// </summary>
        public void ClearAllRecordsSetName(IBLDocumentInternal blDocInternal, IList<IRecord> records)
        {
            if (records == null || !records.Any())
            {
                return;
            }

            try
            {
                foreach (IRecord record in records)
                {
                    // All records are checked before any change, so a list that mixes documents
                    // leaves every record untouched.
                    if (record.DocumentInternal != blDocInternal)
                    {
                        return;
                    }
                }

                foreach (IRecord record in records)
                {
                    List<IRecord> innerRecords = null;
                    using (FindInnerRecordsVisitor visitor = new FindInnerRecordsVisitor())
                    {
                        record.Accept(visitor);
                        innerRecords = visitor.Records;
                    }

                    foreach (IRecord innerRecord in innerRecords)
                    {
                        // Each inner record is expected to expose a SetName string field through
                        // its INodeSet indexer. Only non-empty values are rewritten, and they are
                        // written with ForceSetValue.
                        if (!string.IsNullOrEmpty(((innerRecord as INodeSet)["SetName"] as IStrField).Value))
                        {
                            ((innerRecord as INodeSet)["SetName"] as IStrField).ForceSetValue(string.Empty);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_ClearAllRecordsSetName_Error, ex);
            }
        }

        /// <summary>
        /// Collects every ref field the FindBLReferField visitor reaches from the record. The list
        /// is read before the visitor is disposed, and it is the basis of all the copy logic below.
        /// </summary>
        private static List<IRefField> ListAllReferField(IRecord record)//NOSONAR
        {
            List<IRefField> allReferFeildList;
            using (FindBLReferField visitor = new FindBLReferField())
            {
                record.Accept(visitor);
                allReferFeildList = visitor.ReferFields;
            }
            return allReferFeildList;
        }

        /// <summary>
        /// Guards the copy paths: only additive or duplicative sets may be copied, and a
        /// duplicative shareable set is refused with the make-copy error code. The type test runs
        /// first here, the reverse of the order in CanMakeCopyAndAppendSet.
        /// </summary>
        private static void CopyParameterCheck(IRecord record)//NOSONAR
        {
            if (record.RecSet.RecSetType != SetType.Additive && record.RecSet.RecSetType != SetType.Duplicative)
            {
                throw new ArgumentException("Parameter error.");
            }

            if (record.RecSet.RecSetType == SetType.Duplicative && record.RecSet.IsShareableSet)
            {
                throw new LegacyCommonException(CommonErrorCode.BlOperation_MakeCopy_Error, "Cannot copy shareable set by BL operation.");  
            }
        }

        /// <summary>
        /// After a record is copied, re-points each ref field of the copy that refers inside the
        /// same top record to the matching record in the copy. The match uses the selected record's
        /// set name and index. If the original field selects record 2 of set EmbB within its own
        /// top record, the copy's field gets the UUID of record 2 of the copy's EmbB.
        /// </summary>
        private static void SetValueOfRefField(IRecord targetRecord, IRecord copiedRecord)//NOSONAR
        {
            foreach (IRefField field in ListAllReferField(targetRecord))
            {
                // A reference is internal when the selected record and the target record share a
                // top-record UUID. References to other top records keep the value copied with the
                // record.
                if (field.SelRecord != null && (field.SelRecord as INodeInternal).TopRecord.UUID == (targetRecord as INodeInternal).TopRecord.UUID)
                {
                    string relSelSetName = field.SelRecord.RecSet.Name;
                    int recIndex = field.SelRecord.RecNum;

                    IField blField = null;
                    using (FindSpecifiedFieldsVisitor visitor = new FindSpecifiedFieldsVisitor(new List<string>() { field.Name }))
                    {
                        copiedRecord.Accept(visitor);
                        // Only the first field with this name in the copy is updated; if none is
                        // found, this index throws.
                        blField = visitor.BLFields[0];
                    }

                    using (FindSpecifiedRecSetsVisitor visitor = new FindSpecifiedRecSetsVisitor(new List<string>() { relSelSetName }))
                    {
                        copiedRecord.Accept(visitor);

                        // When the copy holds no set of that name, the field keeps its copied
                        // value, which still points into the original.
                        if (visitor.BLRecsets != null&&visitor.BLRecsets.Any())
                        {				   
                            blField.SetFieldValue(visitor.BLRecsets[0][recIndex].UUID);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Capacity questions for batch copies and adds are answered by ValidateMaxPoolUtility.
        /// These four members forward to it without failure conversion.
        /// </summary>
        public bool CanMakeCopySetEnhance(IRecord targetRecord, int targetCount, bool isNeedCopyForceLoadSet , out List<CPSMessage> error)
        {
            return ValidateMaxPoolUtility.CanLocalCopyEnhance(targetRecord, targetCount, isNeedCopyForceLoadSet, out error);
        }


        public int GetThresholdNumForLocalCopy(IRecord targetRecord, bool isNeedCopyForceLoadSet)
        {
            return ValidateMaxPoolUtility.GetThresholdNumForLocalCopy(targetRecord, isNeedCopyForceLoadSet);
        }

        public int GetThresholdNumForAdd(IRecSet recset)
        {
            return ValidateMaxPoolUtility.GetThresholdNumForAdd(recset);
        }

        public bool CanAddEnhance(IRecSet recset, int duplicatedCount, out List<CPSMessage> error)
        {
            return ValidateMaxPoolUtility.CanAddEnhance(recset, duplicatedCount, out error);
        }

        /// <summary>
        /// Copies one record into its own set and returns the copy first. When
        /// isNeedCopyForceLoadSet is set, copies of each force-load record it references follow. It
        /// runs CopyParameterCheck but not CanMakeCopyAndAppendSet, so capacity is not checked
        /// here.
        /// </summary>
        public List<IRecord> MakeCopyNonShareableTopSetAndEmbeddedSet(IRecord record, bool isNeedCopyForceLoadSet)
        {
            try
            {
                CopyParameterCheck(record);

                List<IRecord> copiedRecords = new List<IRecord>();
                IRecord copiedRecord = (record.RecSet as IRecSetOperation).CopySpecifiedRecord(record);

                copiedRecords.Add(copiedRecord);

                // Internal references are rewired inline, with the same steps SetValueOfRefField
                // performs.
                foreach (IRefField field in ListAllReferField(record))
                {
                    if (field.SelRecord != null && (field.SelRecord as INodeInternal).TopRecord.UUID == (record as INodeInternal).TopRecord.UUID)
                    {
                        string relSelSetName = field.SelRecord.RecSet.Name;
                        int recIndex = field.SelRecord.RecNum;

                        IField blField = null;
                        using (FindSpecifiedFieldsVisitor visitor = new FindSpecifiedFieldsVisitor(new List<string>() { field.Name }))
                        {
                            copiedRecord.Accept(visitor);
                            blField = visitor.BLFields[0];
                        }

                        using (FindSpecifiedRecSetsVisitor visitor = new FindSpecifiedRecSetsVisitor(new List<string>() { relSelSetName }))
                        {
                            copiedRecord.Accept(visitor);

                            if (visitor.BLRecsets != null && visitor.BLRecsets.Any())
                            {                               
                                blField.SetFieldValue(visitor.BLRecsets[0][recIndex].UUID);
                            }
                        }
                    }
                }

                // Each force-load reference found gets its own copy, so two fields selecting the
                // same record produce two copies.
                if (isNeedCopyForceLoadSet)
                {
                    foreach (IRefField field in ListAllReferField(record))
                    {
                        if (field.SelRecord != null && field.SelRecord.RecSet.RecSetNatureType == NatureType.ForceLoad)
                        {
                            IRecord orgRecord = field.SelRecord;
                            // The copy goes into the force-load record's own set. It is added to
                            // the result even when no field of that name is found in the copy.
                            IRecord copiedChildRecord = (orgRecord.RecSet as IRecSetOperation).CopySpecifiedRecord(orgRecord);
							
							IField blField = null;
                            using (FindSpecifiedFieldsVisitor findFieldVistor = new FindSpecifiedFieldsVisitor(new List<string>() { field.Name }))
                            {
                                copiedRecord.Accept(findFieldVistor);

                                if (findFieldVistor.BLFields != null && findFieldVistor.BLFields.Any())
                                {

                                    if (field.Parent.RecSet.RecSetType == SetType.Duplicative || record.RecSet.RecSetType == SetType.Additive)
                                    {
                                        //1. currently the rule is that set count 1 same as top count, 
                                        //2. we will never have top-ForceLoad- latter is embedded and former from field "Parent" is Embedded
                                        //The condition set "field.Parent.RecSet.RecSetType == SetType.Duplicative || record.RecSet.RecSetType == SetType.Additive" is to distinguish these two scenario.
                                        blField = findFieldVistor.BLFields[0];
                                        blField.SetFieldValue(copiedChildRecord.UUID);
                                    }
                                    else
                                    {
                                        // Here the top set is not additive and the field's parent
                                        // set is not duplicative, so the field lives in an
                                        // embedded record, and its RecNum picks which same-named
                                        // field in the copy to update. A field in parent record 3
                                        // updates the fourth match, which assumes the visitor
                                        // returns matches in record order.
                                        int recordIndex = (field.Parent as IRecord).RecNum;
                                        blField = findFieldVistor.BLFields[recordIndex];
                                        blField.SetFieldValue(copiedChildRecord.UUID);
                                    }
                                }
                            }
                            copiedRecords.Add(copiedChildRecord);
                        }
                    }
                }
                return copiedRecords;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_MakeCopy_Error, ex);
            }

        }


        /// <summary>
        /// Picks one of two batch-copy strategies and returns (copied record, carried record)
        /// pairs. Validation and value setters are suspended for the whole run and resumed in the
        /// finally block, even when copying fails.
        /// </summary>
        public List<KeyValuePair<IRecord, IRecord>> MakeCopyMultipleNonShareableTopSetAndMultipleEmbeddedSet(IRecord targetRecord, int targetCount, bool isNeedCopyForceLoadSet, bool isForceloadTargetRecord)
        {
            try
            {
                List<KeyValuePair<IRecord, IRecord>> results = null;

                targetRecord.DocumentInternal.EnterEditSuspendModeValidateAndValueSetter();//improve performance
                if (isForceloadTargetRecord)
                {
                    results = AppendForceloadEmbeddedSetCopies(targetRecord,  targetCount,  isNeedCopyForceLoadSet);
                }
                else
                {
                    results = AppendNonShareableTopSetAndEmbeddedSetCopies(targetRecord, targetCount, isNeedCopyForceLoadSet);
                }
                return results;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_MakeCopy_Error, ex);
            }
            finally
            {
                targetRecord.DocumentInternal.ExitEditSuspendModeValidateAndValueSetter();//must called
            }
        }


        /// <summary>
        /// Copies the target record targetCount times in one batch. When asked, it also copies the
        /// target's force-load records once per copy and points each copy's ref field at its own
        /// carried record. Capacity is checked once, by CanMakeCopyAndAppendSet, before the batch.
        /// </summary>
        private List<KeyValuePair<IRecord, IRecord>> AppendForceloadEmbeddedSetCopies(IRecord targetRecord, int targetCount, bool isNeedCopyForceLoadSet)
        {
            CopyParameterCheck(targetRecord);

            // Pairs are added only in the force-load stage. With isNeedCopyForceLoadSet false, the
            // copies are still made but the returned list is empty.
            List<KeyValuePair<IRecord, IRecord>> results = new List<KeyValuePair<IRecord, IRecord>>(); //record, carried

            Dictionary<IRecord, IRecord> addedRecordToTargetRecord = null;//added record -> connected carried record


            // When the check fails, no copy is made and an empty list is returned.
            if (CanMakeCopyAndAppendSet(targetRecord, isNeedCopyForceLoadSet))
            {
                addedRecordToTargetRecord = new Dictionary<IRecord, IRecord>();

                IRecSet relSelectSet = targetRecord.RecSet;

                // The same record is listed targetCount times, so that BatchCopySpecifiedRecords
                // makes that many copies in one call; for 3 the list is [T, T, T].
                List<IRecord> list = new List<IRecord>();//add the same item
                for (int i = 0; i < targetCount; i++)
                {
                    list.Add(targetRecord);
                }

                foreach (var item in (relSelectSet as IRecSetOperation).BatchCopySpecifiedRecords(list))
                {
                    IRecord copiedRecord = item.Value;
                    SetValueOfRefField(targetRecord, copiedRecord);
                    // The dictionary is keyed by the copy, and every value is the same target
                    // record.
                    addedRecordToTargetRecord.Add(copiedRecord, targetRecord);
                }
            }

            if (addedRecordToTargetRecord != null && addedRecordToTargetRecord.Any() && isNeedCopyForceLoadSet)
            {
                //Note: copy force load set is also related to top record's refField, and will update its refField to point to the carried records
                Dictionary<IRecSet, List<IRecord>> relSelSetToCopiedTargetRecords = new Dictionary<IRecSet, List<IRecord>>();
                // Pending ref fields are kept as a list keyed by the original force-load UUID.
                // Every copy references the same originals, and a dictionary could not hold the
                // repeated keys.
                List<KeyValuePair<string, KeyValuePair<IField, IRecord>>> orgRecordUuidToRefField_TargetRecord = new List<KeyValuePair<string, KeyValuePair<IField, IRecord>>>();//the ref field will be set later


                foreach (IRecord copiedRecord in addedRecordToTargetRecord.Keys)//foreach added record
                {
                    IRecord targetRecordCurrent = addedRecordToTargetRecord[copiedRecord];
                    // The source's ref fields are walked once per copy, so each force-load
                    // original is queued once per copy. With targetCount 3 and one reference to F,
                    // F is listed three times for its set.
                    foreach (IRefField field in ListAllReferField(targetRecordCurrent))//foreach ref field of its source record
                    {
                        if (field.SelRecord != null && field.SelRecord.RecSet.RecSetNatureType == NatureType.ForceLoad)
                        {
                            IRecord orgRecord = field.SelRecord;
                            IRecSet recSet = orgRecord.RecSet;
                            if (relSelSetToCopiedTargetRecords.ContainsKey(recSet))
                            {
                                relSelSetToCopiedTargetRecords[recSet].Add(orgRecord);
                            }
                            else
                            {
                                relSelSetToCopiedTargetRecords.Add(recSet, new List<IRecord>() { orgRecord });
                            }

                            IField blField = null;
                            using (FindSpecifiedFieldsVisitor findFieldVistor = new FindSpecifiedFieldsVisitor(new List<string>() { field.Name }))
                            {
                                copiedRecord.Accept(findFieldVistor);

                                if (findFieldVistor.BLFields != null && findFieldVistor.BLFields.Any())
                                {
                                    // The choice between the first match and the RecNum-indexed
                                    // match follows the same rule as in
                                    // MakeCopyNonShareableTopSetAndEmbeddedSet.
                                    if (field.Parent.RecSet.RecSetType == SetType.Duplicative || targetRecordCurrent.RecSet.RecSetType == SetType.Additive)
                                    {
                                        blField = findFieldVistor.BLFields[0];
                                        KeyValuePair<IField, IRecord> refFieldTarget = new KeyValuePair<IField, IRecord>(blField, copiedRecord);
                                        orgRecordUuidToRefField_TargetRecord.Add(new KeyValuePair<string, KeyValuePair<IField, IRecord>>(orgRecord.UUID, refFieldTarget));
                                    }
                                    else
                                    {
                                        int recordIndex = (field.Parent as IRecord).RecNum;
                                        blField = findFieldVistor.BLFields[recordIndex];
                                        KeyValuePair<IField, IRecord> refFieldTarget = new KeyValuePair<IField, IRecord>(blField, copiedRecord);
                                        orgRecordUuidToRefField_TargetRecord.Add(new KeyValuePair<string, KeyValuePair<IField, IRecord>>(orgRecord.UUID, refFieldTarget));
                                    }
                                }
                            }
                        }
                    }
                }


                List<KeyValuePair<IField, object>> fieldToValue = new List<KeyValuePair<IField, object>>();

                foreach (KeyValuePair<IRecSet, List<IRecord>> kp in relSelSetToCopiedTargetRecords)
                {
                    IRecSet set = kp.Key;
                    List<IRecord> list = kp.Value;
                    // Append (Copy Count equals Targrt Count) Records into Set (Source/Target)

                    foreach (KeyValuePair<string, IRecord> orgRecordIDToCopiedRecord in (set as IRecSetOperation).BatchCopySpecifiedRecords(list))
                    {
                        // Find returns the earliest pending entry for the original, and Remove
                        // drops it. Successive copies of F therefore go to copy1, copy2 and copy3
                        // in queue order, if the batch returns copies in input order. With no
                        // pending entry, Find returns a default pair whose null field
                        // BatchSetFieldsValueInOneOperation later skips.
                        var ve = orgRecordUuidToRefField_TargetRecord.Find(x => x.Key == orgRecordIDToCopiedRecord.Key);
                        IField field = ve.Value.Key;
                        IRecord targetRecordCurrent = ve.Value.Value;

                        orgRecordUuidToRefField_TargetRecord.Remove(ve);

                        fieldToValue.Add(new KeyValuePair<IField, object>(field, orgRecordIDToCopiedRecord.Value.UUID));
                        results.Add(new KeyValuePair<IRecord, IRecord>(targetRecordCurrent, orgRecordIDToCopiedRecord.Value));
                    }

                }
                // All collected ref-field values are written together inside one operational
                // action.
                BatchSetFieldsValueInOneOperation(targetRecord.RecSet.Document, fieldToValue);
            }
            return results;
        }

        /// <summary>
        /// Copies the target record up to targetCount times, one copy at a time.
        /// CanMakeCopyAndAppendSet is checked again before each copy, so the loop stops at the
        /// first copy that would not fit, and fewer than targetCount copies can be returned.
        /// </summary>
        private List<KeyValuePair<IRecord, IRecord>> AppendNonShareableTopSetAndEmbeddedSetCopies(IRecord targetRecord, int targetCount, bool isNeedCopyForceLoadSet)
        {
            CopyParameterCheck(targetRecord);
            List<IRecord> allCreatedRecordsBeforeInEdit = new List<IRecord>();

            for (int i = 0; i < targetCount; i++)
            {
                // Each check sees the copies already appended. Outside the set-mode duplicative
                // shortcut, a set with room for 2 more records given a request for 5 makes 2
                // copies and stops.
                if (!CanMakeCopyAndAppendSet(targetRecord, isNeedCopyForceLoadSet))
                {
                    break;
                }

                IRecord copiedRecord = (targetRecord.RecSet as IRecSetOperation).CopySpecifiedRecord(targetRecord);
                // A null copy is not rewired or recorded.
                if (copiedRecord != null)
                {
                    SetValueOfRefField(targetRecord, copiedRecord);
                    allCreatedRecordsBeforeInEdit.Add(copiedRecord);
                }

                if (isNeedCopyForceLoadSet)
                {
                    Dictionary<IRecSet, List<IRecord>> recSetToList = new Dictionary<IRecSet, List<IRecord>>();

                    // Force-load UUIDs map one to one to the copy's ref field. A force-load record
                    // selected by two fields of the source can therefore make Add throw on the
                    // duplicate key.
                    Dictionary<string, IField> orgRecordUuidToRefField = new Dictionary<string, IField>();

                    foreach (IRefField field in ListAllReferField(targetRecord))//detect all references. 
                    {
                        if (field.SelRecord != null && field.SelRecord.RecSet.RecSetNatureType == NatureType.ForceLoad)
                        {
                            IRecord orgRecord = field.SelRecord;
                            IRecSet recSet = orgRecord.RecSet;
                            if (recSetToList.ContainsKey(recSet))
                            {
                                recSetToList[recSet].Add(orgRecord);
                            }
                            else
                            {
                                recSetToList.Add(recSet, new List<IRecord>() { orgRecord });
                            }

                            IField blField = null;
                            using (FindSpecifiedFieldsVisitor findFieldVistor = new FindSpecifiedFieldsVisitor(new List<string>() { field.Name }))
                            {
                                copiedRecord.Accept(findFieldVistor);

                                if (findFieldVistor.BLFields != null && findFieldVistor.BLFields.Any())
                                {
                                    if (field.Parent.RecSet.RecSetType == SetType.Duplicative || targetRecord.RecSet.RecSetType == SetType.Additive)
                                    {
                                        //1. currently the rule is that set count 1 same as top count, 
                                        //2. we will never have top-ForceLoad- latter is embedded and former from field "Parent" is Embedded
                                        //The condition set "field.Parent.RecSet.RecSetType == SetType.Duplicative || targetRecord.RecSet.RecSetType == SetType.Additive" is to distinguish these two scenario.
                                        blField = findFieldVistor.BLFields[0];
                                        orgRecordUuidToRefField.Add(orgRecord.UUID, blField);
                                    }
                                    else
                                    {
                                        int recordIndex = (field.Parent as IRecord).RecNum;
                                        blField = findFieldVistor.BLFields[recordIndex];
                                        orgRecordUuidToRefField.Add(orgRecord.UUID, blField);
                                    }

                                }
                            }
                        }
                    }

                    IList<KeyValuePair<IField, object>> fieldToValue = new List<KeyValuePair<IField, object>>();

                    foreach (KeyValuePair<IRecSet, List<IRecord>> kp in recSetToList)
                    {
                        IRecSet set = kp.Key;
                        List<IRecord> orgRecordsOfForceLoadSet = kp.Value;
                        // Append (Copy Count equals Target Count) Records into Set (Source/Target)

                        foreach (KeyValuePair<string, IRecord> orgRecordIDToCopiedRecord in (set as IRecSetOperation).BatchCopySpecifiedRecords(orgRecordsOfForceLoadSet))
                        {
                            // The batch result key is the original's UUID. It finds the field in
                            // the copy that must point at the new record.
                            IField field = orgRecordUuidToRefField[orgRecordIDToCopiedRecord.Key];
                            allCreatedRecordsBeforeInEdit.Add(orgRecordIDToCopiedRecord.Value);
                            fieldToValue.Add(new KeyValuePair<IField, object>(field, orgRecordIDToCopiedRecord.Value.UUID));
                        }
                    }
                    BatchSetFieldsValueInOneOperation(targetRecord.RecSet.Document, fieldToValue);
                }
            }

            // Every created record, top copies and force-load copies alike, is returned in
            // creation order with a null carried record. The force-load path, by contrast, pairs
            // copies with their carried records.
            List<KeyValuePair<IRecord, IRecord>> results = new List<KeyValuePair<IRecord, IRecord>>(); //record, carried

            if (allCreatedRecordsBeforeInEdit != null && allCreatedRecordsBeforeInEdit.Any())
            {
                foreach (IRecord record in allCreatedRecordsBeforeInEdit)
                {
                    results.Add(new KeyValuePair<IRecord, IRecord>(record, null));
                }
            }

            return results;
        }

        /// <summary>
        /// Works out, for each product family the set resides in, the maximum record count when the
        /// MVO entry carries nothing but the family itself. A temporary definition document is
        /// built for the top set and disposed in the finally block.
        /// </summary>
        public Dictionary<ProductFamily, int> GetRecSetNoMvoMaxNumber(PACType pacType, string setName)
        {
            IBLDocument defDoc = null;
            try
            {
                Dictionary<ProductFamily, int> result = new Dictionary<ProductFamily, int>();

                string topSetName = setName;
                // Embedded sets are resolved to their top set because the definition document is
                // built per top set.
                if (GetSetTypeByRecsetSetName(pacType, setName) == RelationShipType.Embedded)
                {
                    topSetName = GetTopSetName(pacType, setName);
                }

                defDoc = _blOperationInternalUtility.CreateDefStructureOfSet(topSetName, pacType);

                List<string> recSetPaths = new List<string>() { setName };
                IRecSet recSet = null;
                using (FindSpecifiedRecSetsVisitor visitor = new FindSpecifiedRecSetsVisitor(recSetPaths))
                {
                    // The set is located with a structure-only walk. If no record set of that name
                    // is found, indexing the empty result throws and the catch converts it.
                    defDoc.Root.AcceptStructureOnly(visitor);
                    recSet = visitor.BLRecsets[0];
                }

                // ResideProductFamily is split into single families by
                // ConvertProductFamilyMassToList, and each family gets one dictionary entry; a
                // family listed twice would make Add throw.
                foreach (ProductFamily productFamily in recSet.ResideProductFamily.ConvertProductFamilyMassToList())
                {
                    // A duplicative set with an Independent relationship is fixed at 1 per family.
                    // Every other set gets MaxNumOriginal after an MVO entry holding only the
                    // product family is applied.
                    if (recSet.RecSetType == SetType.Duplicative &&
                        GetSetTypeByRecsetSetName(pacType, setName) == RelationShipType.Independent)
                    {
                        result.Add(productFamily, 1);
                    }
                    else
                    {
                        MVOEntry mvoEntry = new MVOEntry { Productfamily = productFamily };
                        IRecSet mvoModifiedRecSet = _blOperationInternalUtility.ApplyMVORecSet(productFamily.Convert(), recSet, mvoEntry);

                        result.Add(productFamily, mvoModifiedRecSet.MaxNumOriginal);
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Bl_Operation_GetRecSetNoMvoMaxNumber_Exception, ex);
            }
            finally
            {
              
                if (defDoc != null)
                {
                    defDoc.Dispose();
                }
            }
        }

        /// <summary>
        /// Resolves by recSet.Name through the name overload. A failure there is already converted,
        /// then passes through this catch with the same code.
        /// </summary>
        public Dictionary<ProductFamily, int> GetRecSetNoMvoMaxNumber(PACType pacType, IRecSet recSet)
        {
            try
            {
                return this.GetRecSetNoMvoMaxNumber(pacType, recSet.Name);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Bl_Operation_GetRecSetNoMvoMaxNumber_Exception, ex);
            }
        }

        /// <summary>
        /// Fills missing configuration records from the document's own MVO entry, with no extra
        /// HOptions.
        /// </summary>
        public UpdatedData FillMissedConfigurationRecords(IBLDocument doc, ActionTypes actionType)
        {
            return UpdateDocByInternalRulesAndHoptions(doc, actionType, null);
        }

        /// <summary>
        /// Same as above, except that each string in internalHOptions is added to the MVO entry as
        /// an HOption.
        /// </summary>
        public UpdatedData FillMissedConfigurationRecords(IBLDocument doc, ActionTypes actionType, List<string> internalHOptions)
        {
            return UpdateDocByInternalRulesAndHoptions(doc, actionType, internalHOptions);
        }

        /// <summary>
        /// Variant that starts from a stored configuration. The returned UpdatedDoc is switched to
        /// edit mode before it is returned.
        /// </summary>
        public UpdatedData FillMissedConfigurationRecords(Configuration config, ProductFamily productFamily, MVOEntry mvo, ActionTypes actionType)
        {
            try
            {
                UpdatedData retData = _blOperationInternalUtility.FillMissedConfigurationRecords(config, productFamily, mvo, actionType);

                DocumentFactorySingleTon.Factory.BeginEditDocument(retData.UpdatedDoc);
                return retData;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Bl_Operation_FillMissedConfigurationRecords_Exception, ex);
            }
        }

        /// <summary>
        /// Derives the document's MVO entry, which may switch the document into construct mode, and
        /// adds any internal HOptions. The PAC's loader then fills in missing records, and the
        /// updated document is returned in edit mode.
        /// </summary>
        private static UpdatedData UpdateDocByInternalRulesAndHoptions(IBLDocument doc, ActionTypes actionType, List<string> internalHOptions)
        {
            try
            {
                MVOEntry mvoEntry = GetMvoEntryByDoc(doc);

                if (internalHOptions != null)
                {
                    // Each tag becomes an HOption whose OptionTag and OptionID are both the
                    // string. Duplicates of options already in the entry are not filtered out.
                    IEnumerable<HOption> hOptions = internalHOptions?.Select(x => new HOption { OptionTag = x, OptionID = x });
                    mvoEntry.Options.AddRange(hOptions);
                }
                PACType pac = doc.ProductLine.Convert();
                BL.Constructor.Interface.IBLLoader loader = BL.Constructor.Service.BLLoaderFactory.Instance.GetBlLoader(pac);
                UpdatedData retData = loader.FillMissedConfigurationRecords(doc, mvoEntry, actionType);

                DocumentFactorySingleTon.Factory.BeginEditDocument(retData.UpdatedDoc);
                return retData;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Bl_Operation_FillMissedConfigurationRecords_Exception, ex);
            }
        }

        private static MVOEntry GetMvoEntryByDoc(IBLDocument doc)
        {
            //this method is for Configuraion doc, not for set mode!
            if (doc.DocMode == DocMode.Set)
            {
                throw new ArgumentException("The Document mode should be Configuration mode.");
            }
            // An edit-mode document is switched to construct mode before the MVO read and is left
            // in that mode here.
            if (doc.IsEditMode)
            {
                DocumentFactorySingleTon.Factory.BeginConstructDocument(doc);
            }

            MVOEntry mvoEntry = MVOProvider.SingleInstance.GetMVOEntryFromBLDocument(doc);		
            return mvoEntry;
        }

        /// <summary>
        /// Returns the first record of the named record set, or null when the document is null, the
        /// set is absent or the set is empty. Before searching, it turns constraints off for the
        /// document and runs the DeepAddOneRecord visitor over the whole tree; neither step is
        /// undone here.
        /// </summary>
        public IRecord FindRecordBySetName(IBLDocument doc, string setName)
        {
            try
            {
                if (doc == null)
                {
                    return null;
                }
                DocumentFactorySingleTon.Factory.SetConstaintLevel(ConstraintLevel.Off, doc);
                using (DeepAddOneRecord addOneRecordVistor = new DeepAddOneRecord())
                {
                    doc.Root.Accept(addOneRecordVistor);
                }

                List<string> recSetPaths = new List<string>() { setName };
                using (FindSpecifiedRecSetsVisitor visitor = new FindSpecifiedRecSetsVisitor(recSetPaths))
                {
                    doc.Root.Accept(visitor);
                    if (visitor.BLRecsets == null || !visitor.BLRecsets.Any())
                    {
                        return null;
                    }
                    if (visitor.BLRecsets[0].TotalNum == 0)
                    {
                        return null;
                    }
                    // Only the first record is returned, even when the set holds more.
                    return visitor.BLRecsets[0][0];
                }

            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Bl_Operation_FindRecordBySetPath_Error, ex);
            }
        }

        public IReadOnlyList<ProductFamily> GetSetProductFamily(string setName, PACType pacType)
        {
            try
            {
                // The structure header's ProductFamily value is split into single families and
                // returned as a read-only list.
                return ((ProductFamily)_blOperationInternalUtility.GetStructureHeader(pacType, setName).ProductFamily).ConvertProductFamilyMassToList().ToList();
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Bl_Operations_GetSetProductFamily_Exception, ex);           
            }
        }


        public List<string> RetrieveMandantorySets(PACType pacType)
        {
            try
            {
                List<string> mandatorySets = _blOperationInternalUtility.RetrieveMandantorySets(pacType);
                return mandatorySets;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_RetrieveMandantorySets_Error, ex);
            }
            
        }

        /// <summary>
        /// Returns the record-set objects in the document for the PAC's mandatory set names, in the
        /// order the visitor finds them. Names absent from the document are simply missing, and
        /// when there are no mandatory names the result is a new empty list.
        /// </summary>
        public List<IRecSet> RetrieveMandantorySets(PACType pacType, IBLDocument doc)
        {
            try
            {
                List<string> mandatorySets = _blOperationInternalUtility.RetrieveMandantorySets(pacType);
                if(mandatorySets==null || !mandatorySets.Any())
                {
                    return new List<IRecSet>();
                }
                List<IRecSet> recSetList = null;
                using (FindSpecifiedRecSetsVisitor visitor = new FindSpecifiedRecSetsVisitor(mandatorySets))
                {
                    doc.Root.Accept(visitor);
                    recSetList = visitor.BLRecsets;
                }
                return recSetList;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_RetrieveMandantorySets_Error, ex);
            }

        }

        /// <summary>
        /// Finds the GUIDs of records referenced from the set that must be loaded with it. A
        /// referenced GUID counts when its refer type is among the dependent sets of one of the
        /// embedded sets found in the node.
        /// </summary>
        public List<Guid> GetDependentSetList(PACType curPac, DBNode dbNode)
        {
            try
            {
                // A null node, null children or an empty child list is rejected with the
                // field-empty error, then converted by the catch.
                if (dbNode?.ChildNodesList == null || !dbNode.ChildNodesList.Any())
                {
                    throw new LegacyCommonException(CommonErrorCode.General_BO_FieldValueIsNullOrEmpty, nameof(dbNode.ChildNodesList));
                }

                List<Guid> depSetGuidList = new List<Guid>();
                Dictionary<Guid, string> translatedGuidReferTypeDic;
                using (FindReferFieldFormDBNodeVisitor visitor = new FindReferFieldFormDBNodeVisitor())
                {
                    dbNode.AcceptInternal(visitor);
                    translatedGuidReferTypeDic = visitor.RefFieldValueReferTypeDic;
                }

                List<string> embeddedSetNameList;
                using (FindEmbeddedSetInDBNodeVisitor visitor = new FindEmbeddedSetInDBNodeVisitor())
                {
                    dbNode.AcceptInternal(visitor);
                    embeddedSetNameList = visitor.EmbeddedSets;
                }


                // Dependent sets are requested one embedded set at a time. A GUID is added once
                // per embedded set that lists its type, so if EmbA and EmbB both depend on type X,
                // a GUID of type X appears twice.
                foreach (string embeddedSetName in embeddedSetNameList)
                {
                    Dictionary<string, List<string>> depSetResult = _blOperationInternalUtility.RetrieveDependSets(curPac, new List<string> { embeddedSetName });
                    if (depSetResult.ContainsKey(embeddedSetName))
                    {
                        foreach (var translatedGuid in translatedGuidReferTypeDic)
                        {
                            if (depSetResult[embeddedSetName].Contains(translatedGuid.Value))
                            {
                                depSetGuidList.Add(translatedGuid.Key);
                            }
                        }
                    }
                }
                return depSetGuidList;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_GetDependentSetList_Error, ex);
            }
        }


        /// <summary>
        /// Adds the records of a DB node into the same-named top-level record set of a set-mode
        /// document; configuration-mode documents are rejected. The false argument to
        /// UpdateBLRecsetByAddDBNodes is passed as is.
        /// </summary>
        public void LoadDepSetUponSetMode(IBLDocument doc, DBNode dbNode)
        {
            try
            {
                if (doc == null)
                {
                    throw new ArgumentNullException(nameof(doc));
                }
                if (doc.DocMode == DocMode.Configuration)
                {
                    throw new ArgumentException($"{nameof(doc.DocMode)} is {DocMode.Configuration}");
                }
                IRecSet recset = doc.Root.GetRecSetOfTopLevel(dbNode.Name);
                DocumentUpdateUtility utility = new DocumentUpdateUtility();
                utility.UpdateBLRecsetByAddDBNodes(recset, dbNode, false);
            }

            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_LoadDepSetUponSetMode_Error, ex);
            }
        }

        /// <summary>
        /// Checks whether the recSetType of a referfield requires load with it. 
        /// </summary>
        public bool IsReferFieldNeedLoadSet(PACType curPac, IRefField field)
        {
            try
            {
                // Dependencies are looked up for the field's top record set, not for the set that
                // directly holds the field. The answer is true only when the field's current refer
                // set type is listed.
                string topRecSetName = (field as INodeInternal).TopRecSet.Name;
                Dictionary<string, List<string>> depSetResult = _blOperationInternalUtility.RetrieveDependSets(curPac, new List<string> { topRecSetName });
                if (!depSetResult.ContainsKey(topRecSetName))
                {
                    return false;
                }
                else
                {
                    return depSetResult[topRecSetName].Contains(field.CurReferSetType);
                }
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_IsReferFieldNeedLoadSet_Error, ex);
            }
        }

        public bool CheckModelNumberInAliasMap(ProductFamily productFamily, string modelNumber,string aliasName)
        {
            try
            {
                // The MVO handler is chosen by the PAC type converted from the product family,
                // then asked whether the model number belongs to the alias group.
                return BL.Constructor.Service.MVOHandlerFactory.Instance().GetMvoHanlder(productFamily.Convert()).CheckModelNumberInModelGroup(productFamily, modelNumber, aliasName);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_CheckModelNumberInAliasMap_Error, ex);
            }
        }

        public List<string> GetOriginalRefset(PACType pacType, string recsetName, string fieldName)
        {
            try
            {
                // Loader lookup by PAC type; this method adds only failure conversion.
                return BL.Constructor.Service.BLLoaderFactory.Instance.GetBlLoader(pacType).GetOriginalRefset(recsetName, fieldName);                
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_GetOriginalRefset_Error, ex);
            }
        }

        public List<string> GetShareableTopSet(ProductFamily productFamily)
        {
            try
            {
                return BL.Constructor.Service.BLLoaderFactory.Instance.GetBlLoader(productFamily.Convert()).GetShareableTopSet(productFamily);
            }
            catch(Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_GetShareableTopSet_Error, ex);
            }
        }

        public DBNodeDataModels.DBUpgradeInfo GetDBUpgradeInfo(PACType pacType, EmModelDataModelVersions.DataModelVersionInfo sourceVersion)
        {
            // The DB-upgrade members forward to the DBUpgrade instance for the PAC type and add no
            // failure conversion, so its exceptions reach the caller as thrown.
            return DBUpgradeFactory.Instance(pacType).GetDBUpgradeInfo(sourceVersion);
        }


        public DBNode InitDBNodeToLatestStruct(PACType pacType, DBNode set)
        {
            return DBUpgradeFactory.Instance(pacType).InitDBNodeToLatestStruct(set);
        }

        public IList<DBNodeDataModels.DBUpgradeResolverSetRequest> GetDBUpgradeResolverSetRequests(PACType pacType, EmModelDataModelVersions.DataModelVersionInfo toVersion)
        {
            return DBUpgradeFactory.Instance(pacType).GetDBUpgradeResolverSetRequests(toVersion);
        }

        public DBNodeDataModels.DBResolverSaveData ResolveDBSet(PACType pacType, DBNodeDataModels.DBUpgradeSet set)
        {
            return DBUpgradeFactory.Instance(pacType).ResolveDBSet(set);
        }

        public DBNodeDataModels.DBUpgradeFinalizeInfo  GetDBUpgradeFinalizeInfo(PACType pacType, EmModelDataModelVersions.DataModelVersionInfo sourceVersion)
        {
            return DBUpgradeFactory.Instance(pacType).GetDBUpgradeFinalizeInfo(sourceVersion);
        }

        /// <summary>
        /// The finalize change data is taken from the raw set before the document is opened. The
        /// document is then opened with its dependent sets, turned into save data and
        /// post-processed with that change data. The document is disposed when the using block
        /// ends, after the save data is complete.
        /// </summary>
        public BLEditSaveDataArg FinalizeDBUpgrade(PACType pacType, DBNode set)
        {
            DBUpgrade.DBUpgrade dbUpgrade = DBUpgradeFactory.Instance(pacType);
            DBUpgrade.DBUpgradePreFinalizeData data = dbUpgrade.GetDBUpgradeFinalizeChangeData(set);

            using (IBLDocument doc = OpenConfigurationSetWithForceLoad(pacType, set))
            {
                BLEditSaveDataArg resultData= GenerateSaveDataForDBUpgrade(pacType, doc);

                dbUpgrade.ProcessDBUpgradeSaveData(resultData, data);

                return resultData;
            }
        }
        /// <summary>
        /// Upgrades the legacy configuration's data, then reopens it as a document to regenerate
        /// its DB node and extension.
        /// </summary>
        public Configuration UpgradeLegacyConfToLast(PACType pacType, Configuration config, EmModelDataModelVersions.DataModelVersionInfo currentConfVersion)
        {
            Configuration newConfig= DBUpgradeFactory.Instance(pacType).UpgradeLegacyConfToLast(pacType, config, currentConfVersion);
            return FinalizeDBUpgradeForConfig(pacType, newConfig);
        }

        private Configuration FinalizeDBUpgradeForConfig(PACType pacType, Configuration config)
        {
            try
            {
                // The opened document is disposed when this block ends. On success the config's DB
                // node and extension are replaced with the regenerated ones.
                using (IBLDocument doc = OperationFactory.Instance.OpenConfiguration(config))
                {
                    // The change log of the freshly opened document feeds
                    // CreateConfigurationColumn. A null result leaves the configuration's DB node
                    // and extension as they were.
                    DocChangedLog docChangedLog= DBUpgradeFactory.Instance(pacType).GenerateChangedLog(doc);
                    Configuration newConfig= CompileIntegration.SingleInstance.CreateConfigurationColumn(doc, docChangedLog, config.ProductFamily);

                    if(newConfig!=null)
                    {
                        config.DBNode = newConfig.DBNode;
                        config.ConfigurationExt = newConfig.ConfigurationExt;
                    }
                }

                return config;
            }
            catch(Exception ex)
            {
                // Any failure is logged through Core_Logger with the configuration name and
                // rethrown as a new LegacyCommonException that keeps the original as its inner
                // exception.
                LegacyCommonException newEx = new LegacyCommonException(CommonErrorCode.BlOpertion_FinalizeDBUpgradeForConfig_Error, FormattableString.Invariant($"Fail Upgrade Legacy Configuration: {config.Name} when do Finalize."), ex);
                BlLogManager.GetLogger("Core_Logger").Error(newEx);
                throw newEx;
            }
			
        }

        private IBLDocument OpenConfigurationSetWithForceLoad(PACType pacType, DBNode set)
        {
            // Opens the set through OperationFactory.Instance, then loads its dependent sets into
            // the same document.
            IBLDocument doc = OperationFactory.Instance.OpenConfigurationSet(set, pacType);
            LoadDependentSet(pacType, doc, set);
            return doc;
        }

        private void LoadDependentSet(PACType pacType, IBLDocument doc, DBNode set)
        {
            // Gathers the dependent records by UUID from the set's own DB node and loads them into
            // the document in set mode. When there are no dependents or no matching records, the
            // document is left unchanged.
            IList<Guid> depUuids = OperationFactory.Instance.GetDependentSetList(pacType, set);
            if (depUuids != null && depUuids.Any())
            {
                // GUIDs are turned into strings with ToString, which gives the lowercase
                // hyphenated text that the visitor receives.
                using (LoadSetsByRecordUuidsVisitor visitor = new LoadSetsByRecordUuidsVisitor(depUuids.Select(x => x.ToString()).ToList()))
                {
                    set.Accept(visitor, null);
                    DBNode depSet = visitor.ResultSet;

                    if (depSet != null)
                    {
                        OperationFactory.Instance.LoadDepSetUponSetMode(doc, depSet);
                    }
                }
            }
        }

        /// <summary>
        /// Builds save data for an upgrade. Unlike GetSaveDataFromDoc, which takes sync data from
        /// the change log, it takes sync data from the whole document.
        /// </summary>
        private BLEditSaveDataArg GenerateSaveDataForDBUpgrade(PACType pacType, IBLDocument doc)
        {
            DocChangedLog changedLog =  DBUpgradeFactory.Instance(pacType).GenerateChangedLog(doc);
            BLEditSaveDataArg result = this.ConvertChangeLogToSaveData(pacType, changedLog);

            // DBUpgrade is OR'ed in, keeping any change-type flags the conversion already set.
            result.ChangeType = result.ChangeType | ChangeType.DBUpgrade;
            result.SyncData = this.GenerateSyncDataFromDoc(pacType, doc);
            // GenerateSyncRecords reads result.SyncData, so SyncData must be filled before this
            // call.
            result.SyncRecords = this.GenerateSyncRecords(pacType, result, changedLog);
            OptionListCaculateUtility.FillHoptionDataIntoRecords(pacType, result.SyncRecords, changedLog);

            return result;
        }

        private SyncData GenerateSyncDataFromDoc(PACType pacType, IBLDocument doc)
        {
            SyncData syncData = new SyncData();
            // Sync data is generated with DataUsage.Write for every record of each top set that is
            // neither virtual nor radio-specific. Records that yield null are skipped.
            foreach (IRecSet set in doc.GetTopSetList().Where(item => !item.IsVirtual && !item.IsRadioSpecific))
            {
                foreach (IRecord record in set)
                {
                    SyncData_Record syncRecord = this.GenerateSyncDataFromBLRecord(pacType, record, DataUsage.Write);

                    if (syncRecord != null)
                    {
                        syncData.ModifiedRecords.Add(syncRecord);
                    }
                }
            }
            return syncData;
        }

        #region editor

        /// <summary>
        /// Builds a definition document for the set, switches it to edit mode and appends one
        /// record with its child sets. The inner catch disposes the document before the outer one
        /// converts the failure, so a failed call leaves no open document behind.
        /// </summary>
        public IBLDocument NewOneTopRecordInSetMode(string setName, PACType pacType)
        {
            try
            {
                IBLDocument blDoc = _blOperationInternalUtility.CreateDefStructureOfSet(setName, pacType);
                try
                {
                    BeginEditDocument(blDoc);
                    // AddOneRecord checks the mutex and capacity rules first and throws if the
                    // record cannot be added.
                    AddOneRecord(blDoc.Root.GetRecSetOfTopLevel(setName));
                    return blDoc;
                }
                catch
                {
                    blDoc.Dispose();
                    throw;
                }
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_NewOneTopRecordInSetMode_Error, ex);
            }
        }

        /// <summary>
        /// Both accessors rely on the node implementing INodeInternal; any other node makes the
        /// cast null and the property read throw.
        /// </summary>
        public IRecSet GetTopRecSet(INode blNode)
        {
            return (blNode as INodeInternal).TopRecSet;
        }

        public IRecord GetTopReocrd(INode blNode)
        {
            return (blNode as INodeInternal).TopRecord;
        }

        /// <summary>
        /// Same steps as NewOneTopRecordInSetMode, but the record is appended with the given field
        /// inputs. For a weak-type set those inputs must include the type field.
        /// </summary>
        public IBLDocument NewOneTopRecordInSetModeWithInput(string setName, PACType pacType, IList<KeyValuePair<string, object>> inputs)
        {
            try
            {
                IBLDocument blDoc = _blOperationInternalUtility.CreateDefStructureOfSet(setName, pacType);
                try
                {
                    BeginEditDocument(blDoc);
                    AddOneRecordWithInputData(blDoc.Root.GetRecSetOfTopLevel(setName), inputs);
                    return blDoc;
                }
                catch
                {
                    blDoc.Dispose();
                    throw;
                }
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOpertion_NewOneTopRecordInSetModeWithInput, ex);
            }
        }

        public void DeleteOneRecord(ISet set, string delRecordUUID)
        {
            try
            {
                // A set that is not an IRecSet, null included, is rejected. The UUID is deleted
                // through the same list-based call that DeleteRecords uses.
                if (!(set is IRecSet))
                {
                    throw new ArgumentException("not correct location to delete record");
                }

                IRecSet recSet = set as IRecSet;

                (recSet as IRecSetOperation).DelRecords(new List<string>() { delRecordUUID });

                if (recSet.Document.LogUserInput) //for test only
                {
                    // The logged lines are code templates naming the set's FullRelPath. They are
                    // written only when the document has LogUserInput set.
                    BlLogManager.GetLogger("Recording_Logger").Debug(string.Format(System.Globalization.CultureInfo.InvariantCulture, " <Code>IRecord selRecord = TestUtility.FindRecordWithSpecificFieldValue(\"{0}\", \"fieldName\", \"ProperityName\", \"PropertyValue\"); </Code>", recSet.FullRelPath));
                    BlLogManager.GetLogger("Recording_Logger").Debug(" <Code> (selRecord.Parent as IRecSet).DelRecord(selRecord); </Code>");
                }

            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_DeleteOneRecord_Error, ex);
            }
        }

        /// <summary>
        /// Deletes several records in one call. The recording log output is the same as for a
        /// single deletion.
        /// </summary>
        public void DeleteRecords(ISet set, IList<string> lstDelRecords)
        {
            try
            {
                if (!(set is IRecSet))
                {
                    throw new ArgumentException("not correct location to delete record");
                }

                IRecSet recSet = set as IRecSet;

                (recSet as IRecSetOperation).DelRecords(lstDelRecords);
                if (recSet.Document.LogUserInput) //for test only
                {
                    BlLogManager.GetLogger("Recording_Logger").Debug(string.Format(System.Globalization.CultureInfo.InvariantCulture, " <Code>IRecord selRecord = TestUtility.FindRecordWithSpecificFieldValue(\"{0}\", \"fieldName\", \"ProperityName\", \"PropertyValue\"); </Code>", recSet.FullRelPath));
                    BlLogManager.GetLogger("Recording_Logger").Debug(" <Code> (selRecord.Parent as IRecSet).DelRecord(selRecord); </Code>");
                }
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_DeleteOneRecord_Error, ex);
            }
        }

        /// <summary>
        /// Removes, in one deletion call, the records of a Nature00 or ForceLoad set for which
        /// ListAllReferFields() yields nothing. Sets of any other nature are left untouched.
        /// </summary>
        public void DeleteUnUsedGlobalRecords(IRecSet globalRecset)
        {
            try
            {
                if (globalRecset.RecSetNatureType == NatureType.Nature00 ||
                    globalRecset.RecSetNatureType == NatureType.ForceLoad)
                {
                    IList<IRecord> list = new List<IRecord>();
                    foreach(var m in globalRecset.Children)
                    {
                        // Only children that are records are considered.
                        if ((m is IRecord) && !(m as IRecord).ListAllReferFields().Any())
                        {
                            list.Add(m as IRecord);
                        }
                    }
                    // DelRecords is called only when something was collected.
                    if (list.Any())
                    {
                        (globalRecset as IRecSetOperation).DelRecords(list);
                    }
                }
                    
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_DeleteGlobalRecordByUnusedRecords_Error, ex);
            }
        }

        public bool CanDeleteOneRecord(ISet set, string delRecordUUID)
        {
            try
            {
                // Wraps the UUID in a one-item list and uses the shared check.
                return this.CanDeleteRecords(set, new List<string>() { delRecordUUID });
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_CanDeleteRecords_Error, ex);
            }
        }

        /// <summary>
        /// Answers whether the records may be deleted and reports why not. errorCode starts as
        /// NoError. A non-record-set argument gives false with BlCore_Check_Constraint_Hit, while a
        /// mandatory set gives false with errorCode still NoError.
        /// </summary>
        public bool CanDeleteRecords(ISet set, IList<string> delRecordUUIDList, out CommonErrorCode errorCode)
        {
            try
            {
                errorCode = CommonErrorCode.NoError;
                //detect set null
                if (!(set is IRecSet))
                {
                    errorCode = CommonErrorCode.BlCore_Check_Constraint_Hit;
                    return false;
                }

                //detect whether the set is mandatory
                if ((set as IRecSet).IsMandatory)
                {
                    return false;
                }

                return (set as IRecSet as IRecSetOperation).CanDelRecords(delRecordUUIDList, out errorCode);
            }

            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_CanDeleteRecords_Error, ex);
            }
        }

        public bool CanDeleteRecords(ISet set, IList<string> delRecordUUIDList)
        {
            CommonErrorCode errorCode;
            return this.CanDeleteRecords(set, delRecordUUIDList, out errorCode);
        }

        /// <summary>
        /// A set that is not a record, or a null recset, answers true without asking the recset.
        /// Only a real record in a real recset is checked.
        /// </summary>
        public bool CanMoveRecordDown(IRecSet recset, ISet set)
        {
            IRecord record = set as IRecord;
            return record == null || recset == null || (recset as IRecSetOperation).CanMoveRecordDown(record);
        }

        public bool CanMoveRecordUp(IRecSet recset, ISet set)
        {
            IRecord record = set as IRecord;
            return record == null || recset == null || (recset as IRecSetOperation).CanMoveRecordUp(record);
        }

        #endregion

        #region Edit from CPS
        /// <summary>
        /// Appends one default record, together with its child sets, after CanAddOneRecord approves
        /// it.
        /// </summary>
        public IRecord AddOneRecord(IRecSet recset)
        {
            try
            {
                if (!this.CanAddOneRecord(recset))
                {
                    throw new LegacyCommonException(CommonErrorCode.General_Operation_Error, "Cannot add one record for current recset.");
                }

                IRecord retRecord = (recset as IRecSetOperation).AppendRecordWiChildSet();

                if (recset.Document.LogUserInput) //for test only
                {
                    BlLogManager.GetLogger("Recording_Logger").Debug(string.Format(System.Globalization.CultureInfo.InvariantCulture, " <Code> IRecord newRecord=TestUtility.AppendOneDefaultRecord(\"{0}\"); </Code>", recset.FullName));
                }

                return retRecord;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_AddOneRecord_Error, ex);
            }
        }

        /// <summary>
        /// Requires room for all num records and no conflicting mutex set before appending. When
        /// room is short, nothing is appended.
        /// </summary>
        public void AppendMultipleRecords(IRecSet recset, int num)
        {
            try
            {
                if (!(recset as IRecSetOperation).CanAppendRecords(num) || !this.CanAddAssignForMutexSet(recset))
                {
                    throw new LegacyCommonException(CommonErrorCode.General_Operation_Error, "Cannot add one record for current recset.");
                }

                (recset as IRecSetOperation).AppendRecordsWiChildSet(num);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_AppendMultipleRecords_Error, ex);
            }
        }

        /// <summary>
        /// Combines the mutex rule with capacity for a single record; a null set answers false.
        /// </summary>
        public bool CanAddOneRecord(IRecSet recset)
        {
            try
            {
                if (recset == null)
                {
                    return false;
                }

                if (!this.CanAddAssignForMutexSet(recset))
                {
                    return false;
                }

                return (recset as IRecSetOperation).CanAppendRecords(1);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Bl_Operation_CanAddOneRecord_Exception, ex);
            }
        }

        /// <summary>
        /// Only a duplicative set in a configuration-mode document is subject to mutex rules. Such
        /// a set cannot take new records while any of its mutex top-level sets holds a record: if
        /// SetA is mutex with SetB and SetB has 1 record, SetA answers false.
        /// </summary>
        private bool CanAddAssignForMutexSet(IRecSet recset)
        {
            if (recset != null && recset.Document.DocMode == DocMode.Configuration && recset.RecSetType == SetType.Duplicative)
            {
                PACType pacType = recset.Document.ProductLine.Convert();
                // A nameless set is rejected outright because the mutex lookup is keyed by name.
                if (string.IsNullOrEmpty(recset.Name))
                {
                    throw new LegacyCommonException(CommonErrorCode.General_BO_FieldNameIsNullOrEmpty, FormattableString.Invariant($"Missing Record Set Name: {nameof(recset.Name)}"));
                }
                Dictionary<string, List<string>> mutexSets = BL.Constructor.Service.BLLoaderFactory.Instance.GetBlLoader(pacType).RetrieveMutexSets(new List<string>() { recset.Name });
                if (mutexSets.ContainsKey(recset.Name))
                {
                    foreach (string mutexSet in mutexSets[recset.Name])
                    {
                        IRecSet targetSet = recset.Document.Root.GetRecSetOfTopLevel(mutexSet);
                        if (targetSet != null && targetSet.TotalNum > 0)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// A null set gives 0; otherwise the value comes from the set's GetNewNumThres.
        /// </summary>
        public int GetNewNumThresOfRecSet(IRecSet recSet)
        {
            try
            {
                if (recSet == null)
                {
                    return 0;
                }

                return (recSet as IRecSetOperation).GetNewNumThres();
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_GetNewNumThresOfRecSet_Error, ex);
            }
        }

        /// <summary>
        /// For a weak-type set, the inputs must contain a pair for the type field and the set must
        /// accept that type. Other sets only need room for one record.
        /// </summary>
        public IRecord AddOneRecordWithInputData(IRecSet recSet, IList<KeyValuePair<string, object>> inputData)
        {
            try
            {
                if (!string.IsNullOrEmpty(recSet.WeakTypeFieldName))
                {
                    KeyValuePair<string, object> typePair = inputData.FirstOrDefault(x => x.Key == recSet.WeakTypeFieldName);

                    // FirstOrDefault on KeyValuePair returns a default pair whose key is null,
                    // which is how a missing type entry is detected.
                    if (typePair.Key == null)
                    {
                        throw new ArgumentNullException(nameof(inputData), "inputData is not correct");
                    }
                    if (!recSet.CanAppendRecordWithInput(typePair))
                    {
                        throw new LegacyCommonException(CommonErrorCode.General_Operation_Error, "Do not allow adding records as input data");
                    }
                }
                else
                    if (!(recSet as IRecSetOperation).CanAppendRecords(1))
                {
                    throw new LegacyCommonException(CommonErrorCode.General_Operation_Error, "Do not allow adding record");
                }

                return recSet.AppendRecordWiChildSetAndInputData(inputData);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_AddOneRecordWithInputData_Error, ex);
            }
        }

        /// <summary>
        /// Only weak-type sets are supported; others throw ArgumentNullException, which is
        /// converted. After the mutex and capacity checks, the input type is pre-checked because
        /// NeedPrecheck is true.
        /// </summary>
        public bool CanAddOneRecordWithInputType(IRecSet recSet, KeyValuePair<string, object> inputData)
        {
            try
            {
                if (string.IsNullOrEmpty(recSet.WeakTypeFieldName))
                {
                    throw new ArgumentNullException(nameof(recSet), "not supported");
                }

                if (!this.CanAddAssignForMutexSet(recSet))
                {
                    return false;
                }

                if (!this.CanAddOneRecord(recSet))//first check whether it exceed max num.
                {
                    return false;
                }
                if (NeedPrecheck)
                {
                    return recSet.CanAppendRecordWithInput(inputData);
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_CanAddOneRecordWithInputType_Error, ex);
            }
        }

        /// <summary>
        /// Passed as the precheck argument by GetTypesOfTopSetInSetMode.
        /// </summary>
        private static readonly bool NeedPrecheckInSetMode = true;
        /// <summary>
        /// A set counts as a weak-type set when the internal utility names a type field for it.
        /// </summary>
        public bool IsWeakTypeSetForTopSetInSetMode(string setName, PACType pacType)
        {
            try
            {
                if (!string.IsNullOrEmpty(_blOperationInternalUtility.RetrieveTypeField(setName, pacType)))
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_IsWeakTypeSetForTopSetInSetMode_Error, ex);
            }
        }

        /// <summary>
        /// Passed as the precheck argument to GetAvailableWeakTypes, and gates the
        /// CanAppendRecordWithInput call in CanAddOneRecordWithInputType.
        /// </summary>
        private static readonly bool NeedPrecheck = true;

        /// <summary>
        /// Returns the weak-type field name as key and the available type values as value; sets
        /// that are not weak-type are rejected.
        /// </summary>
        public KeyValuePair<string, IList<string>> GetTypesOfSet(IRecSet recSet)
        {
            try
            {
                bool result = NeedPrecheck;

                if (string.IsNullOrEmpty(recSet.WeakTypeFieldName))
                {
                    throw new ArgumentNullException(nameof(recSet), " this is not weak type recset");
                }

                return recSet.GetAvailableWeakTypes(result);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_GetTypesOfSet_Error, ex);
            }
        }

        public KeyValuePair<string, IList<string>> GetTypesOfTopSetInSetMode(string setName, PACType pacType)
        {
            try
            {
                bool result = NeedPrecheckInSetMode;
                return _blOperationInternalUtility.GetTypesOfTopSetInSetMode(setName, pacType, result);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_GetTypesOfTopSetInSetMode_Error, ex);
            }
        }

        public void SelectRefRecordFromServerPool(IRefField refField, DBNode addedDBNode)
        {
            try
            {
                if (refField == null)
                {
                    throw new ArgumentNullException(nameof(refField));
                }
                // The record set is resolved from the field's RecSetPath and filled from the DB
                // node with no deletions.
                IRecSet assignSet = refField.GetRecSetByAbsOrRelPath(refField.RecSetPath);
                AssignRecordsFromServerPool(assignSet, addedDBNode, null);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_SelectRefRecordFromServerPool_Error, ex);
            }
        }

        /// <summary>
        /// All the work happens in OpAssignRecordsFromServerDBNode. dellstUUID may be null, as
        /// SelectRefRecordFromServerPool passes it.
        /// </summary>
        public void AssignRecordsFromServerPool(IRecSet recSet, DBNode addedDBNode, List<string> dellstUUID)
        {
            try
            {

                new OpAssignRecordsFromServerDBNode(recSet, addedDBNode, dellstUUID).Execute();
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_AssignRecordsFromServerPool_Error, ex);
            }
        }
       
        /// <summary>
        /// Checks whether records of the given weak types and counts can be assigned into a
        /// duplicative set, optionally replacing one record. Null inputs throw a parameter error
        /// and a non-duplicative set throws InvalidOperationException; both are converted.
        /// </summary>
        public bool CanAssignCopySetFromServerPool(IRecSet recset, Dictionary<string, int> weakTypeAndRecordsCount, string delRecordUUID)
        {
            try
            {
                if ((recset == null) || (weakTypeAndRecordsCount == null))
                {
                    string recsetText = (recset != null) ? recset.Name : "null";
                    string weakTypeAndRecordsCountText = (weakTypeAndRecordsCount == null) ? "null" : weakTypeAndRecordsCount.Count.ToString();
                    throw new LegacyCommonException(CommonErrorCode.General_BO_OneOrMoreParameterIsNull, FormattableString.Invariant($"One or more null parameters. {nameof(recset)}:<{recsetText}>, {nameof(weakTypeAndRecordsCount)}:<{weakTypeAndRecordsCountText}>"));
                }

                if (recset.RecSetType != SetType.Duplicative)
                {
                    throw new InvalidOperationException();
                }

                if (!this.CanAddAssignForMutexSet(recset))
                {
                    return false;
                }

                // A UUID accepted by IsUnqiueRecordIdentifier frees one slot. With MaxNum 10 and
                // 10 records counted across shared sets, no UUID gives 10 <= 10 and so false,
                // while an accepted UUID gives 10 <= 9 and the checks continue.
                int delcount = delRecordUUID.IsUnqiueRecordIdentifier() ? 1 : 0;
                int recsetTotalNum = GetRecsetTotalNumberIncludingShareRecNumSet(recset);
                if (recset.MaxNum <= (recsetTotalNum - delcount))
                {
                    return false;
                }

                // For a shareable set limited to one record, the existing record must itself be
                // deletable for the replacement to go ahead.
                if (recset.RecSetType == SetType.Duplicative && recset.IsShareableSet && recset.MaxNum == 1 && delRecordUUID.IsUnqiueRecordIdentifier())
                {
                    if (!this.CanDeleteOneRecord(recset, delRecordUUID))
                    {
                        return false;
                    }

                }
				
                // The requested counts are summed, and one is taken off for a replaced record. So
                // {TypeA: 2, TypeB: 1} with an accepted UUID asks the set for room for 2.
                int countToBeAdd = 0;
                foreach (var item in weakTypeAndRecordsCount)
                {
                    countToBeAdd = countToBeAdd + item.Value;
                }
                if (!string.IsNullOrEmpty(delRecordUUID) && delRecordUUID.IsUnqiueRecordIdentifier())
                {
                    countToBeAdd = countToBeAdd - 1;
                }
    
                if (!(recset as IRecSetOperation).CanAppendRecords(countToBeAdd))
                {
                    return false;
                }

                // Every requested type must still be available, so one unavailable type fails the
                // whole request.
                if (recset.IsWeakTypeTable)
                {
                    foreach (var item in weakTypeAndRecordsCount)
                    {
                        if (!recset.GetAvailableWeakTypes(true).Value.Contains(item.Key))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.Bl_Operations_CanAddCopySetFromServerPool_Exception, ex);
            }
        }

        /// <summary>
        /// Counts the records that share one limit. With no share list this is the set's own
        /// TotalNum; otherwise it is the sum over the listed top-level sets, with missing sets
        /// skipped, and the set's own records count only if its name is in the list.
        /// </summary>
        private static int GetRecsetTotalNumberIncludingShareRecNumSet(IRecSet recset)
        {
            int recsetTotalNum = 0;
            if (recset.ShareRecNumSetLst == null || !recset.ShareRecNumSetLst.Any())
            {
                recsetTotalNum = recset.TotalNum;
            }
            else
            {
                foreach (string setName in recset.ShareRecNumSetLst)
                {
                    IRecSet set = recset.Document.Root.GetRecSetOfTopLevel(setName);
                    if (set != null)
                    {
                        recsetTotalNum = recsetTotalNum + set.TotalNum;
                    }
                }
            }

            return recsetTotalNum;
        }

        #endregion

        #region Not Editor And snapshot

        public IBLDocument OpenSnapshot(string sourceFielName)
        {
            // Reads the whole file as text and deserializes a document from the XML. File and
            // parse errors are not converted.
            string docContext = File.ReadAllText(sourceFielName);

            return DocumentFactorySingleTon.Factory.DeserializeDocumentFromXml(docContext);
        }

        public void AddSnapshot(IBLDocument doc, string fileName, bool NeedFormattedDoc)
        {
            // Writes the document as XML to the file, formatted when NeedFormattedDoc is set.
            DocumentFactorySingleTon.Factory.SerializeDocumentToXmlFile(doc, fileName, NeedFormattedDoc);
        }

        public IList<INode> FindFields(IBLDocument doc, string findStr)
        {
            // Runs a find operation over the document and returns the nodes it found.
            OpFindFields op = new OpFindFields(doc, findStr);
            op.Execute();
            return op.FoundNodes;
        }

        /// <summary>
        /// Parses the string with the field's own parser and sets the value only if parsing
        /// succeeds. The type tests run in order and the first match decides. A parse failure, an
        /// unsupported field type or a null field returns false and leaves the value as it was.
        /// </summary>
        public bool TrySetFieldValueByStringValue(IField blField, string strValue)
        {
            try
            {
                if (blField is IBoolField)
                {
                    if ((blField as IBoolField).TryParseStringValueToValue(strValue, out bool val))
                    {
                        (blField as IBoolField).Value = val;//'normal set' can be used, because return value is already converted.
                        return true;
                    }
                }
                else if (blField is IIntegerField)
                {
                    if ((blField as IIntegerField).TryParseStringValueToValue(strValue, out int val))
                    {
                        (blField as IIntegerField).Value = val;
                        return true;
                    }
                }
                else if (blField is IDecimalField)
                {
                    if ((blField as IDecimalField).TryParseStringValueToValue(strValue, out decimal val))
                    {
                        (blField as IDecimalField).Value = val;
                        return true;
                    }
                }
                else if (blField is IStrField)
                {
                    if ((blField as IStrField).TryParseStringValueToValue(strValue, out string val))
                    {
                        (blField as IStrField).Value = val;
                        return true;
                    }
                }
                else if (blField is IListField)
                {
                    if ((blField as IListField).TryParseStringValueToValue(strValue, out string val))
                    {
                        (blField as IListField).Value = val;
                        return true;
                    }
                }
                else if (blField is IRefField)
                {
                    //we have to keep bl value, because it is before prefile.
                    if ((blField as IRefField).TryParseStringValueToValue(strValue, out string val))
                    {
                        (blField as IRefField).Value = val;
                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_TrySetFieldValueByStringValue_Exception, ex);
            }
        }

        /// <summary>
        /// Null documents are rejected with ArgumentNullException before the factory is called. The
        /// three lifecycle methods below follow the same pattern, each converting under its own
        /// code.
        /// </summary>
        public void BeginEditDocument(IBLDocument doc)
        {
            try
            {
                if (doc == null)
                {
                    throw new ArgumentNullException(nameof(doc), "Document is null");
                }
                DocumentFactorySingleTon.Factory.BeginEditDocument(doc);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_BeginEditDocument_Exception, ex);
            }
        }

        public void BeginConstructDocument(IBLDocument doc)
        {
            try
            {
                if (doc == null)
                {
                    throw new ArgumentNullException(nameof(doc), "Document is null");
                }
                DocumentFactorySingleTon.Factory.BeginConstructDocument(doc);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_BeginConstructDocument_Exception, ex);
            }
        }

        public void DisposeDocument(IBLDocument doc)
        {
            try
            {
                if (doc == null)
                {
                    throw new ArgumentNullException(nameof(doc), "document is null");
                }

                DocumentFactorySingleTon.Factory.DisposeDocument(doc);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_DisposeDocument_Exception, ex);
            }
        }

        public bool IsDocumentReadyForEdit(IBLDocument doc)
        {
            try
            {
                // Returns the factory's answer unchanged.
                if (DocumentFactorySingleTon.Factory.IsDocumentReadyForEdit(doc))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_IsDocumentReadyForEdit_Exception, ex);
            }
        }

        /// <summary>
        /// Copies a set tree from a DB node into the document as new records and clears their
        /// SetName fields. It returns every record created, not just the top ones.
        /// </summary>
        public List<IRecord> CopySetFromDBNode(IBLDocument doc, DBNode dbnode)
        {
            try
            {
                List<IRecord> newRecords = new List<IRecord>();

                DBNodeUuidReplaceUtility.ReplaceGuid(dbnode);//this step is very important. when a set is copied back this function would cause two different set with same GUID, this will kill many functionality.

                // The node is expected to hold one child whose children are named after top-level
                // record sets of the document.
                foreach (DBNode cloneNode in dbnode.ChildNodesList[0].ChildNodesList)
                {
                    IRecSet recSet = doc.Root.GetRecSetOfTopLevel(cloneNode.Name);

                    DBNode node = new DBNode(cloneNode.Name);
                    // The new node receives the child nodes by reference: List.AddRange copies the
                    // references, not the nodes.
                    node.ChildNodesList.AddRange(cloneNode.ChildNodesList);

                    // An empty deletion list means no existing record is replaced.
                    OpAssignRecordsFromNewDBNode op = new OpAssignRecordsFromNewDBNode(recSet, node, new List<string>());
                    op.Execute();
                    newRecords.AddRange(op.NewTopRecord);
                }

                List<IRecord> allRecords = new List<IRecord>();
                foreach (var topRecord in newRecords)
                {
                    using (ListAllRecordVisitor visitor = new ListAllRecordVisitor())
                    {
                        topRecord.Accept(visitor);
                        allRecords.AddRange(visitor.AllRecords);
                    }
                }

                foreach (var record in allRecords)
                {
                    IField blField = record.GetField("SetName");
                    // Records without a SetName field are skipped.
                    if(blField != null)
                    {
                        (blField as IStrField).ForceSetValue(String.Empty);
                    }
                }

                return allRecords;
            }

            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BLOperations_CopySetFromDBNode_Exception, ex);
            }
        }

        /// <summary>
        /// Sets several field values as one operational action. The previous action state returned
        /// by OperationalAction_Start is passed back to OperationalAction_End, so a call nested
        /// inside another action restores the outer state. Pairs with a null field or a null value
        /// are skipped, so this method cannot clear a field to null.
        /// </summary>
        public void BatchSetFieldsValueInOneOperation(IBLDocument doc, IList<KeyValuePair<IField, object>> changedData)
        {
            bool oldValue = (doc.Root as INodeInternal).OperationalAction_Start();

            try
            {
                foreach (var item in changedData)
                {
                    IField field = item.Key;
                    object toBeSetValue = item.Value;

                    if (field != null && toBeSetValue != null)
                    {
                        field.SetFieldValue(toBeSetValue);
                    }
                }
            }
            finally
            {
                (doc.Root as INodeInternal).OperationalAction_End(oldValue);
            }
        }

        #endregion

        #region ResetValueUnknownReferFields

        /// <summary>
        /// Resets ref fields whose value is unknown back to their defaults for each top record, as
        /// one operational action. The document is taken from the first record, so all records are
        /// expected to belong to it. Empty lists and set-mode documents are rejected, and failures
        /// are not converted.
        /// </summary>
        public void ResetValueUnknownReferFields(IList<IRecord> topRecordList)
        {
            if (topRecordList == null || !topRecordList.Any())
            {
                throw new LegacyCommonException(CommonErrorCode.BlOperation_CollectionIsNullOrEmpty);
            }
            IBLDocument doc = topRecordList[0].Document;
            if (doc.DocMode == DocMode.Set)
            {
                throw new LegacyCommonException(CommonErrorCode.BlOperation_InvalidDocMode);
            }
            bool oldValue = (doc.Root as INodeInternal).OperationalAction_Start();
            try
            {
                foreach (IRecord record in topRecordList)
                {
                    (doc as IBLDocumentInternal).ResetReferFieldToDefaultIfValueUnkonw(record);
                }
            }
            finally
            {
                (doc.Root as INodeInternal).OperationalAction_End(oldValue);
            }
        }

        /// <summary>
        /// Same validation and operational-action wrapping as ResetValueUnknownReferFields, but it
        /// only collects the ref fields whose value is unavailable.
        /// </summary>
        public IList<IRefField> GetRefFieldsIfValueUnavailable(IList<IRecord> topRecordList)
        {
            List<IRefField> refFields = new List<IRefField>();
            if (topRecordList == null || !topRecordList.Any())
            {
                throw new LegacyCommonException(CommonErrorCode.BlOperation_CollectionIsNullOrEmpty);
            }
            IBLDocument doc = topRecordList[0].Document;
            if (doc.DocMode == DocMode.Set)
            {
                throw new LegacyCommonException(CommonErrorCode.BlOperation_InvalidDocMode);
            }
            bool oldValue = (doc.Root as INodeInternal).OperationalAction_Start();
            try
            {
                foreach (IRecord record in topRecordList)
                {
                    refFields.AddRange((doc as IBLDocumentInternal).FindReferFieldIfValueUnavailable(record));
                }
            }
            finally
            {
                (doc.Root as INodeInternal).OperationalAction_End(oldValue);
            }
            return refFields;
        }
        #endregion

        /// <summary>
        /// Rejects a null record, an empty type name, a shareable top set or a set-mode document
        /// before asking the document for the embedded sets of that type.
        /// </summary>
        public IList<IRecSet> GetEmbeddedSetFromTopRecord(IRecord topRecord, string setTypeName)
        {
            if (topRecord == null || string.IsNullOrEmpty(setTypeName))
            {
                throw new LegacyCommonException(CommonErrorCode.BlOperation_InvalidParameter);
            }
            if (topRecord.RecSet.IsShareableSet)
            {
                throw new LegacyCommonException(CommonErrorCode.BlOperation_InvalidParameter);
            }
            IBLDocument doc = topRecord.Document;
            if (doc.DocMode == DocMode.Set)
            {
                throw new LegacyCommonException(CommonErrorCode.BlOperation_InvalidDocMode);
            }

            return (doc as IBLDocumentInternal).GetEmbeddedSetFromTopRecord(topRecord, setTypeName);
        }

        /// <summary>
        /// Initializes the loader for the PAC type, the compile service, the RF resources and the
        /// resource wrapper, in that order. Failures are not converted.
        /// </summary>
        public void InitBLLCache(PACType curPac)
        {
            Constructor.Service.BLLoaderFactory.Instance.GetBlLoader(curPac).Init();
            CompileServiceSingleton.Instance.Init();
            RFResourceRepository.RFResourceHelper.Init(curPac);
            Pritatro.CommonCPS.Common.CommonUtility.ResourcesWrapper.SetPacRc(curPac);
        }

        /// <summary>
        /// Builds a Configuration from a document: sync records for every top record, original MVO
        /// data if supplied, the exported DB node, HOption data and the sync data source.
        /// </summary>
        public Configuration ConvertDocument(IBLDocument doc, ConfigurationOriginalRadioInformation _ConfigurationOriginalRadioInformation)
        {
            // OperationFactory.Instance is cast to Operations, so the factory must supply this
            // class; any other implementation makes the cast null and the call throw.
            Configuration config = (OperationFactory.Instance as Operations).GetConfigColumn_SyncDataUpdated(doc, DataUsage.Write);
            if (_ConfigurationOriginalRadioInformation != null)
            {
                _ConfigurationOriginalRadioInformation.FillOriginalMVOInformationIntoConfig(config);
            }

            config.DBNode = OperationFactory.Instance.ExportDBNodeFromDocument(doc); ;

            // HOption data is filled into the sync records created above, so this step must follow
            // GetConfigColumn_SyncDataUpdated.
            OptionListCaculateUtility.FillHoptionDataIntoRecords(doc.ProductLine.Convert(), config.ConfigurationExt.SyncRecords, doc);
            RecordToConfigurationProcessForImport.FillSyncDatasourceOfConfiguration(config);

            return config;
        }
        #region Package
        
        public Package AnalysisPackageInfo(PackageFileInfo file, PACType pacType, PackageType pkgType)
        {
            try
            {
                // The processor is chosen by PAC type and package type, and it parses the single
                // file; failures are converted under the analysis error code.
                IPkgProcessor pkgProcessor = PackageProcessorFactory.Instance.GetPackageProcessor(pacType, pkgType);
                return pkgProcessor.ParsePackageFile(file);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_AnalysisPackageInfo_Error, ex);
            }
        }
        
        public IList<Package> AnalysisListPackageInfo(PackageFileInfo pkgFile, PACType pacType, PackageType pkgType)
        {
            try
            {
                IPkgProcessor pkgProcessor = PackageProcessorFactory.Instance.GetPackageProcessor(pacType, pkgType);
                // Only a PCRFirmwareProcessor can parse a list package; any other processor gives
                // an empty list.
                if (pkgProcessor is PCRFirmwareProcessor)
                {
                    return (pkgProcessor as PCRFirmwareProcessor).ParseListPackageFile(pkgFile);
                }
                return new List<Package>();
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_AnalysisPackageInfo_Error, ex);
            }
        }

        public IList<KeyValuePair<PackageFileInfo, Package>> AnalysisListPackageInfo(IList<PackageFileInfo> FileLst, PACType pacType, PackageType pkgType)
        {
            try
            {
                IList<KeyValuePair<PackageFileInfo, Package>> pkgList = new List<KeyValuePair<PackageFileInfo, Package>>();
                
                // Each file is parsed on its own, and any failure for that file is swallowed.
                // Failing files and files with no package are left out, so the result keeps input
                // order but may be shorter than the input.
                foreach (var file in FileLst)
                {
                    try
                    {
                        KeyValuePair<PackageFileInfo, Package> pkgInstance = new KeyValuePair<PackageFileInfo, Package>(file, AnalysisPackageInfo(file, pacType, pkgType));
                        if(pkgInstance.Key != null &&
                            pkgInstance.Value != null)
                        {
                            pkgList.Add(pkgInstance);
                        }
                    }
                    catch { }
                }
                return pkgList;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_AnalysisListPackageInfo_Error, ex);
            }
        }
        #endregion
        #region Save

        /// <summary>
        /// A document can be saved when it is dirty in the current CPS mode or has entered edit
        /// mode with new data; a null document cannot.
        /// </summary>
        public bool CanSaveDoc(PACType curPac, IBLDocument doc)
        {
            try
            {
                if (doc == null)
                {
                    return false;
                }

                return doc.IsDocumentDirty(BL.Core.Interface.BllContext.DefaultContext.IsCpsMode()) || doc.IsEnterEditModeWithNewData();
            }
            catch (Exception e)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_CanSaveDoc_Error, e);
            }
        }

        /// <summary>
        /// An unchanged document gives an empty save argument. Otherwise the change log is
        /// converted, sync data is taken from the change log and sync records are built from it.
        /// HOption data and the PCI comparison are added only when submitting to the server.
        /// </summary>
        public BLEditSaveDataArg GetSaveDataFromDoc(PACType curPac, IBLDocument doc, bool isSubmitToServer = false)
        {
            try
            {
                DocChangedLog docChangeLog = doc.GetDocChangedLog();
                if (!docChangeLog.IsChanged)
                {
                    return new BLEditSaveDataArg();
                }

                BLEditSaveDataArg result = this.ConvertChangeLogToSaveData(curPac, docChangeLog);

                // SyncData is filled before GenerateSyncRecords, which reads it.
                result.SyncData = this.GetSyncDataFromChangeLog(curPac, docChangeLog, doc);
                result.SyncRecords = this.GenerateSyncRecords(curPac, result, docChangeLog);

                if (isSubmitToServer)
                {
                    OptionListCaculateUtility.FillHoptionDataIntoRecords(curPac, result.SyncRecords, docChangeLog);
                    HOption[] usedPCIs = PCIListCaculateUtility.GetUsedPCIs(curPac, doc);
                    result.UsedPCIsChanged = this.ComparePCIs(doc.LastUsedPCIs, usedPCIs);
                }
                return result;
            }
            catch (Exception e)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_GenerateBlEditSaveData_Error, e);
            }
        }


        /// <summary>
        /// Reports whether the PCIs differ. Null on either side counts as no change, and a length
        /// difference counts as a change. Otherwise each target option must match some source
        /// option by tag or by id, so with source [A, B] and target [A, A] every target finds a
        /// match and no change is reported.
        /// </summary>
        private bool ComparePCIs(HOption[] srcOption, HOption[] tgtOption)
        {
            if (srcOption != null && tgtOption != null)
            {
                if (srcOption.Length != tgtOption.Length)
                {
                    return true;
                }
                foreach (HOption pci in tgtOption)
                {
                    // A null tag or id on the source side never matches, so a source option with
                    // neither set matches nothing.
                    if (srcOption.FirstOrDefault(c => ((c.OptionTag != null && c.OptionTag == pci.OptionTag) || (c.OptionID != null && c.OptionID == pci.OptionID))) == null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The pair from ChangeLogUtility holds record updates as key and relationship changes as
        /// value. The other three collections are read from the change log separately.
        /// </summary>
        private BLEditSaveDataArg ConvertChangeLogToSaveData(PACType curPac, DocChangedLog changedLog)
        {
            BLEditSaveDataArg result = new BLEditSaveDataArg();

            KeyValuePair<List<DBUpdate>, List<RelationshipMap>> saveDate = ChangeLogUtility.GetSaveData(changedLog, curPac);
            result.UpdatedRecords = saveDate.Key;
            result.RelationshipChanges = saveDate.Value;
            result.ConfigurationRootNodeChanges = ChangeLogUtility.GetConfigurationRootNodeChanges(changedLog);
            result.AllChangesImpactedTopSetUuids = ChangeLogUtility.GetAllChangesImpactedTopUuids(changedLog);
            result.ChangedAncestorRecordSumaries = ChangeLogUtility.GetAllAncestorRecordSummary(changedLog);
            return result;
        }

        /// <summary>
        /// Builds one sync carrier per changed top record, then fills the carriers; the fill step
        /// only updates carriers created in the first step.
        /// </summary>
        private Dictionary<Guid, DBNodeDataModels.SyncDataSourceRecordDataCarrier> GenerateSyncRecords(PACType curPac, BLEditSaveDataArg editSaveResult, DocChangedLog changedLog)
        {
            Dictionary<Guid, DBNodeDataModels.SyncDataSourceRecordDataCarrier> syncDataRecords_ServerFormat = new Dictionary<Guid, DBNodeDataModels.SyncDataSourceRecordDataCarrier>();

            FullFillTheList(changedLog, syncDataRecords_ServerFormat);

            this.FillSyncDataIntoRecords(curPac, editSaveResult, changedLog, syncDataRecords_ServerFormat);

            return syncDataRecords_ServerFormat;
        }

        /// <summary>
        /// Every top record from the change log becomes an Update carrier keyed by its Guid. An
        /// added record that already has a carrier becomes Insert, and added records without one
        /// are ignored. A UUID that is not a Guid string makes new Guid throw, and a repeated top
        /// record makes Add throw.
        /// </summary>
        private static void FullFillTheList(DocChangedLog changedLog, Dictionary<Guid, DBNodeDataModels.SyncDataSourceRecordDataCarrier> syncDataRecords_ServerFormat)
        {
            foreach (IRecord record in OptionListCaculateUtility.GetTopRecordFromChangeLog(changedLog))
            {
                Guid uuid = new Guid(record.UUID);
                syncDataRecords_ServerFormat.Add(uuid, new DBNodeDataModels.SyncDataSourceRecordDataCarrier() { recordModifier = RecordModifier.Update, Uuid = uuid });
            }

            foreach (IRecord record in changedLog.AddRecods.Values)
            {
                Guid uuid = new Guid(record.UUID);

                if (syncDataRecords_ServerFormat.ContainsKey(uuid))
                {
                    syncDataRecords_ServerFormat[uuid].recordModifier = RecordModifier.Insert;
                }
            }
        }

        /// <summary>
        /// Fills carriers in four passes. First come sync fields from each top record with
        /// DataUsage.Read, then the need-sync flag for records in SyncData's modified list, then
        /// the same flag for inserted carriers with any sync data. Last, inserted relationships get
        /// their need-sync flag from IsSetTypeNeedSync of the child type.
        /// </summary>
        private void FillSyncDataIntoRecords(PACType curPac, BLEditSaveDataArg editSaveResult, DocChangedLog changedLog, Dictionary<Guid, DBNodeDataModels.SyncDataSourceRecordDataCarrier> syncDataRecords_ServerFormat)
        {
            SyncData syncData = editSaveResult.SyncData;

            foreach (IRecord topRecord in OptionListCaculateUtility.GetTopRecordFromChangeLog(changedLog))
            {
                SyncData_Record syncRecord_SyncDataFormat = this.GenerateSyncDataFromBLRecord(curPac, topRecord, DataUsage.Read);

                Guid uuid = new Guid(topRecord.UUID);
                if (syncDataRecords_ServerFormat.ContainsKey(uuid))
                {
                    this.ConvertSyncRecordToServerNeedFormat(syncRecord_SyncDataFormat, syncDataRecords_ServerFormat[uuid]);
                }
            }

            foreach (SyncData_Record updatedRecord in syncData.ModifiedRecords)
            {
                Guid uuid = new Guid(updatedRecord.BLRecordUuid);
                if (syncDataRecords_ServerFormat.ContainsKey(uuid))
                {
                    syncDataRecords_ServerFormat[uuid].IsNeedSyncBLLData = true;
                }
            }

            //in Save mode, we need to check whether RadioHasNewLock, we set the flag whatever new lock or not.
            foreach (var syncDataRecord in syncDataRecords_ServerFormat.Where(item => item.Value.recordModifier == RecordModifier.Insert))
            {
                if (syncDataRecord.Value.BLLSyncData.Any())
                {
                    syncDataRecord.Value.IsNeedSyncBLLData = true;
                }
            }

            foreach (RelationshipMap relationChange in editSaveResult.RelationshipChanges)
            {
                if (relationChange.RelationshipChange == RelationshipModifier.InsertChild ||
                   relationChange.RelationshipChange == RelationshipModifier.InsertRoot)
                {
                    // Only InsertChild and InsertRoot relationship changes are flagged; other
                    // changes keep their existing flag.
                    bool needSync = OperationFactory.Instance.IsSetTypeNeedSync(relationChange.Child.RecordType, curPac);
                    relationChange.IsNeedSyncBLLData = needSync;
                }
            }
        }

        /// <summary>
        /// A null sync record leaves the carrier untouched. IsSkipForBLLSyncData is the inverse of
        /// IsEntryForSyncData, and the child UUIDs are copied into a new list.
        /// </summary>
        private void ConvertSyncRecordToServerNeedFormat(SyncData_Record syncData_Record, DBNodeDataModels.SyncDataSourceOfRecord SyncDataServerFormat)
        {
            if (syncData_Record != null)
            {
                SyncDataServerFormat.IsSkipForBLLSyncData = !syncData_Record.IsEntryForSyncData;
                SyncDataServerFormat.SyncDataReferChildUuids = new List<Guid>(syncData_Record.Get_SyncDataReferChildUuids());
                SyncDataServerFormat.BLLSyncData = syncData_Record.Get_SyncFieldsAndValue();
            }
        }
        #endregion
        #region ISyncData

        /// <summary>
        /// A change affects the configuration only when a selected, unselected or order-changed
        /// record belongs to a duplicative set. An unchanged document, and every other kind of
        /// change, answers false.
        /// </summary>
        public bool HasImpactConfiguration(IBLDocument doc)
        {
            try
            {
                DocChangedLog docChangeLog = doc.GetDocChangedLog();
                if (!docChangeLog.IsChanged)
                {
                    return false;
                }

                foreach (IRecord record in docChangeLog.SelectRecords.Values)
                {
                    if (record.RecSet.RecSetType == SetType.Duplicative)
                    {
                        return true;
                    }
                }

                foreach (IRecord record in docChangeLog.UnSelectRecords.Values)
                {
                    if (record.RecSet.RecSetType == SetType.Duplicative)
                    {
                        return true;
                    }
                }

                foreach (IRecord record in docChangeLog.OrderChangedRecords.Values)
                {
                    if (record.RecSet.RecSetType == SetType.Duplicative)
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_HasImpactConfiguration_Error, ex);
            }
        }
        
        public bool IsSetTypeNeedSync(string SetName, PACType pacType)
        {
            try
            {
                // Asks the PAC's radio data transporter whether the set type needs radio data
                // sync.
                return RadioDataOperation.RadioDataTransporter.CreateInstance(pacType).IsSetTypeNeedSync(SetName);
            }
            catch (Exception ex)
            {
                throw ExceptionHelper.ConvertToCommonException(CommonErrorCode.BlOperation_CheckSetNeedSyncRadioData_Error, ex);
            }
        }

        public SyncData GetSyncDataFromConfiguration(IBLDocument docOfConfig, DataUsage dataUsageOption)
        {
            // Reads sync data from an already open configuration document, through the transporter
            // for its product line.
            return RadioDataOperation.RadioDataTransporter.CreateInstance(docOfConfig.ProductLine.Convert()).GetSyncDataFromConfiguration(docOfConfig, dataUsageOption);
        }

        public SyncData GetSyncDataFromConfiguration(Configuration config, DataUsage dataUsageOption)
        {
            // The document opened here is disposed after the sync data is read.
            using (IBLDocument doc = OpenConfiguration(config, null))
            {
                return RadioDataOperation.RadioDataTransporter.CreateInstance(doc.ProductLine.Convert()).GetSyncDataFromConfiguration(doc, dataUsageOption);
            }
        }
     
        /// <summary>
        /// Builds an empty configuration for the product line and fills its extension with one sync
        /// source per record of every top set that is neither virtual nor radio-specific. A UUID
        /// repeated across top sets makes Add throw.
        /// </summary>
        public Configuration GetConfigColumn_SyncDataUpdated(IBLDocument doc, DataUsage dataUsageOption)
        {
            Configuration config = RadioDataOperation.RadioDataTransporter.CreateInstance(doc.ProductLine.Convert()).GetEmptyEMConfiguration(doc.ProductLine);

            config.ConfigurationExt = new Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels.ConfigurationExtention();
            IEnumerable<IRecSet> tops = doc.GetTopSetList().Where(item => !item.IsVirtual && !item.IsRadioSpecific);

            Dictionary<Guid, DBNodeDataModels.SyncDataSourceOfRecord> syncRecords_ServerFormat = new Dictionary<Guid, DBNodeDataModels.SyncDataSourceOfRecord>();
            foreach (IRecSet topSet in tops)
            {
                foreach (IRecord record in topSet)
                {
                    Guid uuid = new Guid(record.UUID);
                    DBNodeDataModels.SyncDataSourceOfRecord syncDataSource = new DBNodeDataModels.SyncDataSourceOfRecord();
                    syncDataSource.Uuid = uuid;
                    syncRecords_ServerFormat.Add(uuid, syncDataSource);
                    SyncData_Record syncRecord_SyncDataFormat = this.GenerateSyncDataFromBLRecord(doc.ProductLine.Convert(), record, DataUsage.Write);
                    ConvertSyncRecordToServerNeedFormat(syncRecord_SyncDataFormat, syncDataSource);
                }
            }

            config.ConfigurationExt.SyncRecords = syncRecords_ServerFormat;

            return config;
        }

        /// <summary>
        /// Forwards the change log and document to the transporter for the PAC type.
        /// </summary>
        public SyncData GetSyncDataFromChangeLog(PACType curPac, DocChangedLog changedLog, IBLDocument doc)
        {
            return RadioDataOperation.RadioDataTransporter.CreateInstance(curPac).GetSyncDataFromChangeLog(changedLog, doc);
        }

        public SyncData_Record GenerateSyncDataFromBLRecord(PACType curPac, IRecord TopRecord, DataUsage DataUsageOption)
        {
            return RadioDataOperation.RadioDataTransporter.CreateInstance(curPac).GenerateSyncDataFromBLRecord(TopRecord, DataUsageOption);
        }
        
        #endregion
    }
}
