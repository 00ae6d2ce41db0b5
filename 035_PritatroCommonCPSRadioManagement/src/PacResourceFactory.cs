/*
 * Resolves localized strings for the current PAC, falling back to the resource ID itself.
 * PacResourceFactory lazily creates one shared PACResource on the first Instance call. Both lookup
 * methods pick a resource source from Utility.GetBLL_PAC, optionally format the result with args
 * under the current culture, and return the ID unchanged when nothing is found or any step throws.
 */
using System;
using System.Text;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Globalization;
using RFResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.CommonBase
{
    static public class PacResourceFactory
    {
        static IResource retValue = null;

        static public IResource Instance()
        {
            if (retValue == null)
            {
                retValue = new PACResource();
            }

            return retValue;
        }

    }
    
    class PACResource : IResource
    {
        public string GetStringByResourceID(string resourceID, string[] args = null)
        {
            // Starting from the ID means that a missing key or a swallowed exception returns the
            // ID itself.
            string retString = resourceID;
            try
            {
               
                PACType pac = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Utility.GetBLL_PAC();

                string langString = "";
                switch (pac)
                {
                    case PACType.ASTRO:
                    case PACType.ASTRO_RADIO_COMMUNICATION_PROTOCOL:
                        langString = RFResourceRepository.ASTRORFResources.ResourceManager.GetString(resourceID);
                        break;
                    case PACType.PCR_PORTABLE_PC_PROG:
                        langString = RFResourceRepository.PCRRFResources.ResourceManager.GetString(resourceID);
                        break;
                    case PACType.BASE_CODE:                     
                    default:
                        langString = null;
                        break;
                }

                // ASTRO and PCR keys missing from their own resources, and every key for other PAC
                // types, are looked up in the shared RFResources.
                if (langString == null)
                {
                    langString = RFResourceRepository.RFResources.ResourceManager.GetString(resourceID);
                }

                if (langString != null)
                {
                    if (args == null || args.Length == 0)
                    {
                        retString = langString;
                    }
                    else
                    {
                        // For example, "Radio {0} failed" with args ["7"] gives "Radio 7 failed".
                        // A placeholder beyond the args throws FormatException, which is
                        // swallowed, so the raw ID is returned instead.
                        retString = String.Format(CultureInfo.CurrentCulture, langString, args);
                    }
                   
                }

            }
            catch
            {
            }

            return retString;
        }

        /// <summary>
        /// Goes through the ASTRO and PCR resource helpers instead of the ResourceManager, with no
        /// fallback to the shared resources.
        /// </summary>
        public string GetStringByErrorAndResourceID(string resourceID, string[] args = null)
        {
            string retString = resourceID;
            try
            {
                PACType pac = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Utility.GetBLL_PAC();

                string langString = "";
                switch (pac)
                {
                    case PACType.ASTRO:
                    case PACType.ASTRO_RADIO_COMMUNICATION_PROTOCOL:
                        langString = ASTROResourceHelper.Instance().GetRFResourceByID(resourceID, null);
                        break;
                    case PACType.PCR_PORTABLE_PC_PROG:
                        langString = PCRResourceHelper.Instance().GetRFResourceByID(resourceID, null);
                        break;
                    case PACType.BASE_CODE:
                    default:
                        // For base code and unknown types the ID itself serves as the format
                        // string, so it is still formatted when args are given.
                        langString = resourceID;
                        break;
                }

                // A null result from a helper leaves the ID as the returned value.
                if (langString != null)
                {
                    if (args == null || args.Length == 0)
                    {
                        retString = langString;
                    }
                    else
                    {
                        retString = String.Format(CultureInfo.CurrentCulture, langString, args);
                    }

                }

            }
            catch
            {
            }

            return retString;
        }
    }
}
