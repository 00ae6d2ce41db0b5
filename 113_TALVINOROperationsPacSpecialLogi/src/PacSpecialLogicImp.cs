/*
 * Implements the PAC special-logic and RF-handler hooks. CFS exchange data and import-time field
 * fixups are passed on to the CFS helpers. Option collections and HOption lists are converted in
 * both directions, MVO entries and original-radio configuration data are filled in, and two small
 * field-name hooks override reset and preload behaviour. The only state is the two services
 * injected by the constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BL.Operations.Interface;
using BL.Operations.PacSpecialLogic;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.CommonContract;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using Pritatro.CommonCPS.Server.EntityModel;
using GenericModel = Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using TALVINOR.ModelTiering.Special;
using System.Globalization;
using TALVINOR.Operations.PacSpecialLogic.CFS;
using BL.Compile.Interface;
using Pritatro.Common.Communication.CommonUtil;
using BL.Constructor.Interface;
using System.Linq;
using System.Xml.Serialization;


namespace TALVINOR.Operations.PacSpecialLogic
{
    public class PacSpecialLogicImp : IPacSpecialLogic, BL.RFHooksInterfaces.IRFHandler
    {
        private readonly ICompileIntegration _compileIntegration;
        private readonly IRadioData_Operations _radioDataOperations;

        /// <summary>
        /// Only a PCRMVOEntry with non-null options is changed. Its AppOptions are replaced with
        /// one HOption per tag, and any other entry is left alone.
        /// </summary>
        public void AppendAppOptionsToMVOEntry(MVOEntry mvoEntry, IList<string> appOptions)
        {
            PCRMVOEntry pcrMvo = mvoEntry as PCRMVOEntry;
            if (pcrMvo != null && appOptions != null)
            {
                pcrMvo.AppOptions = appOptions.Select(op => new HOption{OptionTag = op}).ToList();
            }
        }

        public PacSpecialLogicImp(ICompileIntegration compileIntegration, IRadioData_Operations radioDataOperations)
        {
            _compileIntegration = compileIntegration;
            this._radioDataOperations = radioDataOperations;
        }

        /// <summary>
        /// Returns an empty string when the generator declines (bit 32 clear, NIGHTFURY, or a
        /// CLL-capable device), and otherwise returns the data as XML. devInfo becomes null when it
        /// is not a PCRDeviceInfo.
        /// </summary>
        public string Fill_CFSFeatureExchangeData(PbaObject targetPba,
            ProductFamily productFamily, CruncherData cruncherData, DeviceInfo devInfo)
        {
            FeaturesExchangeData exchangeData = new FeatureExchangeDataGenerator(productFamily,
                cruncherData.Radio, targetPba, devInfo as PCRDeviceInfo).Generate(cruncherData.Codeplug.ChangeIndicator);
            if (exchangeData == null)
            {
                return string.Empty;
            }
            return exchangeData.SerializeToXml();
        }

        public FeaturesExchangeData CPSFill_CFSFeatureExchangeData(PbaObject targetPba,
                                                                    ProductFamily productFamily,
                                                                    Radio radioData,
                                                                    DeviceInfo devInfo,
                                                                    List<CpsFeatureItem> featureNames)
        {
            // Passing null is harmless because the CPS generator ignores the indicator and always
            // builds data.
            return new CpsFeatureExchangeDataGenerator(productFamily, radioData,
                    targetPba, devInfo as PCRDeviceInfo, featureNames).Generate(null);
        }

        public void FixupCFSValidationFieldsWhenImport(PbaObject targetPba,
            ProductFamily productFamily, CruncherData cruncherData, DeviceInfo devInfo)
        {
            // NIGHTFURY is excluded here as well as in the exchange-data generator; the fixup
            // still applies its own bit-32 check.
            if (productFamily == ProductFamily.NIGHTFURY)
            {
                return;
            }
            var fixup = new CFSValidationFieldsFixup(productFamily, cruncherData.Radio, targetPba, devInfo, _compileIntegration);
            fixup.Fixup(cruncherData.Codeplug.ChangeIndicator);
        }

        public BLVersion GetVersionForQueryFPSFields(KeyValuePair<Radio, Codeplug> radioPair)
        {
            return new BLVersion(radioPair.Value.CodeplugVersion);
        }

        /// <summary>
        /// Every element must be a PCRHOption, because the foreach casts each one and throws
        /// InvalidCastException otherwise. IsFree maps to Free or Paid, and a parent option ID is
        /// set only when it is non-empty, with no notice.
        /// </summary>
        public Pritatro.CommonCPS.Server.EntityModel.OptionsCollection GenerateOptionsCollection(List<Pritatro.CommonCPS.Server.EntityModel.HOption> hOptions,
                                                                    ProductFamily productFamily)
        {
            var optionsCollection = new Pritatro.CommonCPS.Server.EntityModel.OptionsCollection();
            foreach (Pritatro.CommonCPS.Server.EntityModel.PCRHOption hoption in hOptions)
            {
                var noticeBase64 = GetOptionNotice(hoption);
                GenericModel.OptionIDDefinition optionID = new GenericModel.PCR_OptionIDDefinition(hoption.OptionID, noticeBase64);
                var opitemNew = new OptionDesItem(hoption.OptionTag, optionID, productFamily);
                // set the free options
                if (hoption.IsFree)
                {
                    opitemNew.OptionStatus = OptionStatusEnum.Free;
                }
                else
                {
                    opitemNew.OptionStatus = OptionStatusEnum.Paid;
                }

                opitemNew.Visible = hoption.Visible;

                if (!string.IsNullOrEmpty(hoption.ParentOptionID))
                {
                    opitemNew.ParentOptionID = new GenericModel.PCR_OptionIDDefinition(hoption.ParentOptionID, null);
                }

                optionsCollection.OptionsList.Add(opitemNew);
            }

            return optionsCollection;
        }

        /// <summary>
        /// Wraps the option's derived-option expression in a small quoted-key text and returns it
        /// as UTF-8 Base64; e.g. expression "X" becomes "{ 'SMA' : 'X' }" before encoding. The
        /// doubled braces are string.Format escapes, and a blank expression gives an empty string.
        /// </summary>
        private string GetOptionNotice(Pritatro.CommonCPS.Server.EntityModel.HOption hoption)
        {
            var expression = DerivedOptionsAccessor.Instance.GetDerivedOptionEnabledValue(hoption.OptionTag);
            if (!string.IsNullOrWhiteSpace(expression))
            {
                string notices = string.Format("{{ 'SMA' : '{0}' }}", expression);
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(notices));
            }

            return string.Empty;
        }

        public MVOEntry InitMvoEntry(SelectMVOArguments selectMVOArguments)
        {
            var mvoEntry = new Pritatro.CommonCPS.Server.EntityModel.PCRMVOEntry();
            mvoEntry.Region = selectMVOArguments.Region;
            mvoEntry.AppOptions = ConvertToHOption(selectMVOArguments.AppOptions, selectMVOArguments.CurrentProductFamily);
            return mvoEntry;
        }

        /// <summary>
        /// Only active options are copied, with the tag and a free flag; IsFree is set only for
        /// Free status and keeps its default otherwise.
        /// </summary>
        public List<HOption> ConvertToHOption(OptionsCollection optionsCollection, ProductFamily productFamily)
        {
            var hOptions = new List<HOption>();

            foreach (var opItem in optionsCollection.OptionsList)
            {
                if (opItem.IsActive)
                {
                    var hOption = new PCRHOption();
                    if (opItem.OptionStatus == OptionStatusEnum.Free)
                    {
                        hOption.IsFree = true;
                    }
                    hOption.OptionTag = opItem.OptionTag;
                    hOptions.Add(hOption);
                }
            }

            return hOptions;
        }

         public void FillOriginalMVOInformationIntoConfig(Configuration configuration, 
            KeyValuePair<Radio, Codeplug> EMRadio)
         {
            // Only a MatrixConfiguration is filled, and any other configuration type is left as
            // is.
            var config = configuration as MatrixConfiguration;
            if (config != null)
            {
                config.Original_RadioSN = EMRadio.Key.SerialNumber;
                config.OrginalCPVersion = EMRadio.Value.CodeplugVersion;
                // ProductFamily.Value throws InvalidOperationException when the radio's family is
                // null.
                config.ProductFamily = (ProductFamily)EMRadio.Key.ProductFamily.Value;
                config.Original_FirmwareVersion = EMRadio.Value.FirmwareVersion;
                config.RegionName = (int?)EMRadio.Key.RegionName;
                MVOEntry mvoEntry =
                   _radioDataOperations.GetMVOEntryFromRadio(EMRadio).MvoEntry;                 
                // The radio's MVO options are stored as a zipped XML string on the base
                // configuration object.
                configuration.Original_OptionsWithPCI = Serializer.Serialize_ToXMLZipString(mvoEntry.Options);
            }
        }

         /// <summary>
         /// PSKDATA_PSKDATA can never be reset, and every other field keeps the caller's value.
         /// </summary>
         public bool FixupCanReset(string fieldName, bool canReset)
         {
             if (fieldName == "PSKDATA_PSKDATA")
             {
                 return false;
             }

             return canReset;
         }

        public string Name
        {
            get { return "PacSpecialLogic"; }
        }

        /// <summary>
        /// Only S5ENCTELEGRAM_SYSALIAS in TelegramsListItems gets a virtual value; every other pair
        /// returns an empty string.
        /// </summary>
        public string GetVirtualPreloadField(string setType, 
            string fieldName, IDictionary<string, string> preparedFields)
        {
            if (setType == "TelegramsListItems" && fieldName == "S5ENCTELEGRAM_SYSALIAS")
            {
                return TelegramName(preparedFields);
            }
            return string.Empty;
        }

        /// <summary>
        /// The record number is zero-based and the label is one-based: "0" gives "Tel1". A missing,
        /// null or non-numeric value gives "Tel?". The invariant culture keeps the digits
        /// independent of locale.
        /// </summary>
        private string TelegramName(IDictionary<string, string> preparedFields)
        {
            const string indexItem = "TelegramsListItems_RecordNumber"; 
            int recordNumber;
            if (preparedFields.ContainsKey(indexItem) &&
                preparedFields[indexItem] != null &&
                int.TryParse(preparedFields[indexItem], out recordNumber))
            {
                return string.Format(NumberFormatInfo.InvariantInfo,
                    "Tel{0}", recordNumber + 1);
            }
            return "Tel?";
        }
    }

}
