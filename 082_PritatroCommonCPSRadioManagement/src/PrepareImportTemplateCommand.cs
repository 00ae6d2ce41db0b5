/*
 * Base for commands that import template files. ExecuteCmd shows the open-file dialog and, if
 * files were chosen, builds an ImportTemplatesContext holding the full paths and one FilePassword
 * per file. It then hands the context to the subclass through ExecuteCommand. Cancelling or
 * choosing nothing skips that call, and ExecuteCmd always returns null.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    public abstract class PrepareImportTemplateCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            IList<string> fileNames;
            // 1. show file name dialog
            string[] strFileNames = InteractionFactory.GetInstance().ShowOpenFileDialogForImportTemplates();
            if (strFileNames != null && strFileNames.Length != 0)
            {
                fileNames = strFileNames.ToList();

                // 2. 加载EncryptionKeys
                ImportTemplatesContext importContext = new ImportTemplatesContext
                {
                    FilePasswords = new System.Collections.ObjectModel.ObservableCollection<FilePassword>(),
                    FileNames = fileNames.ToArray()
                };
                foreach (string fileName in fileNames)
                {
                    // Each entry starts with a null password and is keyed by the file name without
                    // folder or extension, so a.tpl becomes a; files with the same base name in
                    // different folders give entries with equal names.
                    FilePassword fp = new FilePassword
                    {
                        Password = null,
                        FileName = Path.GetFileNameWithoutExtension(fileName)
                    };
                    importContext.FilePasswords.Add(fp);
                }
                this.ExecuteCommand(importContext);
            }

            return null;
        }

        /// <summary>
        /// Subclasses perform the actual import with the prepared context.
        /// </summary>
        protected abstract void ExecuteCommand(ImportTemplatesContext context);
    }
}
