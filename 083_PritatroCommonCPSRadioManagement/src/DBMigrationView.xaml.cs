/*
 * Code-behind for the migration view; it only loads the XAML-defined layout through
 * InitializeComponent and holds no logic.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// DBMigrationView
    /// </summary>
    public partial class DBMigrationView : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DBMigrationView()
        {
            InitializeComponent();
        }
    }
}
