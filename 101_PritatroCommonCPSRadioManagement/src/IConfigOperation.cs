using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;
using Configuration = Pritatro.CommonCPS.Server.EntityModel.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Extends IRadioFeatureOperation, so an implementer must also provide all radio feature
    /// members.
    /// </summary>
    public interface IConfigOperation : IRadioFeatureOperation
    {
        /// <summary>
        /// Two overloads take either a business-layer document or a stored configuration, checked
        /// against the same server radio and codeplug pair.
        /// </summary>
        SpellCheckResult SpellCheck(IBLDocument doc, KeyValuePair<Radio, Codeplug> EMRadioOnServer);

        bool IsSupportedCPVersion(ProductFamily productFamily, string cpV);

        SpellCheckResult SpellCheck(Configuration config, KeyValuePair<Radio, Codeplug> EMRadioOnServer);

        IBLDocument CloneBLDocument(IBLDocument srcDoc);

        /// <summary>
        /// Only used for HLD case.
        /// </summary>
        /// <param name="mvoArg"></param>
        /// <param name="productFamily"></param>
        /// <returns></returns>
        KeyValuePair<Radio, Codeplug> GenerateDefaultEMRadioByMVO(SelectMVOArguments mvoArg, ProductFamily productFamily);

        /// <summary>
        /// Generate the em by another rm object.
        /// </summary>
        /// <param name="radioCpPair"></param>
        /// <returns></returns>
        KeyValuePair<Radio, Codeplug> GenerateNewEMRadioByAnotherRadio(KeyValuePair<Radio, Codeplug> radioCpPair);

        /// <summary>
        /// Application Feature
        /// </summary>
        /// <returns></returns>
        IList<string> GetApplicationFeatures();

        /// <summary>
        /// Get all avalable ProductFamilies, order by configuration
        /// </summary>
        /// <returns></returns>
        IReadOnlyList<ProductFamily> GetAvailableProductFamilies();

        /// <summary>
        /// Get all avalable versions consider ProductFamilies
        /// </summary>
        /// <param name="productFamily"></param>
        /// <returns></returns>
        IList<string> GetAvailableVersions(ProductFamily productFamily);

        /// <summary>
        /// Get all avalable ProductIdentifiers
        /// </summary>
        /// <param name="productFamily"></param>
        /// <param name="version"></param>
        /// <param name="region"></param>
        /// <returns></returns>
        IList<string> GetAvailableProductIdentifiers(ProductFamily productFamily, string version, RegionName region);

        /// <summary>
        /// Get all avalable ModelNumbers
        /// </summary>
        /// <param name="productFamily"></param>
        /// <param name="version"></param>
        /// <param name="productIdentifier"></param>
        /// <param name="region"></param>
        /// <returns></returns>
        IList<string> GetAvailableModelNumbers(ProductFamily productFamily, string version, string productIdentifier, RegionName region);

        /// <summary>
        /// Get all avalable OptionsCollection
        /// </summary>
        /// <param name="productFamily"></param>
        /// <param name="version"></param>
        /// <param name="modelNumber"></param>
        /// <param name="region"></param>
        /// <returns></returns>
        OptionsCollection GetAvailableOptions(ProductFamily productFamily, string version, string modelNumber, RegionName region);

        /// <summary>
        /// The radio and its codeplug travel together as a key-value pair, with the radio as key.
        /// </summary>
        bool IsFirmwareUpgradeIncludeEqual(KeyValuePair<Radio, Codeplug> emRadio);

        Radio ParseArchiveForRadioConversion(ParseArchiveParameters parameter);

        /// <summary>
        /// The underscores in this name are part of the member name as declared.
        /// </summary>
        ValidateRadioWarning_SelectConfiguration_Result ValidateRadioWarning_SelectConfiguration_CheckMVO(
            SelectConfigurationContext selConCon);

        string GetInstallPath();
    }
}
