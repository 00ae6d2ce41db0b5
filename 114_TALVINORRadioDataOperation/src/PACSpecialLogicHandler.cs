using System;
using System.Collections.Generic;
using System.Linq;
using BL.RadioDataHandler.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Common.RadioDataHandler.Framework;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants.AuthTable;
using TALVINOR.RadioFeatures.Consts;


namespace TALVINOR.RadioDataOperation
{
    /// <summary>
    /// Product-specific hooks used by the shared sync framework when creating, saving and reading
    /// radio records.
    /// </summary>
    [Serializable]
    public class PACSpecialLogicHandler : BasePACSpecialLogic
    {

        /// <summary>
        /// Initial value for 'RS_SECVERS', the highest version number between voice and data profile
        /// voice profile editor will update 'RS_SECVERS' to voice profile version number after 'new default'
        /// then data profile will get the highest version number to initial 'RS_SECVERS'
        /// voice and data profile: latest [default] version numbers 4.0.18.0 (voice), 6.0.5.0 (data) on initial
        /// version: voice and data profile: latest version numbers 5.0.0.0 (voice), 5.1.0.0 (data) after New Default
        /// bundle for each profile version numbers
        /// RD 4.0 = 8.7, ASTRO = 10.0, RD 5.0 = 11.6, CPS 6.0 = 17.2, RD 5.1 = 18.4, CPS 6.1 = 18.5
        /// </summary>
        /// <param name="Doc_C_R_MVO">Base document</param>
        public override void UpdateVersionAndTimingFieldsOfRadio_WhileNewDefault(IBLDocument Doc_C_R_MVO)
        {
            // [CC_CH302355][MTSS00054131]
            IRecord radio = Doc_C_R_MVO.Root.GetRecSetOfTopLevel("Radios")[0];
            (radio.GetField(CS_CODEPLUG_DATA.RS_SECVERS) as IStrField).Value = Doc_C_R_MVO.CodeplugVersion.Replace("R", "");//[CC_CHGREQ302355]
        }

        /// <summary>
        /// Create an empty EM configuration object that PCR will new.
        /// </summary>
        /// <returns>Created EM configuration object</returns>
        public override Configuration EmptyEMConfiguration(ProductFamily productFamily)
        {
            // The product family is stored as its integer value on the configuration.
            return new MatrixConfiguration { ProductLine = (int)productFamily };
        }

        /// <summary>
        /// Create an empty EM radio object that PCR will new
        /// </summary>
        /// <returns>Created EM radio object</returns>
        public override KeyValuePair<Radio, Codeplug> EmptyEMRadio()
        {
            // Radio and codeplug are created as a pair so later casts to the Matrix types succeed.
            return new KeyValuePair<Radio, Codeplug>(new MatrixRadio(), new MatrixCodeplug());
        }

        /// <summary>
        /// Set "CFS" property value of "Codeplug" object of EM side. (for Before Save)
        /// </summary>
        /// <param name="emRadio">"Codeplug" object of EM side</param>
        /// <param name="options">HOptions object from WebService side</param>
        public override void SetCFSProperty(KeyValuePair<Radio, Codeplug> emRadio, OptionsCollection options)
        {
            // For Serial Number Based Options Selection #1700 CPS FR
            if (options != null)
            {
                (emRadio.Value as MatrixCodeplug).CFS = options.SerializeToXML();
            }
            else
            {
                (emRadio.Value as MatrixCodeplug).CFS = string.Empty;
            }
        }

        /// <summary>
        /// All comment fields
        /// </summary>
        /// <param name="fieldName">field name value in configuration document.</param>
        /// <returns></returns>
        private bool IsCommentField(string fieldName)
        {
            // Returns true only for the set name, comments and last modified date fields.
            if (fieldName==CS_CODEPLUG_DATA.SetName ||
                fieldName==CS_CODEPLUG_DATA.Comments||
                fieldName==CS_CODEPLUG_DATA.LastModifiedDate)
                return true;
            
            return false;
        }

        /// <summary>
        /// Retrieve MX2008 specific MVO entry for GMRS from codeplug and configuration objects in DB
        /// </summary>
        /// <param name="emRadio"></param>
        /// <returns></returns>
        public override MVOEntry RetrievePureMVOFromRadio(KeyValuePair<Radio, Codeplug> emRadio)
        {
            // Expects Matrix radio and codeplug types; any other type leaves these null and the
            // property reads below throw.
            MatrixRadio radio = emRadio.Key as MatrixRadio;
            MatrixCodeplug codeplug = emRadio.Value as MatrixCodeplug;
            PCRMVOEntry entry = new PCRMVOEntry
            {
                ModelNumber = radio.ModelNumber,
                TanapaNumber = radio.TanapaNo,
                Region = radio.RegionName.Value,
                Productfamily = (ProductFamily)radio.ProductFamily.Value,
                Version = new BLVersion(codeplug.CodeplugVersion)
            };

            // An empty CFS string means no licensed options, giving null options rather than an
            // empty list.
            if (string.IsNullOrEmpty(codeplug.CFS))
            {
                entry.Options = null;
            }
            else
            {
                OptionsCollection highLiteOptions = OptionsCollection.DeserializeFromXML(codeplug.CFS);
                entry.Options = ConvertOptions(highLiteOptions);
            }
            // Flash size is read last and may throw for key management devices that carry no flash
            // info.
            entry.FlashSize = LoadFlashSizeValue(emRadio);

            return entry;
        }

        /// <summary>
        /// Reads flash size from the device info XML, falling back to the 32M key when the field is
        /// absent.
        /// </summary>
        private string LoadFlashSizeValue(KeyValuePair<Radio, Codeplug> emRadio)
        {
            string flashSize = CS_FLASH_SIZE_Lov.FlashSize_32M.Key;
            MultipleFieldsXML infoFields = MultipleFieldsXML.DeserializeFromXML((emRadio.Value as MatrixCodeplug).DeviceInfoFields);
            if (infoFields != null)
            {
                object flashsize = infoFields.GetValue("CS_FLASH_SIZE");
                if (flashsize != null)
                {
                    flashSize = flashsize.ToString();
                }
            }
            else if (emRadio.Key.ProductFamily.Equals(ProductFamily.CAPACITY_MAX_SYSTEM_KEY_MANAGEMENT_KVL))//for CMKA/CMKR that don't have flash info.
            {
                throw new CommonException(CommonErrorCode.RD_FlashPortNoFlashInfoError, "Flash size info not found");
            }
            return flashSize;
        }


        /// <summary>
        /// Retrieve MX2008 specific MVO entry for GMRS from codeplug and configuration objects in DB
        /// </summary>
        /// <param name="emRadio">object for retrieve radio object and codeplug object from DB</param>
        /// <param name="optionsCollection">This parameter is for setting UI selected option when FlashPort the radio and select own RBSK button.</param>
        /// <param name="codeplugVersion">This parameter is for setting UI selected enhanced codeplug version when FlashPort the radio and select own RBSK button.</param>
        /// <returns>existing MVO entry</returns>
        public override MVOEntry RetrievePureMVOForFlashport(KeyValuePair<Radio, Codeplug> emRadio, OptionsCollection optionsCollection, string codeplugVersion) 
        { 
            // Always returns null, so callers get no entry for flash port from this product.
            return null;
        }

        private List<HOption> ConvertOptions(OptionsCollection optionsCollection)
        {
            List<HOption> options = new List<HOption>();
            foreach (OptionDesItem optionTemp in optionsCollection.OptionsList)
            {
                // Only active options are carried over; inactive ones are dropped.
                if (optionTemp.IsActive)
                {
                    options.Add(new PCRHOption
                    {
                        OptionTag = optionTemp.OptionTag,
                        OptionID = optionTemp.OptionID.ResourceID,
                        IsFree = optionTemp.OptionStatus == OptionStatusEnum.N ? true : false,
                    });
                }
            }
            return options;
        }

        public override MultipleFieldsXML GetPCIFields(KeyValuePair<Radio, Codeplug> emRadio)
        {
            // Always null; no PCI fields are kept for this product.
            return null;
        }
    }
}
