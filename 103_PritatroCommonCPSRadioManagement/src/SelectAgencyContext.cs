/*
 * Holds the agencies a signed-in user can choose from, the chosen agency, the user name and
 * whether submitting succeeded. WelcomeUser and Header are built from the user name each time they
 * are read.
 */
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Security.SamlCommonUtility.Models;
using System.Collections.ObjectModel;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class SelectAgencyContext : ContextBase
    {
        private ObservableCollection<AgencyInfo> availableAgencies = new ObservableCollection<AgencyInfo>();

        public ObservableCollection<AgencyInfo> AvailableAgencies
        {
            get => availableAgencies;
            set
            {
                if (value != availableAgencies)
                {
                    availableAgencies = value;
                    RaisePropertyChanged(nameof(AvailableAgencies));
                }
            }
        }
        private AgencyInfo selectedAgency;

        public AgencyInfo SelectedAgency
        {
            get => selectedAgency;
            set
            {
                if (value != selectedAgency)
                {
                    selectedAgency = value;
                    RaisePropertyChanged(nameof(SelectedAgency));
                }
            }
        }

        private string userName;

        public string UserName
        {
            get => userName;
            set
            {
                // Compares against the property, which returns the same field.
                if (value != UserName)
                {
                    userName = value;
                    RaisePropertyChanged(nameof(UserName));
                }
            }
        }

        private bool submitSuccess;

        public bool SubmitSuccess
        {
            get => submitSuccess;
            set
            {
                if (value != submitSuccess)
                {
                    submitSuccess = value;
                    RaisePropertyChanged(nameof(SubmitSuccess));
                }
            }
        }

        /// <summary>
        /// Computed on each read. Setting UserName announces only UserName, so a view bound to
        /// these two texts sees a new name only when it reads them again. A null name formats as
        /// empty text, and both texts use the current culture by default.
        /// </summary>
        public string WelcomeUser => string.Format(Resources.RMC_Welcome_User, userName);
        public string Header => string.Format(Resources.RMC_Select_Agency_Label, userName);
    }
}
