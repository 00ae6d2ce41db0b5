/*
 * Looks up a localized message by resource property name through reflection and, when arguments
 * are given, formats it with the current culture. If IsRadioCentral is set, the RadioCentral
 * resources are tried first, and the common Resources class is the fallback; any failure returns
 * errorID itself.
 */
using System;
using System.Reflection;
using System.Globalization;

namespace Pritatro.CommonCPS.ResourceRepository
{
    public static class ResourceHelper
    {
        public static string GetCommonErrorMessageByID(string errorID, string[] args = null)
        {
            try
            {
                if (IsRadioCentral)
                {
                    try
                    {
                        string messageContent = GetResourceValue(typeof(RadioCentral.RadioCentralResources), errorID, args);
                        // A null or empty RadioCentral message, or an exception there, falls
                        // through to the common resources.
                        if (!string.IsNullOrEmpty(messageContent))
                        {
                            return messageContent;
                        }
                    }
                    catch
                    {

                    }
                }

                return GetResourceValue(typeof(Resources), errorID, args);
            }
            catch
            {
                return errorID;
            }
        }

        private static string GetResourceValue(Type resourceType, string errorID, string[] args)
        {
            // An unknown name gives a null property, so GetValue throws and the caller returns
            // errorID.
            PropertyInfo resourceProperty = resourceType.GetProperty(errorID, BindingFlags.Public | BindingFlags.Static);

            if (args == null || args.Length == 0)
            {

                return resourceProperty.GetValue(null, null).ToString();
            }
            object[] tempParams = args;
            string format = resourceProperty.GetValue(null, null).ToString();
            // A format with {0} and {1} but only one argument throws FormatException, which also
            // ends in errorID.
            return string.Format(CultureInfo.CurrentCulture, format, tempParams);
        }

        /// <summary>
        /// Static process-wide switch, read on every lookup, that decides whether RadioCentral
        /// resources are tried first.
        /// </summary>
        public static bool IsRadioCentral
        {
            get;
            set;
        }
    }

}
