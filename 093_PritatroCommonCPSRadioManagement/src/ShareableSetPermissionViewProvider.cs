/*
 * Pages shareable-set permissions from the server into UI models for a view cache and times each
 * fetch. If a permission-denied error occurs during the fetch, it is handed to ExceptionService,
 * and the method returns whatever was converted before the error, often an empty list. Any other
 * error is rethrown. The total comes from a separate server count.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Pritatro.CommonCPS.RadioManagement.ModelConvertor;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class ShareableSetPermissionViewProvider : IItemsProvider<ShareableSetPermission>
    {
        public IList<ShareableSetPermission> FetchRange(int startIndex, int length, out int milliseconds)
        {
            var stopWatch = new Stopwatch();
            stopWatch.Start();
            IList<ShareableSetPermission> archiveShareableSetPermissionList = new List<ShareableSetPermission>();

            try
            {
                List<Server.EntityModel.ShareableSetPermission> entityShareableSetPermissionList =
                    ServerAccessor.GetInstance().ListShareableSetPermissions(startIndex, length);

                foreach (Server.EntityModel.ShareableSetPermission entityShareableSetPermission in
                    entityShareableSetPermissionList)
                {
                    ShareableSetPermission uiShareableSetPermission =
                        ModelConverter.ToUiModel(entityShareableSetPermission);
                    archiveShareableSetPermissionList.Add(uiShareableSetPermission);
                }
            }
            catch (Exception ex)
            {
                // Only permission errors are absorbed; in that case the caller gets a normal,
                // possibly short, list and no exception.
                if (ExceptionService.IsInsufficientPermissionsException(ex) == true)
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
                // This runs in finally, so milliseconds is set on every path, including the
                // rethrow.
                stopWatch.Stop();
                milliseconds = (int) stopWatch.ElapsedMilliseconds;
            }

            return archiveShareableSetPermissionList;
        }

        public int GetTotalCount()
        {
            return Convert.ToInt32(ServerAccessor.GetInstance().GetShareableSetPermissionsCount());
        }

        public void SetValidator(ShareableSetPermission item)
        {
            UiModelValidatorFactory.SetValidator(item);
        }
    }
}
