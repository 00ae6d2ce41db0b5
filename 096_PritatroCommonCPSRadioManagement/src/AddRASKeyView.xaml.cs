using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pritatro.CommonCPS.RadioManagement.RASKey
{
    /// <summary>
    /// Add another Key View.
    /// </summary>
    public partial class AddRASKeyView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddRASKeyView"/> class.
        /// </summary>
        public AddRASKeyView()
        {
            InitializeComponent();
           
        }
        /// <summary>
        /// Gets or sets the ViewModel.
        /// </summary>
        /// <value>
        /// The ViewModel.
        /// </value>
        [Import]
        public AddRASKeyViewModel ViewModel
        {
            // Yields null rather than throwing when the data context holds another type.
            get { return DataContext as AddRASKeyViewModel; }
            // The MEF import assigns the view model here, making it the binding source for every
            // control in the view.
            set { DataContext = value; }
        }
    }
}
