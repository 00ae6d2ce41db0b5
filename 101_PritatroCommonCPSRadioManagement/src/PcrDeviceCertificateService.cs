/*
 * Edits one device certificate on a radio's working codeplug and returns the radio summary that
 * the server accessor produces for the edit. The radio, field values and certificate ID are
 * checked first. The certificate is then looked up on the codeplug. A validation set is built from
 * the radio, its last job, its working codeplug and the certificate. The server accessor receives
 * this set together with the field values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LegacyCustomException;
using Utility = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    internal class PcrDeviceCertificateService : ServiceBase
    {
        public PcrDeviceCertificateService(IServerAccessor serverAccessor, IPcrValidationService pcrValidationService) : base(serverAccessor, pcrValidationService)
        {

        }
        public RadioSummaryDTO EditDeviceCertificateFields(Radio radio, Guid? deviceCertID, Dictionary<string, object> fieldValues)
        {
            if (radio == null)
            {
                throw new ArgumentNullException("radio");
            }

            if (fieldValues == null)
            {
                throw new ArgumentNullException("fieldValues");
            }

            if (!deviceCertID.HasValue)
            {
                throw new ArgumentNullException("deviceCertID");
            }

            // The certificate is found by matching its Uuid against deviceCertID, and the first
            // match wins; a missing match becomes EditEntityNotFound rather than a null result.
            PCRDeviceCertificate certOld = (radio.WorkingCodeplug as MatrixCodeplug).PCRDeviceCertificates.FirstOrDefault(s => s.Uuid == deviceCertID);
            if (certOld == null)
            {
                throw new LegacyCommonException(CommonErrorCode.EditEntityNotFound);
            }
            

            // The set is keyed to the radio's Uuid with type None, and entries are appended to its
            // list below.
            ValidateEntitySet validationEntitySet = new ValidateEntitySet
            {
                RelatedObject = radio.Uuid,
                Type = ValidateFieldType.None,
                ValidateEntityList = new List<ValidatedField>()
            };

            Utility.Utility.AppendValidatedField(validationEntitySet.ValidateEntityList, radio);

            // The last job and working codeplug are added only when their Uuid properties have
            // values, so a radio without them still validates.
            if (radio.LastJobUuid.HasValue)
            {
                Utility.Utility.AppendValidatedField(validationEntitySet.ValidateEntityList, radio.LastJob);
            }

            if (radio.WorkingCodeplugUuid.HasValue)
            {
                Utility.Utility.AppendValidatedField(validationEntitySet.ValidateEntityList, radio.WorkingCodeplug);
            }

            // The certificate being edited is always included.
            Utility.Utility.AppendValidatedField(validationEntitySet.ValidateEntityList, certOld);

            return ServerAccessor.EditPCRDeviceCertificate(radio.Uuid, certOld.Uuid, fieldValues, validationEntitySet);
        }
        
    }
}
