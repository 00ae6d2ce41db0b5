/*
 * Supplies the contact schema and its header names to the import base class, choosing by PAC
 * identifier, and supports only PCR. The constructor loads the schema once into _schema, and
 * GetSchemaHeaders reads that same instance. Constructing the command under any other identifier
 * throws NotImplementedException.
 */
using System;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor;
using Enumerable = System.Linq.Enumerable;

namespace Pritatro.CommonCPS.RadioManagement.Command;

internal class ImportFileToContactSetCommandBase : ImportFileToSetCommandBase
{
    /// <summary>
    /// Set after the base constructor has run, and read by GetSchemaHeaders.
    /// </summary>
    private readonly ContactImportExportFields _schema;

    public ImportFileToContactSetCommandBase() : base()
    {
        _schema = LoadSchema();
    }

    #region protected methods

    protected override string[] GetSchemaHeaders()
    {
        return RuntimeInfo.PACIdentifier switch
        {
            PACIdentifier.PCR => ContactImportExportUtility.GetFieldNames(_schema, true, "-"),
            _ => throw new NotImplementedException()
        };
    }

    protected override ContactImportExportFields LoadSchema()
    {
        return RuntimeInfo.PACIdentifier switch
        {
            PACIdentifier.PCR => ContactImportExportUtility.LoadCsvSchemaPCR(),
            _ => throw new NotImplementedException()
        };
    }

    #endregion
    
   
}
