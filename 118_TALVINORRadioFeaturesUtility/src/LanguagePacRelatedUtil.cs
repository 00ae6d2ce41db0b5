/*
 * Converts language-pack values between their CP form and their GUI key by forwarding to a shared
 * ILanguagePacRelatedUtility. That instance is created as LanguagePacRelatedUtility on first read
 * unless a replacement was set first.
 */
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Utility
{
    public class LanguagePacRelatedUtil
    {
        public static ILanguagePacRelatedUtility Utility
        {
            get
            {
                // The second check inside the lock stops a thread that waited on the lock from
                // replacing an instance another thread has just built.
                if (_utility == null)
                {
                    lock (_lockObj)
                    {
                        if (_utility == null)
                        {
                            _utility = new LanguagePacRelatedUtility();
                        }
                    }
                }

                return _utility;
            }

            set
            {
                lock (_lockObj)
                {
                    _utility = value;
                }
            }
        }

        private static ILanguagePacRelatedUtility _utility;

        private static readonly object _lockObj = new object(); 

        #region public methods

        public static string GetGuiValue(string cpValue)
        {
            return Utility.GetGuiValue(cpValue);
        }

        public static string GetCpValue(string guiValue)
        {
            return Utility.GetCpValue(guiValue);
        }

        #endregion public methods
    }
}
