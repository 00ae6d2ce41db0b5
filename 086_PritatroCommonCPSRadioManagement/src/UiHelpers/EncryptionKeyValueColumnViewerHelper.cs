/*
 * Decides whether an encryption grid's sensitive key column may be shown, based on the grid's Name
 * and the application's operation mode. A static table maps grid names to the modes that allow the
 * column. HasEncryptionKeyValueViewPermissions returns Visible only when three checks pass: the
 * grid is listed, the current RuntimeInfo.OperationMode is among its flags, and the grid has a
 * sensitive column. When they pass, it also stops the grid's field chooser from opening.
 * IsKeyColumnDisplayAllowed uses the same table but looks only at the ViewWithoutPermission flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using OperationMode = Pritatro.CommonCPS.RadioManagement.Global.OperationMode;
namespace Pritatro.CommonCPS.RadioManagement.Controls.UiHelpers
{
    /// <summary>
    /// Decides when the sensitive key value column of the encryption grids may be shown.
    /// </summary>
    public static class EncryptionKeyValueColumnViewerHelper
    {
        /// <summary>
        /// Lookup is by the grid's Name, so a grid whose name is not listed here gets no key
        /// column. Only dgrPreSharedKeys carries ViewWithoutPermission.
        /// </summary>
        private static readonly Dictionary<string, OperationModeFlag> _gridsWithPermissionsByMode = new Dictionary<string, OperationModeFlag>
        {
            {"dgrSymmetricKeys", OperationModeFlag.Fleet},
            {"dgrOTAPKeys", OperationModeFlag.Fleet},
            {"dgrRASKeys", OperationModeFlag.Fleet},
            {"dgrPrivacyKeys", OperationModeFlag.Fleet},
            {"dgrPreSharedKeys", OperationModeFlag.Fleet | OperationModeFlag.Single| OperationModeFlag.ViewWithoutPermission},
            {"dgrSets", OperationModeFlag.Single},
        };

        /// <summary>
        /// Checks whether the passed grid instance is one of the encryption grids that requires
        /// special column UI behavior, i.e. blurring the value of the sensitive column
        /// </summary>
        public static Visibility HasEncryptionKeyValueViewPermissions(this RMDataGrid rmDataGrid)
        {
            if (rmDataGrid == null)
            {
                return Visibility.Collapsed;
            }

            // Grids not in the table stay collapsed in every mode.
            if (!_gridsWithPermissionsByMode.TryGetValue(rmDataGrid.Name, out OperationModeFlag requiredOperationModeFlags))
            {
                return Visibility.Collapsed;
            }

            // Example: dgrSets allows only Single, so in Fleet mode its column is collapsed.
            if (!requiredOperationModeFlags.ContainsFlag(RuntimeInfo.OperationMode))
            {
                return Visibility.Collapsed;
            }

            // Takes the first column whose field name is sensitive; a grid with none stays
            // collapsed.
            var rmDataGridColumnInfo = rmDataGrid.GetGridInfo().Columns
                .FirstOrDefault(c => IsSensitive(c.FieldName));
            if (rmDataGridColumnInfo == null)
            {
                return Visibility.Collapsed;
            }

            // Only grids that pass every check lose their field chooser.
            DisableColumnChooser(rmDataGrid);
            return Visibility.Visible;
        }

        private static void DisableColumnChooser(RMDataGrid rmDataGrid)
        {
            // Removing before adding keeps a single subscription even when this check runs many
            // times for the same grid.
            rmDataGrid.FieldChooserOpening -= RmDataGrid_FieldChooserOpening;
            rmDataGrid.FieldChooserOpening += RmDataGrid_FieldChooserOpening;
        }

        private static void RmDataGrid_FieldChooserOpening(object sender, FieldChooserOpeningEventArgs e)
        {
            // Cancelling here keeps the field chooser from opening for this grid.
            e.Cancel = true;
        }

        /// <summary>
        /// Returns the same sensitive column the visibility check finds, or null.
        /// </summary>
        public static RMDataGridColumnInfo GetToggableColumn(this RMDataGrid rmDataGrid)
        {
            if (rmDataGrid == null)
            {
                return null;
            }

            var grid = rmDataGrid.GetGridInfo();
            return grid.Columns.FirstOrDefault(c => IsSensitive(c.FieldName));
        }

        public static bool IsKeyColumnDisplayAllowed(this RMDataGrid rmDataGrid)
        {
            if (rmDataGrid == null)
            {
                return false;
            }

            if (rmDataGrid.GetToggableColumn() == null)
            {
                return false;
            }

            // Unlike the visibility check, this does not consult the current operation mode.
            if (!_gridsWithPermissionsByMode.TryGetValue(rmDataGrid.Name, out OperationModeFlag requiredOperationModeFlags))
            {
                return false;
            }

            // The ViewWithoutPermission flag alone decides, so among the listed grids only
            // dgrPreSharedKeys can return true.
            if (requiredOperationModeFlags.HasFlag(OperationModeFlag.ViewWithoutPermission))
            {
                return true;
            }

            return false;
        }

        internal static bool ContainsFlag(this OperationModeFlag flag, OperationMode mode)
        {
            // Maps by enum name, so each OperationMode value needs a same-named OperationModeFlag
            // member; otherwise Enum.Parse throws ArgumentException.
            var modeFlag = (OperationModeFlag)Enum.Parse(typeof(OperationModeFlag), mode.ToString());
            return flag.HasFlag(modeFlag);
        }

        public static bool IsSensitive(string fieldName)
        {
            return SensitiveField.IsSensitiveField(fieldName);
        }
    }
}
