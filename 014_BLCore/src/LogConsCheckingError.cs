using Pritatro.Common.LegacyCustomException;
using BL.Core.Interface;
using BL.Utility;

namespace BL.Core
{
    public static class LogConsCheckingError
    {
      
        /// <summary>
        /// A null node skips the test-mode lookup, so it is always only logged as a warning.
        /// </summary>
        public static void WriteConsCheckingError(INode node, CommonErrorCode errorCode, string log)
        {
            var testFlag = false;
            if ((node!=null)&&((node.Document.IsTestMode)))
            {
                testFlag = true;
            }

            
            LegacyCommonException ex= new LegacyCommonException(errorCode,log);
            if (testFlag)
            {
                
                //For ConsTest, Write Exception into log and then throw it
                BlLogManager.GetLogger("Core_Logger").Error(ex);
                // In test mode the error is both logged and thrown, so the caller's flow stops.
                throw ex;
            }
            else
            {
                //For general cases, only write Exception into log
                BlLogManager.GetLogger("Core_Logger").Warn(ex);
            }
           
        }
    }
}
