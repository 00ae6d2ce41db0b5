/*
 * Builds an MVO entry from a document: version, product family, model number, Tanapa number,
 * region, flash size and a list of hardware options. The constructor creates one entry that the
 * fetcher holds, so each GetMVOEntry call updates and returns that same object. The fill steps run
 * in a fixed order because later steps read what earlier ones set. Options come from applicable
 * CFS list fields, FD boolean or integer radio fields, and band-specific frequency options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.ModelTiering.Special;
using BL.Constructor.ModelTiering.Engine;

namespace TALVINOR.ModelTiering.Special
{
    /// <summary>
    /// Fetch mvo entry from radio common data
    /// </summary>
    internal class DocumentMVOEntryFetcher
    {
        /// <summary>
        /// documet to access all the data
        /// </summary>
        private readonly BL.Core.Interface.IBLDocument doc;
        
        /// <summary>
        /// mvo entry
        /// </summary>
        private readonly PCRMVOEntry mvoEntry;

        /// <summary>
        /// Initializes a new instance of the DocumentMVOEntryFetcher class.
        /// </summary>
        /// <param name="doc">Document</param>
        public DocumentMVOEntryFetcher(BL.Core.Interface.IBLDocument doc)
        {
            this.doc = doc;
            mvoEntry = new PCRMVOEntry();
        }

        /// <summary>
        /// Gets the Mvo Entry.
        /// </summary>
        /// <returns>mvo entry is populated from the document.</returns>
        public PCRMVOEntry GetMVOEntry()
        {
            // CPVersion is set first, so FillMVOFromRadio replaces it only when it still equals a
            // default-constructed BLVersion.
            mvoEntry.Version = doc.CPVersion;
            mvoEntry.Productfamily = doc.ProductLine;
            FillMVOFromRadio();
            // This must run before the band steps, because they compare the ModelNumber set here.
            FillMVOFromVirtualModel();
            // CFS assigns a new Options list whenever VirtualRadioOptions has a record. It must
            // run before the FD and band steps, or the options they add would be discarded.
            FillMVOForCFS();
            FillMVOForFD();
            // The band steps create the Options list when no earlier step has created it, then
            // add to it.
            FillMVOForBanditBandit();
            FillMVOForAndrosBand();
            FillMVOForCypherFlashSize();
            return mvoEntry;
        }

        /// <summary>
        /// Take CPVersion from radio
        /// </summary>
        private void FillMVOFromRadio()
        {
            var radio = doc.RadioSet;
            if (radio != null
                && radio.TotalNum > 0
                && mvoEntry.Version == new BLVersion())
            {
                // The secondary version is read from the first radio record only.
                var secVersion = radio[0].GetFieldNotNull<BL.Core.Interface.IStrField>("RS_SECVERS");
                mvoEntry.Version = new BLVersion(secVersion.Value);
            }
        }

        /// <summary>
        /// Populate Mvo entry for CypherFlash Size
        /// </summary>
        private void FillMVOForCypherFlashSize()
        {
            // Equals matches the exact enum value, so the flash size is filled only when the
            // family is CORE_PocketD alone.
            if (mvoEntry.Productfamily.Equals(ProductFamily.CORE_PocketD))
            {
                // The as cast gives null when the DeviceInfo child is absent or is not a record
                // set. In that case FlashSize is left unchanged.
                var radioRecord = doc.CurRadio.GetChild("DeviceInfo") as BL.Core.Interface.IRecSet;
                if (radioRecord != null
                    && radioRecord.Any())
                {
                    var flashSizeField = radioRecord[0].GetField<BL.Core.Interface.IListField>("CS_FLASH_SIZE");
                    if (flashSizeField != null)
                    {
                        mvoEntry.FlashSize = flashSizeField.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Take TanapaNumber, ModelNumber, Region from virtual model
        /// </summary>
        private void FillMVOFromVirtualModel()
        {
            var virtualModel = doc.Root.GetRecSetOfTopLevel("VirtualRadioModel");
            if (virtualModel != null
                && virtualModel.TotalNum > 0)
            {
                var modelNumber = virtualModel[0].GetFieldNotNull<BL.Core.Interface.IStrField>("RS_MODELNUM");
                mvoEntry.ModelNumber = modelNumber.Value;
                
                var tanapaNumber = virtualModel[0].GetFieldNotNull<BL.Core.Interface.IStrField>("RS_TANAPANUM");
                mvoEntry.TanapaNumber = tanapaNumber.Value;

                var region = virtualModel[0].GetFieldNotNull<BL.Core.Interface.IListField>("RS_RGNID");
                // Enum.Parse is case-sensitive and throws when the list value is not the name of a
                // RegionName member.
                mvoEntry.Region = (RegionName)Enum.Parse(typeof(RegionName), region.Value);
            }
        }

        /// <summary>
        /// Fill in the hardware options from CFS
        /// </summary>
        private void FillMVOForCFS()
        {
            var virtualOptions = doc.Root.GetRecSetOfTopLevel("VirtualRadioOptions");
            if (virtualOptions == null
                || virtualOptions.TotalNum == 0)
            {
                return;
            }

            mvoEntry.Options = new List<HOption>();
            // Only list fields marked Applicable are considered. Fields of other types are
            // ignored.
            var cfsFields = from f in virtualOptions[0].Children.OfType<BL.Core.Interface.IListField>()
                            where f.Applicable
                            select f;
            foreach (BL.Core.Interface.IListField field in cfsFields)
            {
                var fieldValue = field.Value;

                // A value of FREE adds an option with IsFree true. CFS_DISABLED adds nothing. Any
                // other value adds an option with IsFree false. The tag and the ID are both the
                // field name.
                if (fieldValue != TALVINOR.RadioFeatures.Consts.CFS_FEATURE_Lov.CFS_DISABLED.Key)
                {
                    var option = new PCRHOption()
                                     {
                                         OptionTag = field.Name,
                                         OptionID = field.Name,
                                         IsFree = fieldValue == TALVINOR.RadioFeatures.Consts.CFS_FEATURE_Lov.FREE.Key
                                     };
                    mvoEntry.Options.Add(option);
                }
            }
        }

        /// <summary>
        /// Fill in the hardware options from FD features
        /// </summary>
        private void FillMVOForFD()
        {
            var radioRecord = doc.RadioSet;
            if (radioRecord == null
                || radioRecord.TotalNum == 0)
            {
                return;
            }

            var virtualOptions = doc.Root.GetRecSetOfTopLevel("VirtualRadioOptions");
            if (virtualOptions == null
                || virtualOptions.TotalNum == 0)
            {
                return;
            }

            // FD creates the list only when CFS did not run past its early return.
            if (mvoEntry.Options == null) 
                mvoEntry.Options = new List<HOption>();

            // Every child field is visited here, and IsFDFeauture picks the ones that count.
            var fdFields = virtualOptions[0].Children.OfType<BL.Core.Interface.IField>();
            foreach (var field in fdFields)
            {
                if (IsFDFeauture(field))
                {
                    // The prefix is stripped to find the matching radio field. For example,
                    // OPTIONS_FD_X becomes FD_X, and OPTIONS_RC_BTFTCK becomes RC_BTFTCK.
                    var radioOptionName = field.Name.Substring("OPTIONS_".Length);
                    BL.Core.Interface.IField fdField = radioRecord[0].GetField<BL.Core.Interface.IBoolField>(radioOptionName);
                    // A boolean radio field is tried first. If there is none, the code falls back
                    // to an integer field of the same name, which GetFieldNotNull requires.
                    fdField = fdField ?? radioRecord[0].GetFieldNotNull<BL.Core.Interface.IIntegerField>(radioOptionName);

                    // The option is kept only when the radio field's ResideProductFamily shares a
                    // flag with the entry's family, and IsFDFeatureAffective accepts its value.
                    if ((fdField.ResideProductFamily & mvoEntry.Productfamily) != ProductFamily.CORE_NONE
                        && IsFDFeatureAffective(fdField))
                    {
                        // These options are named after the radio field, not the virtual field,
                        // and their IsFree flag is not set.
                        var option = new PCRHOption()
                                         {
                                             OptionTag = fdField.Name,
                                             OptionID = fdField.Name
                                         };
                        mvoEntry.Options.Add(option);
                    }
                }
            }
        }

        private bool IsFDFeauture(BL.Core.Interface.IField field)
        {
            var isBooleanField = field is BL.Core.Interface.IBoolField;

            var isFDFeatureFieldName = field.Name.StartsWith("OPTIONS_FD_", StringComparison.Ordinal);
            var isBTOption = field.Name.Equals("OPTIONS_RC_BTFTCK", StringComparison.Ordinal);

            // The virtual field must be boolean and either start with OPTIONS_FD_ or be exactly
            // OPTIONS_RC_BTFTCK. Both comparisons are ordinal and case-sensitive.
            return isBooleanField && (isFDFeatureFieldName || isBTOption);
        }

        private bool IsFDFeatureAffective(BL.Core.Interface.IField field)
        {
            if (field is BL.Core.Interface.IBoolField)
            {
                var boolField = field as BL.Core.Interface.IBoolField;
                // A field that is not applicable counts as effective whatever its value. An
                // applicable field counts only when it is true.
                return !boolField.Applicable || boolField.Value;
            }
            else
            {
                // Any field that is not boolean is treated as an integer field. When applicable,
                // it counts only if its value is nonzero.
                var intField = field.Cast<BL.Core.Interface.IIntegerField>();
                return !intField.Applicable || intField.Value != 0;
            }
        }

        /// <summary>
        /// Fill in the hardware options for BanditBand specific options
        /// </summary>
        private void FillMVOForBanditBandit()
        { 
           // This relies on the ModelNumber read from VirtualRadioModel. When that step found no
           // record, ModelNumber keeps whatever value the new entry had.
           if (mvoEntry.ModelNumber == BanditBandSpecificFields.BanditModelNumber)
           { 
               var radioRecords = doc.Root.GetRecSetOfTopLevel("Radios");
                if (radioRecords != null
                    && radioRecords.TotalNum > 0)
                {
                    if (mvoEntry.Options == null)
                        mvoEntry.Options = new List<HOption>();
                    var obj = new BanditBandSpecificFields();
                    // Only the first Radios record is used. The option's ID is its RF_ENABLER list
                    // value without the first character, tagged as the frequency band.
                    var hOption = obj.CalculateFrequencyFromDocument(radioRecords[0]);
                    mvoEntry.Options.Add(hOption);
                }
           }
        }
/// <summary>
        /// Fill in the hardware options for AndrosBand specific options
        /// </summary>
        private void FillMVOForAndrosBand()
        { 
           // This mirrors the Bandit step for the Andros model number. The Andros step reads
           // RF_ENABLER as a value field rather than a list field.
           if (mvoEntry.ModelNumber == AndrosBandSpecificFields.AndrosModelNumber)
           { 
               var radioRecords = doc.Root.GetRecSetOfTopLevel("Radios");
                if (radioRecords != null
                    && radioRecords.TotalNum > 0)
                {
                    if (mvoEntry.Options == null)
                        mvoEntry.Options = new List<HOption>();
                    var obj = new AndrosBandSpecificFields();
                    var hOption = obj.CalculateFrequencyFromDocument(radioRecords[0]);
                    mvoEntry.Options.Add(hOption);
                }
           }
        }

    }
}
