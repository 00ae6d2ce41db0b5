/*
 * Starts a batch import of template files, optionally applying one shared password to every file.
 */
using System;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class ImportTemplateCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new ArgumentNullException();
            }

            var context = paras[0] as ImportTemplatesContext;
            var passwords = context.FilePasswords;
            // A non-empty shared password overwrites the password of each per-file entry.
            // Otherwise the per-file passwords pass through unchanged.
            if (!string.IsNullOrEmpty(context.Password))
            {
                foreach (var item in passwords)
                {
                    item.Password = context.Password;
                }
            }

            // Only a non-null, non-empty file list starts the batch op, and the op itself is
            // returned. In every other case the result is null.
            if (context.FileNames != null)
            {
                var fileNames = context.FileNames.ToList();
                if (fileNames.Any())
                {
                    var oper = new ImportTemplateBatchOp(fileNames, passwords);
                    ExecuteBatchOp(oper);
                    return oper;
                }
            }

            return null;
        }
    }
}
