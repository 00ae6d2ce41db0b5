/*
 * Keeps the OK button of a settings view in step with the option picked in a list box. Each time
 * the selection, the data context or the load state changes, it reads the name of the selected
 * ListBoxItem and sets the button's visibility, caption and command from the view model. The view
 * model arrives through a MEF Import on ViewModel, which only stores it as the DataContext, so the
 * DataContextChanged handler is what wires the button to the new commands. A selection change that
 * leaves nothing selected puts back the removed item when the list still holds it, instead of
 * rewiring the button. On load the key security option is collapsed when RuntimeInfo.CPSLite is
 * set.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Interaction logic for CpsSettingsView.xaml
    /// </summary>
    public partial class CpsSettingsView : UserControl
    {

        public CpsSettingsView()
        {
            // InitializeComponent creates the named elements btnOK, lbOptions and lbiKeySecurity
            // that the handlers below read, so it must run before anything touches them.
            this.InitializeComponent();

            // Subscribing here means that every later assignment of ViewModel reruns
            // SetBtnOkProperty, so the button picks up the commands of the new view model.
            this.DataContextChanged += CpsSettingsView_DataContextChanged;
        }

        /// <summary>
        /// ViewModel
        /// </summary>
        [Import]
        public CpsSettingsViewModel ViewModel
        {
            get
            {
                // The as-cast yields null when DataContext is unset or holds another type, rather
                // than throwing.
                return this.DataContext as CpsSettingsViewModel;
            }

            set
            {
                this.DataContext = value;
            }
        }

        /// <summary>
        /// Does nothing until btnOK exists and has loaded, or while no ListBoxItem is selected, so
        /// it relies on the later Loaded, DataContextChanged and SelectionChanged calls to fill the
        /// button in.
        /// </summary>
        private void SetBtnOkProperty()
        {
            //If this has not finished loading yet, return
            if (btnOK == null)
            {
                return;
            }
            if (btnOK.IsLoaded)
            {
                // Options are told apart by the x:Name of the selected ListBoxItem; a selected
                // item of any other type gives null and leaves the button unchanged.
                ListBoxItem lbi = this.lbOptions.SelectedItem as ListBoxItem;
                if (lbi != null)
                {
                    string itemName = lbi.Name;
                    // The case labels must match the item names in the XAML exactly; an item whose
                    // name matches none of them falls to default.
                    switch (itemName)
                    {
                        //RM App Language
                        case "lbiLanguages":
                            {
                                this.btnOK.Visibility = Visibility.Visible;
                                this.btnOK.Content = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Change_Language;
                                // With no CpsSettingsViewModel in the DataContext the ?. yields
                                // null, and the button is left with no command.
                                this.btnOK.Command = (this.DataContext as CpsSettingsViewModel)?.ChangeRmAppLanguageCommand;
                                break;
                            }
                        //Button Bar mode
                        case "lbiButtonBar":
                            {
                                this.btnOK.Visibility = Visibility.Visible;
                                this.btnOK.Content = Pritatro.CommonCPS.ResourceRepository.Resources.CPS2_Setting_ChangeButtonBar;
                                this.btnOK.Command = (this.DataContext as CpsSettingsViewModel)?.ChangeRmAppButtonBarModeCommand;
                                break;
                            }
                        //Not showing these dialogs
                        case "lbiNotifications":
                            {
                                this.btnOK.Visibility = Visibility.Visible;
                                this.btnOK.Content = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Setting_Save;
                                this.btnOK.Command = (this.DataContext as CpsSettingsViewModel)?.ChangeShowDialogCommand;
                                break;
                            }
                        case "lbiHideMessages":
                            {
                                this.btnOK.Visibility = Visibility.Visible;
                                this.btnOK.Content = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Setting_Hide;
                                this.btnOK.Command = (this.DataContext as CpsSettingsViewModel)?.SaveHiddenMessageCommand;
                                break;
                            }
                        //Dealer Info
                        case "lbiDealerInfo":
                            {
                                this.btnOK.Visibility = Visibility.Visible;
                                this.btnOK.Content = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Setting_Save;
                                this.btnOK.Command = (this.DataContext as CpsSettingsViewModel)?.SaveDealerInfoCommand;
                                break;
                            }
                        case "lbiLicenses":
                            {
                                // The button is collapsed here, and its Command keeps whatever an
                                // earlier case assigned, because this case assigns none.
                                this.btnOK.Visibility = Visibility.Collapsed;
                                this.btnOK.Content = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Setting_Save;
                                break;
                            }
                        //Application Logging
                        case "lbiLogging":
                            {
                                this.btnOK.Visibility = Visibility.Visible;
                                this.btnOK.Content = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Setting_Save;
                                this.btnOK.Command = (this.DataContext as CpsSettingsViewModel)?.UpdateLoggingSetting;
                                break;
                            }
                        //Key Security
                        case "lbiKeySecurity":
                            {
                                this.btnOK.Visibility = Visibility.Visible;
                                this.btnOK.Content = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Setting_Save;
                                this.btnOK.Command = (this.DataContext as CpsSettingsViewModel)?.UpdateSecureKeySettings;
                                break;
                            }
                        // Unlisted items show the Apply caption, and the Command stays as the
                        // previous selection set it.
                        default:
                            {
                                this.btnOK.Visibility = Visibility.Visible;
                                this.btnOK.Content = Pritatro.CommonCPS.ResourceRepository.Resources.CPS2_Setting_Apply;
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// If the selected item is null due to current selection being moved or removed,
        /// revert back to the last ListBoxItem, to avoid the NullRefException & RM hang
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The direct cast assumes that this handler is attached only to a ListBox.
            var listBox = (ListBox)sender;
            if (listBox.SelectedItem == null)
            {
                // RemovedItems is empty when nothing was selected before, so there is nothing to
                // restore.
                if (0 < e.RemovedItems.Count)
                {
                    var removedItem = e.RemovedItems[0];
                    //If this was simply removed, and not moved to another ListBox,
                    //we should default to the last ListBoxItem
                    if (listBox.Items.Contains(removedItem))
                    {
                        // Setting SelectedItem raises SelectionChanged again, this time with a
                        // non-null selection, which then reaches SetBtnOkProperty through the else
                        // branch.
                        listBox.SelectedItem = removedItem;
                    }
                }
            }
            else
            {
                //change button accordingly
                SetBtnOkProperty();
            }
        }
        #region Method

        /// <summary>
        /// Both branches assign a value, so the item's visibility always follows the current flag
        /// rather than the XAML default.
        /// </summary>
        private void SetVisibilityForCPSLite()
        {
            if (RuntimeInfo.CPSLite)
            {
                this.lbiKeySecurity.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.lbiKeySecurity.Visibility = Visibility.Visible;
            }
        }

        #endregion

        #region Event Handler

        private void CpsSettingsView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            //change button accordingly
            SetBtnOkProperty();
        }

        private void CpsSettingsView_Loaded(object sender, RoutedEventArgs e)
        {
            // Visibility is set before the button is wired. SetBtnOkProperty reads only the
            // selected item, so hiding key security does not change what the button shows for the
            // current selection.
            SetVisibilityForCPSLite();
            //change button accordingly
            SetBtnOkProperty();
        }
        #endregion
    }
}
