/*
 * Reads PCR radios from the server and edits one radio system inside a radio's working codeplug.
 * EditSystemFields first checks its arguments and finds the system by its Uuid. It then gathers
 * the radio, its last job, its working codeplug and the system into one validation set tied to the
 * radio. That set goes to the server accessor together with the new field values, and the
 * accessor's summary is returned.
 */
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    internal class PcrSystemService : ServiceBase, IPcrSystemService
    {
        public PcrSystemService(IServerAccessor serverAccessor, IPcrValidationService pcrValidationService) : base(serverAccessor, pcrValidationService)
        {
        }

        /// <summary>
        /// Returns null both when no raw radio is found for the device and when the radio found is
        /// not a MatrixRadio, since the as cast yields null in that case.
        /// </summary>
        public MatrixRadio GetPCRRadioRawData(Guid deviceID)
        {
            Radio matrixRadio = this.GetRadioRawData(deviceID, true);
            if (matrixRadio != null)
            {
                return matrixRadio as MatrixRadio;
            }
            else
            {
                return null;
            }
        }

        public PCRRadioSystemSummary EditSystemFields(Radio matrixRadio,
                                                             Guid? systemID,
                                                             IList<KeyValuePair<PCRRadioSystemFieldType, object>> fieldValues)
        {
            if (matrixRadio == null)
            {
                throw new ArgumentNullException("matrixRadio");
            }
            if (fieldValues == null)
            {
                throw new ArgumentNullException("fieldValues");
            }
            if (!systemID.HasValue)
            {
                throw new ArgumentNullException("systemID");
            }

            // Find system            
            PCRRadioSystem mtrxSystem = (matrixRadio.WorkingCodeplug as MatrixCodeplug).PCRRadioSystems.FirstOrDefault(s => s.Uuid == systemID);

            // The system must be in the working codeplug's PCR system list, so a Uuid taken from
            // another radio ends here with SystemNotFound.
            if (mtrxSystem == null)
            {
                throw new LegacyCommonException(CommonErrorCode.SystemNotFound);
            }
            ValidateEntitySet validation = new ValidateEntitySet()
            {
                RelatedObject = matrixRadio.Uuid,
                Type = ValidateFieldType.All,
                ValidateEntityList = new List<ValidatedField>()
            };

            // The last job and working codeplug are added only when their Uuids are set. The set
            // therefore always holds the radio and the system, and holds two to four entries in
            // all.
            Utility.AppendValidatedField(validation.ValidateEntityList, matrixRadio);
            if (matrixRadio.LastJobUuid != null)
            {
                Utility.AppendValidatedField(validation.ValidateEntityList, matrixRadio.LastJob);
            }
            if (matrixRadio.WorkingCodeplugUuid != null)
            {
                Utility.AppendValidatedField(validation.ValidateEntityList, matrixRadio.WorkingCodeplug);
            }
            Utility.AppendValidatedField(validation.ValidateEntityList, mtrxSystem);

            // Dictionary.Add throws ArgumentException on a repeated key, so fieldValues may name
            // each field type only once.
            Dictionary<PCRRadioSystemFieldType, object> saveValues = new Dictionary<PCRRadioSystemFieldType, object>();
            foreach (var kvp in fieldValues)
            {
                saveValues.Add(kvp.Key, kvp.Value);
            }

            return ServerAccessor.EditPCRRadioSystem(matrixRadio.Uuid, mtrxSystem.Uuid, saveValues, validation);
        }
    }
}
