namespace BL.Compile.Core.Interface
{
    using System.Collections.Generic;
    using BL.Compile.Interface;
    using BL.Compile.Interface.DataContract;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    public interface ICrcPolynomial
    {
        int Value { get; }

        int Length { get; }

        string Description { get; }
    }

    /// <summary>
    /// What the compile core asks of its caller: the resolvers, classifiers and layout modifiers
    /// registered for a block or set (null when none is), the block hosting a BL field, the
    /// document fix-ups, and a product's own codeplug writer (null for the ISH writer).
    /// </summary>
    public interface IContextHelper
    {
        List<string> FindFieldBLPath(string fieldtag);

        object FindFieldHostParam(string fieldName);

        object FindBLRecordResolver(string blockName);

        object FindBLListEntryResolver(string blockName);

        object FindCPStructureResolver(string setName, bool isEmbeddedSet);

        object FindCPStructureClassifier(string setName);

        object FindBLRecordClassifier(string blockName);

        object FindBLListEntryClassifier(string blockName);

        object FindCPLayoutModifier(string blockName);

        void FixCPDocumentOnPacking(ICPDocument doc);

        void FixCPDocumentOnUnpacking(ICPDocument doc);

        List<BLRecordDescriptor> ExecuteBLDefaultResolver(ICPFieldContainer record, IBLDocument BLDocument, Dictionary<string, List<IRecSet>> field2RSMap);

        ICPWriter CreateCustomizedCPWriter(ProductFamily productFamily, CPWriterContext context);
    }
}
