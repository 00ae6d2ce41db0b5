/*
 * Reads radio permissions from the server in pages and converts each record to a UI model.
 * FetchRange also reports how long the read took. An insufficient-permissions failure is handed to
 * ExceptionService instead of being thrown. GetTotalCount asks the server for the count, and
 * SetValidator hands items to UiModelValidatorFactory.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class RadioPermissionViewProvider : IItemsProvider<RadioPermission>
    {
        public IList<RadioPermission> FetchRange(int startIndex, int length, out int milliseconds)
        {
            Stopwatch timer = new Stopwatch();
            timer.Start();

            IList<RadioPermission> items = new List<RadioPermission>();

            try
            {
                foreach (var radioPermission in ServerAccessor.GetInstance(true, false).ListRadioPermissions(startIndex, length))
                {
                    var item = ModelConverter.ToUiModel(radioPermission);
                    items.Add(item);
                }
            }
            catch (System.Exception ex)
            {
                // On insufficient permissions the items gathered before the failure are returned,
                // which may be none. Any other exception is rethrown.
                if (ExceptionService.IsInsufficientPermissionsException(ex))
                {
                    ExceptionService.ReceiveInsufficientPermissions(ex);
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                // Runs on every path, so milliseconds is always assigned.
                timer.Stop();
                milliseconds = (int)timer.ElapsedMilliseconds;
            }

            return items;
        }

        public int GetTotalCount()
        {
            // Convert.ToInt32 throws OverflowException if the count does not fit in an int.
            return System.Convert.ToInt32(ServerAccessor.GetInstance(true, false).GetRadioPermissionsCount());
        }

        public void SetValidator(RadioPermission item)
        {
            UiModelValidatorFactory.SetValidator(item);
        }
    }
}
