/*
 * Bridges the business-layer document and Matrix entity-model radio and codeplug objects. Blank
 * Matrix configuration, radio and codeplug objects are created here. Feature options are written
 * into the codeplug's CFS property as XML. They are read back, together with model, region,
 * family, version and flash size, into a PCRMVOEntry. Flashport MVO retrieval and PCI field
 * retrieval return null regardless of their input.
 */
using System;
using System.Collections.Generic;
using BL.Core.Interface;
using BL.MapOfSyncProperties;
using BL.RadioDataHandler.Interface;
using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioDataOperation
{
    [Serializable]
    public class PACSpecialLogicHandler : BasePACSpecialLogic
    {
        public override void UpdateVersionAndTimingFieldsOfRadio_WhileNewDefault(IBLDocument Doc_C_R_MVO)
        {
            // This assumes the Radios recset of the top level has at least one record; only the
            // first one is updated.
            IRecord Record = Doc_C_R_MVO.Root.GetRecSetOfTopLevel("Radios")[0];
            IStrField strField = Record.GetFieldNotNull<IStrField>("RS_SECVERS");
            // Every "R" is removed from the codeplug version, e.g. "R02.10" is stored as "02.10".
            strField.Value = Doc_C_R_MVO.CodeplugVersion.Replace("R", "");
        }

        public override Configuration EmptyEMConfiguration(ProductFamily productFamily)
        {
            MatrixConfiguration config = new MatrixConfiguration();
            // ProductLine stores the integer value of the same enum that ProductFamily holds.
            config.ProductLine = (int)productFamily;
            config.ProductFamily = productFamily;
            return config;
        }

        public override KeyValuePair<Radio, Codeplug> EmptyEMRadio()
        {
            return new KeyValuePair<Radio, Codeplug>(new MatrixRadio(), new MatrixCodeplug());
        }

        public override void SetCFSProperty(KeyValuePair<Radio, Codeplug> emRadio, OptionsCollection options)
        {
            // Null options become an empty CFS string, which RetrievePureMVOFromRadio reads back
            // as Options = null, so an absent options set round-trips.
            if (options != null)
                (emRadio.Value as MatrixCodeplug).CFS = options.SerializeToXML();
            else
                (emRadio.Value as MatrixCodeplug).CFS = string.Empty;
        }

        public override MVOEntry RetrievePureMVOFromRadio(KeyValuePair<Radio, Codeplug> emRadio)
        {
            // The pair is expected to hold a MatrixRadio and a MatrixCodeplug, as EmptyEMRadio
            // creates them.
            MatrixRadio radioUnderEdit = emRadio.Key as MatrixRadio;
            MatrixCodeplug codeplugUnderEdit = emRadio.Value as MatrixCodeplug;

            PCRMVOEntry mvoEnty = new PCRMVOEntry()
            {
                ModelNumber = radioUnderEdit.ModelNumber,
                TanapaNumber = radioUnderEdit.TanapaNo,
                Region = radioUnderEdit.RegionName.Value,
                Productfamily = (ProductFamily)radioUnderEdit.ProductFamily.Value,
                Version = new BLVersion(codeplugUnderEdit.CodeplugVersion)
            };

            // A null or empty CFS means no options were stored, so Options stays null rather than
            // becoming an empty list.
            if (string.IsNullOrEmpty(codeplugUnderEdit.CFS))
            {
                mvoEnty.Options = null;
            }
            else
            {
                OptionsCollection collection = OptionsCollection.DeserializeFromXML(codeplugUnderEdit.CFS);
                mvoEnty.Options = ConvertOptions(collection);
            }

            // Flash size comes from the codeplug's device info XML; this call can throw for Phase
            // 3 radios.
            mvoEnty.FlashSize = LoadFlashSizeValue(emRadio);

            return mvoEnty;
        }

        private string LoadFlashSizeValue(KeyValuePair<Radio, Codeplug> emRadio)
        {
            // 32M is the fallback whenever the device info has no CS_FLASH_SIZE value.
            string flashsizeValue = CS_FLASH_SIZE_Lov.FlashSize_32M.Key;
            MultipleFieldsXML multipleFieldsXML = MultipleFieldsXML.DeserializeFromXML((emRadio.Value as MatrixCodeplug).DeviceInfoFields);
            // When the device info XML is missing altogether, MOTOTRBO Phase 3 radios throw
            // FlashSize_Info_Not_Found, while other families keep the 32M default.
            if (multipleFieldsXML != null)
            {
                var value = multipleFieldsXML.GetValue("CS_FLASH_SIZE");
                if (value != null)
                {
                    flashsizeValue = value.ToString();
                }
            }
            else if (emRadio.Key.ProductFamily.Equals(ProductFamily.MOTOTRBO_PHASE_3))
            {
                throw new LegacyCommonException(CommonErrorCode.FlashSize_Info_Not_Found, "Flash size info not found");
            }

            return flashsizeValue;
        }

        public override MVOEntry RetrievePureMVOForFlashport(KeyValuePair<Radio, Codeplug> emRadio, OptionsCollection optionsCollection, string codeplugVersion)
        {
            // No flashport MVO is built here, whatever arguments are passed.
            return null;
        }

        private List<HOption> ConvertOptions(OptionsCollection optionsCollection)
        {
            // Only active options are returned.
            List<HOption> options = new List<HOption>();
            // Inactive options are skipped, and IsFree is true only for OptionStatusEnum.Free. For
            // example, one active free option and one inactive option give a one-item list with
            // IsFree true.
            foreach (OptionDesItem optionItem in optionsCollection.OptionsList)
            {
                if (optionItem.IsActive)
                {
                    options.Add(new PCRHOption
                    {
                        OptionTag = optionItem.OptionTag,
                        OptionID = optionItem.OptionID.ResourceID,
                        IsFree = optionItem.OptionStatus == OptionStatusEnum.Free
                    });
                }
            }

            return options;
        }

        public override MultipleFieldsXML GetPCIFields(KeyValuePair<Radio, Codeplug> emRadio)
        {
            // No PCI fields are supplied, so callers receive null.
            return null;
        }
    }
}
