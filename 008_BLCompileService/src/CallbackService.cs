/*
 * Answers product-version and feature-option queries for one product family, which is fixed when
 * the service is built. The constructor caches the minimal and latest supported version strings
 * and the supported-version list, and the version methods return these caches without reading
 * their own productFamily argument. GetFPSEnabledOptions drives the main flow: the family's MVO
 * handler names the FPS fields, ExtractFieldValueFromPBA reads each one from the PBA through a
 * compile executor, and the values become a name-to-string map. The handler then converts that map
 * to GUI values and derives the enabled options. The remaining methods pass their work to the same
 * handler, and failures other than CommonException are wrapped in a LegacyCommonException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Compile.Definitions;
using BL.Compile.Interface;
using BL.Compile.Metadata.Service;
using BL.Compile.Service.Helper;
using BL.Constructor.Service;
using BL.RFHooksInterfaces;
using BL.Utility;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Constructor.Attribute;

namespace BL.Compile.Service
{
    internal class CallbackService : ICallbackService
    {
        /// <summary>
        /// Cached once by the constructor; GetMinimalSupportedVersion and GetLatestSupportedVersion
        /// return these values whatever family is passed to them.
        /// </summary>
        private readonly string minimalSupportedVersion;
        private readonly string latestSupportedVersion;
        /// <summary>
        /// The list the instance overload of IsSupportedCPVersion checks against, tied to the
        /// family given at construction.
        /// </summary>
        private readonly IList<BLVersion> supportedVersions;

        public CallbackService(ProductFamily productFamily)
        {
            minimalSupportedVersion = CompileServiceHelper.GetMinimalSupportedVersion(productFamily);
            latestSupportedVersion = CompileServiceHelper.GetLatestSupportedVersion(productFamily);
            supportedVersions = PFVersionMap.Instance.GetSupportedVersions(productFamily);
        }

        public bool IsSupportedCPVersion(ProductFamily productFamily, string cpV)
        {
            return IsSupportedCPVersion(supportedVersions, cpV);
        }

        /// <summary>
        /// Parses cpV into a BLVersion and compares it with each list entry through
        /// VersionHelper.IsEqual, returning true at the first match. The parse sits inside the
        /// loop, so an empty list gives false without cpV ever being parsed, while with a non-empty
        /// list a bad cpV fails on the first pass.
        /// </summary>
        public static bool IsSupportedCPVersion(IList<BLVersion> supportedVersionList, string cpV)
        {
            try
            {
                foreach (BLVersion version in supportedVersionList)
                {
                    BLVersion tmpV = new BLVersion( cpV );

                    if( VersionHelper.IsEqual( version, tmpV ) )
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception exception)
            {
                // Any other exception is wrapped with the UnExpectedException code;
                // CommonException is rethrown above so its own error code reaches the caller
                // unchanged.
                throw new LegacyCommonException( Pritatro.Common.LegacyCustomException.CommonErrorCode.UnExpectedException, exception );
            }
        }

        public string GetMinimalSupportedVersion(ProductFamily productFamily)
        {
            return minimalSupportedVersion;
        }

        public string GetLatestSupportedVersion(ProductFamily productFamily)
        {
            return latestSupportedVersion;
        }

        /// <summary>
        /// Returns the options the family's MVO handler enables for mvoEntry, given the FPS field
        /// values stored in pba; securePartVer is parsed as a BLVersion so the handler can choose
        /// which FPS fields apply.
        /// </summary>
        public List<HOption> GetFPSEnabledOptions(ProductFamily productFamily, MVOEntry mvoEntry, PbaObject pba,
                                                  string securePartVer, DeviceInfo devInfo)
        {
            try
            {
                PACType pacType = productFamily.Convert();
                BLVersion version = new BLVersion(securePartVer);
                List<string> fpsFieldsName = Constructor.Service.MVOHandlerFactory.Instance().GetMvoHanlder(pacType).GetFPSFieldsName( mvoEntry,version );
                Dictionary<string, string> fpsFieldsValue = new Dictionary<string, string>();

                foreach (string fpsFieldName in fpsFieldsName)
                {
                    List<ICPFieldData> valueList = ExtractFieldValueFromPBA(productFamily, pba, fpsFieldName, devInfo);

                    // A field with no data in the PBA is still added, with an empty string, so
                    // every name from the handler appears in the map; a name listed twice makes
                    // Dictionary.Add throw, which ends up wrapped as a LegacyCommonException.
                    if (valueList != null && valueList.Any())
                    {
                        // Only the first returned value is used; any further entries for the same
                        // field are ignored.
                        ICPFieldData field = valueList[0];
                        string fpsFieldValue = string.Empty;                                                    // BL returns the string.empty as value when fps fields dont exist in pba file. Earlier BL was returning General_NA.
                        if (!field.IsNull)
                        {
                            // Non-null values are read as object and turned into text, so a stored
                            // integer 5 becomes "5"; a null field keeps the empty string.
                            fpsFieldValue = field.GetFieldValue<object>().ToString();
                        }

                        fpsFieldsValue.Add(fpsFieldName, fpsFieldValue);
                    }
                    else
                    {
                        fpsFieldsValue.Add(fpsFieldName, "");                                                   //From feature basis release, earlier "General_NA" was returning as value for field. Now "" should be returned to make  133, 480, 816 family work    
                    }
                }

                // The handler translates the raw PBA strings into the values its options are
                // checked against; the map is replaced by the result, not merged with it.
                fpsFieldsValue = Constructor.Service.MVOHandlerFactory.Instance().GetMvoHanlder(pacType).ConvertFPSFieldsToGUIValue(mvoEntry, fpsFieldsValue);

                return Constructor.Service.MVOHandlerFactory.Instance().GetMvoHanlder(pacType).GetFPSEnabledOptions(mvoEntry, fpsFieldsValue);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.UnExpectedException, exception);
            }
        }

        /// <summary>
        /// Reads one field's data from the PBA by running a CompileExecutor in the
        /// ReadPBAToRecflash activity, with the CP layout version taken from the PBA itself and
        /// this service passed in as the callback. A null result is handled by GetFPSEnabledOptions
        /// the same way as an empty list, and the method is virtual so a subclass can supply field
        /// data another way.
        /// </summary>
        public virtual List<ICPFieldData> ExtractFieldValueFromPBA( ProductFamily productFamily, PbaObject pba, string fieldName, DeviceInfo devInfo )
        {
            try
            {
                List<ICPFieldData> fieldDataList = null;

                try
                {
                    CompileExecutor exec = new CompileExecutor( new CompileContext( null, pba,
                                                                                    Interface.CompileActivity.ReadPBAToRecflash,
                                                                                    null )
                                                                {
                                                                    CPLayoutVersion = CompileUtility.GetPbaCPVersion(pba),
                                                                    ProductFamily = productFamily
                                                                } );

                    fieldDataList = exec.GetFieldValueFromPBAEx( pba, fieldName, this );
                }
                catch (Exception ex)
                {
                    var exInner = ex.InnerException;
                    throw;
                }

                return fieldDataList;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.UnExpectedException, exception);
            }
        }

        /// <summary>
        /// Unlike the neighbouring delegations, the handler here is chosen by the family stored on
        /// the MVO entry, not by an argument.
        /// </summary>
        public List<HOption> GetAvailableFeatureList(MVOEntry mvoEntry, DeviceInfo devInfo)
        {
            return Constructor.Service.MVOHandlerFactory.Instance().GetMvoHanlder(mvoEntry.Productfamily.Convert()).GetAvailableFeatureList(mvoEntry, devInfo);
        }

        public int? GetDerivedOptionValue(ProductFamily productFamily, string optionTag, int masterFieldValue)
        {
            return Constructor.Service.MVOHandlerFactory.Instance().GetMvoHanlder(productFamily.Convert()).GetDerivedOptionValue(optionTag, masterFieldValue);
        }

        public Dictionary<string, string> GetDerivedOptionsMap(ProductFamily productFamily)
        {
            return Constructor.Service.MVOHandlerFactory.Instance().GetMvoHanlder(productFamily.Convert()).GetDerivedOptionsMap();
        }
    }
}
