/*
 * Reads configuration permissions from the server in pages and converts each server record to a UI
 * model with ModelConverter. FetchRange also reports how long the read took. GetTotalCount asks
 * the server for the count. SetValidator hands an item to UiModelValidatorFactory.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class ConfigurationPermissionViewProvider : IItemsProvider<ConfigurationPermission>
    {
        public IList<ConfigurationPermission> FetchRange(int startIndex, int length, out int milliseconds)
        {
            Stopwatch timer = new Stopwatch();
            timer.Start();

            IList<ConfigurationPermission> items = new List<ConfigurationPermission>();

            try
            {
                foreach (var configurationPermission in ServerAccessor.GetInstance(true, false).ListConfigurationPermissions(startIndex, length))
                {
                    var item = ModelConverter.ToUiModel(configurationPermission);
                    items.Add(item);
                }
            }
            catch (System.Exception ex)
            {
                // An insufficient-permissions failure goes to ExceptionService, and the items
                // gathered before the failure are returned, which may be none. Any other exception
                // is rethrown unchanged.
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
                // The finally block runs on success, on a handled failure and on a rethrow, so
                // milliseconds is assigned on every path.
                timer.Stop();
                milliseconds = (int)timer.ElapsedMilliseconds;
            }

            return items;
        }

        public int GetTotalCount()
        {
            // Convert.ToInt32 throws OverflowException if the server count falls outside the int
            // range.
            return System.Convert.ToInt32(ServerAccessor.GetInstance(true, false).GetConfigurationPermissionsCount());
        }

        public void SetValidator(ConfigurationPermission item)
        {
            UiModelValidatorFactory.SetValidator(item);
        }
    }
}
