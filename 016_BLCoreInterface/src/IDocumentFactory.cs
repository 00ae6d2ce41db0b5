using System.Collections.Generic;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Service;

namespace BL.Core.Interface
{
    /// <summary>
    /// Creates, edits, packs, compares and disposes documents. Each call names its document as a
    /// parameter.
    /// </summary>
    public interface IDocumentFactory
    {
        /// <summary>
        /// Create a document base on the requeting mode
        /// </summary>
        /// <param name="docMode">configuration/set document</param>
        /// <param name="productLine">product line: a specific team (e.g. base radio or cps)
        /// and is not just the radio's prod family.</param>
        IBLDocument CreateBLDocument(DocMode docMode, ProductFamily productLine);

        /// <summary>
        /// User is willing to close a document and release it's related resources
        /// </summary>
        void DisposeDocument(IBLDocument doc);

        void BeginEditDocument(IBLDocument doc);
        void BeginEditSpellingDocument(IBLDocument doc);
        void BeginEditUnpackedDocument(IBLDocument doc);
        void BeginPackDocument(IBLDocument doc);

        /// <summary>
        /// Query into document status, return boolean
        /// Query by document.
        /// </summary>
        bool IsDocumentReadyForEdit(IBLDocument doc);
        void BeginConstructDocument(IBLDocument doc);
        /// <summary>
        /// Takes no document, unlike DisposeDocument, so it covers every document at once.
        /// </summary>
        void DisposeAllDocument();

        IBLDocument DeserializeDocumentFromXml(string docXml);

        void SerializeDocumentToXmlFile(IBLDocument doc, string fileName, bool docFormated = false);

        /// <summary>
        /// Count the record sets, records and fields of a document.
        /// </summary>
        void GetSummaryDataOfDocument(IBLDocument doc, out int numRecSet, out int numRecords, out int numFields, out string detailResult);
        /// <summary>
        /// The backup is keyed by node full name (see DocumentBackUpResult). A comparison can match
        /// a node to its backup only while its full name is unchanged.
        /// </summary>
        DocumentBackUpResult DoBackUpDocument(IBLDocument doc);
        IList<CompareResult> CmpDocumentWithBackUpData(IBLDocument doc, DocumentBackUpResult backUpResult);
        /// <summary>
        /// The same comparison with an extra comparePropInfo map of string keys to string lists.
        /// </summary>
        IList<CompareResult> CmpDocumentWithBackDataForCompile(IBLDocument doc, DocumentBackUpResult backUpResult, IDictionary<string, List<string>> comparePropInfo);
        IList<CompareResult> CmpDocumentWithOtherDocument(IBLDocument doc, IBLDocument sourceDoc);
        /// <summary>
        /// SetConstaintLevel applies to one document. SetConstraintLevelForApplicaton has no
        /// document parameter, so it is not tied to any single one.
        /// </summary>
        void SetConstaintLevel(ConstraintLevel level, IBLDocument doc);
        void SetConstraintLevelForApplicaton(ConstraintLevel level);
        void SetUnpackActionsForApplicaton(UnpackActions unpackActions);
        void SetPackActionsForApplicaton(PackActions packActions);
        ConstraintLevel GetConstraintLevel(IBLDocument doc);

        /// <summary>
        /// ConsAccStart opens a log that ConsAccStopAndRetrieveLastLog closes and returns, one
        /// string array per entry.
        /// </summary>
        void ConsAccStart();
        IList<string[]> ConsAccStopAndRetrieveLastLog();

        IBLDocument CloneDocument(IBLDocument srcDoc);

        /// <summary>
        /// doc is passed by ref, so the caller's variable may come back pointing at a different
        /// document instance.
        /// </summary>
        void AutoCorrectFields(ref IBLDocument doc);
    }
}
