/*
 * Extends the template upload for matrix templates by gathering OTAP, privacy, RAS and symmetric
 * keys from the codeplug's template, passing them to the device operation's server key fetch, and
 * then appending every key in the four lists to the validated-field list. The base upload runs
 * first, so these key entries follow whatever the base adds.
 */
namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using Pritatro.CommonCPS.Server.EntityModel;
    using System.Collections.Generic;

    /// <summary>
    /// The PcrTemplateOperation.
    /// </summary>
    internal class PcrTemplateOperation : TemplateOperation
    {

        public override void UploadPackageFileContentToServer(
            Codeplug Historical_Codeplug,
            List<ValidatedField> validateEntitySet)
        {
            base.UploadPackageFileContentToServer(Historical_Codeplug, validateEntitySet);

            MatrixTemplate template = Historical_Codeplug.Template as MatrixTemplate;
            // The OTAP list starts empty because the template holds a single OTAP key, which is
            // added only when present.
            PCRKeyData pcrKeys = new PCRKeyData
            {
                OTAPKeys = new List<MatrixOTAPKey>()
            };
            if (template.MatrixOTAPKey != null)
            {
                pcrKeys.OTAPKeys.Add(template.MatrixOTAPKey);
            }

            pcrKeys.PrivacyKeys = template.MatrixPrivacyKeys;
            pcrKeys.RASKeys = template.MatrixRASKeys;
            pcrKeys.SymmetricKeys = template.MatrixSymmetricKeys;

            // The fetch receives the same PCRKeyData object whose lists are read below, so any
            // entries it places in those lists also become validated fields.
            ServiceContainer.Instance.DeviceOperation.FetchPCRKeysFromServer(pcrKeys);

            pcrKeys.OTAPKeys.ForEach(k => Utility.AppendValidatedField(validateEntitySet, k));
            pcrKeys.PrivacyKeys.ForEach(k => Utility.AppendValidatedField(validateEntitySet, k));
            pcrKeys.RASKeys.ForEach(k => Utility.AppendValidatedField(validateEntitySet, k));
            pcrKeys.SymmetricKeys.ForEach(k => Utility.AppendValidatedField(validateEntitySet, k));
        }
    }
}
