/*
 * Reads the local machine registry hive: one method fetches a string value under a subkey, the
 * other tests whether a subkey exists. Both open the key read-only, close it in finally, turn a
 * null subkey name or a disposed key into a default result, and rethrow every other exception.
 */
using System;
using Microsoft.Win32;
namespace Pritatro.CommonCPS.RadioManagement.CommonBase.Utility
{
    public class RegistrySettings
    {
        /// <summary>
        /// The private constructor means the class is used only through its static methods.
        /// </summary>
        private RegistrySettings()
        {
        }

        public static string GetStringValue(string keyLocation, string valueName)
        {
            string res = string.Empty;
            RegistryKey rk = null;
            try
            {
                rk = Registry.LocalMachine.OpenSubKey(keyLocation);
                if (rk != null)
                {
                    // A missing value yields null, while a non-string value such as a DWORD fails
                    // the cast, and that exception is rethrown.
                    res = (string)rk.GetValue(valueName);
                }
            }
            catch (ArgumentNullException ex)
            {
                // Do nothing, subKey is not valid.
            }
            catch (ObjectDisposedException ex)
            {
                // Do nothing, subKey is not valid.
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                if (rk != null)
                {
                    rk.Close();
                }
            }
            // The result is an empty string when the key is absent, but null when the key exists
            // without the value.
            return res;
        } 
  
        public static bool IsKeyPresent(string keyLocation)
        {
            bool res = false;
            RegistryKey rk = null;
            try
            {
                rk = Registry.LocalMachine.OpenSubKey(keyLocation);
                if (rk != null)
                {
                    res = true;
                }
                else
                {
                    res = false;
                }
            }
            catch (ArgumentNullException ex)
            {
                res = false;
            }
            catch (ObjectDisposedException ex)
            {
                res = false;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                if (rk != null)
                {
                    rk.Close();
                }
            }
            return res;
        }
    }
}
