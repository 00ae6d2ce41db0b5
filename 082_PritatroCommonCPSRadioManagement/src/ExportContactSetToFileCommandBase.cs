/*
 * Builds the header names and the flattened schema field list that the set exporter needs for
 * contacts, choosing by the running PAC identifier. Only PCR is handled; any other identifier
 * throws NotImplementedException. Header names come from the PCR CSV schema with nested names
 * joined by "-". The field list walks the schema tree depth-first, records each field's parent and
 * adds every parent before its children.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor;
using Pritatro.CommonCPS.Common.CommonUtility.ExcelFile;
using Pritatro.CommonCPS.RadioManagement.Global;
using Enumerable = System.Linq.Enumerable;

namespace Pritatro.CommonCPS.RadioManagement.Command;

public class ExportContactSetToFileCommandBase : ExportSetToFileCommandBase
{
    public ExportContactSetToFileCommandBase()
    {
    }

    protected override string[] GetHeaderLists()
    {
        return RuntimeInfo.PACIdentifier switch
        {
            PACIdentifier.PCR => ContactImportExportUtility.GetFieldNames(
                ContactImportExportUtility.LoadCsvSchemaPCR(), true, "-"),
            _ => throw new NotImplementedException()
        };
    }

    protected override List<ContactImportExportField> GetFlatFieldLists()
    {
        return RuntimeInfo.PACIdentifier switch
        {
            PACIdentifier.PCR => GetPcrFlatFieldLists(),
            _ => throw new NotImplementedException()
        };
    }

    private List<ContactImportExportField> GetPcrFlatFieldLists()
    {
        var flatFieldLists = new List<ContactImportExportField>();

        var schema = ContactImportExportUtility.LoadCsvSchemaPCR();

        foreach (var field in schema.Fields)
        {
            FlattenFields(ref flatFieldLists, field);
        }

        return flatFieldLists;
    }

    /// <summary>
    /// Pre-order walk: for a top-level A with children B and C, the list is A, B, C, where A's
    /// Parent is null and the Parent of B and C is A.
    /// </summary>
    private void FlattenFields(ref List<ContactImportExportField> flatFields, ContactImportExportField field,
        ContactImportExportField parentField = null)
    {
        field.Parent = parentField;
        flatFields.Add(field);

        // A leaf ends the recursion here, and so does a field with an empty Children list.
        if (field.Children.Count <= 0)
        {
            return;
        }

        foreach (var child in field.Children)
        {
            FlattenFields(ref flatFields, child, field);
        }
    }

}
