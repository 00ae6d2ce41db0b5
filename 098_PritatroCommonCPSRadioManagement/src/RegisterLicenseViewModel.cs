/*
 * Drives a popup for registering radio licenses; all of its state lives in a shared
 * RegisterRadioLicenseContext. Moving devices, querying and clearing EIDs, filtering, group
 * changes and registration are handed to ICommandHandler commands, which always receive that
 * context. Each view command pairs an action with a can-execute check, and those checks are
 * re-raised when the context's device collections, EID selection or other properties change. In
 * single-radio-operation (SRO) mode, the SRO device lists feed the same refresh handlers, and
 * registering closes the window before the SRO license command runs. Errors in the EID, filter,
 * group and register paths become text on the context's ExceptionMessage, and closing the window
 * records whether OK ran.
 */
using Infragistics.Windows.Helpers;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    public class RegisterLicenseViewModel : PopoupViewModelBase
    {
        #region Constructor
        /// <summary>
        /// Sent to the handler with the filter, EID query, registration and group-change commands;
        /// it is 0 when the caller omits it. None of the can-execute checks pass it.
        /// </summary>
        private readonly int featureType;
        public RegisterLicenseViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, RegisterRadioLicenseContext registRadioLicenseContext, int ftype = 0)
               : base(eventAggregator, commandHandler)
        {
            this.RegistRadioLicenseContext = registRadioLicenseContext;

            // This handler uses QueryEIDCommand, which is assigned only below, so no context
            // property may be written until every command exists.
            this.RegistRadioLicenseContext.PropertyChanged += this.RegistRadioLicenseContext_PropertyChanged;
            //Initialize Commands
            this.AddRadiosCommand = new DelegateCommand(this.AddRadios, this.CanAddRadios);
            this.AddAllRadiosCommand = new DelegateCommand(this.AddAllRadios, this.CanAddAllRadios);
            this.AvailableSelectionChangedCommand = new DelegateCommand<List<UIModelBase>>(this.AvailableSelectionChanged);
            this.ClearAllEIDHistroyCommand = new DelegateCommand(this.ClearAllEIDHistroy, this.CanClearAllEIDHistroy);
            this.FieldCheckChangedCommand = new DelegateCommand<object[]>(this.FieldCheckChanged);
            this.QueryEIDCommand = new DelegateCommand(this.QueryEID, this.CanQueryEID);
            this.RemoveRadiosCommand = new DelegateCommand(this.RemoveRadios, this.CanRemoveRadios);
            this.RemoveAllRadiosCommand = new DelegateCommand(this.RemoveAllRadios, this.CanRemoveAllRadios);
            this.RegisterRadioLicenseCommand = new DelegateCommand(this.RegisterRadioLicense, this.CanRegisterRadioLicense);
            this.SelectedSelectionChangedCommand = new DelegateCommand<List<UIModelBase>>(this.SelectedSelectionChanged);
            this.SelectedGroupChangedCommad = new DelegateCommand<Group>(this.SelectedGroupChanged, this.CanSelectedGroupChanged);
            this.SROAvailableRadioSelectionChangedCommand = new DelegateCommand<List<UIModelBase>>(this.SROAvailableRadioSelectionChanged);
            this.SROSelectedRadioSelectionChangedCommand = new DelegateCommand<List<UIModelBase>>(this.SROSelectedRadioSelectionChanged);
            #region SubscribeEvent
            // Device list changes re-evaluate the add, remove and register commands.
            this.RegistRadioLicenseContext.AvailableDevices.CollectionChanged += this.AvailableDevices_CollectionChanged;
            this.RegistRadioLicenseContext.SelectedDevices.CollectionChanged += this.SelectedDevices_CollectionChanged;
            RegistRadioLicenseContext.EidSelectChanaged += RegistRadioLicenseContext_EidSelectChanaged;
            // In SRO mode the SRO contexts' Devices collections are hooked to the same two
            // handlers, so either layout refreshes one shared set of buttons.
            if (this.RegistRadioLicenseContext.IsSingleRadioOperation)
            {
                this.RegistRadioLicenseContext.SROAvailableRadioContext.Devices.CollectionChanged += this.AvailableDevices_CollectionChanged;
                this.RegistRadioLicenseContext.SROSeletedRadioContext.Devices.CollectionChanged += this.SelectedDevices_CollectionChanged;
            }
            #endregion
            
            this.featureType = ftype;
            this.SetVisibility();
            // Both outcome flags are reset so a reused context starts undecided; OnWindowClosed
            // later leaves them opposite to each other.
            this.RegistRadioLicenseContext.OKCommandExecuted = false;
            this.RegistRadioLicenseContext.CancelCommandExecuted = false;
        }

        /// <summary>
        /// A change in EID selection can change whether history can be cleared and whether
        /// registration is allowed, so both checks are raised.
        /// </summary>
        private void RegistRadioLicenseContext_EidSelectChanaged(EIDDetail value)
        {
            ClearAllEIDHistroyCommand.RaiseCanExecuteChanged();
            RegisterRadioLicenseCommand.RaiseCanExecuteChanged();
        }

        #endregion
        #region Properties
        public RegisterRadioLicenseContext RegistRadioLicenseContext { get; private set; }
        public DelegateCommand AddRadiosCommand { get; private set; }
        public DelegateCommand AddAllRadiosCommand { get; private set; }
        public DelegateCommand<List<UIModelBase>> AvailableSelectionChangedCommand { get; private set; }
        public DelegateCommand<List<UIModelBase>> SROAvailableRadioSelectionChangedCommand { get; private set; }
        public DelegateCommand<List<UIModelBase>> SROSelectedRadioSelectionChangedCommand { get; private set; }
        public DelegateCommand ClearAllEIDHistroyCommand { get; private set; }
        public DelegateCommand<object[]> FieldCheckChangedCommand { get; private set; }
        public DelegateCommand QueryEIDCommand { get; private set; }
        public DelegateCommand RegisterRadioLicenseCommand { get; private set; }
        public DelegateCommand RemoveRadiosCommand { get; private set; }
        public DelegateCommand RemoveAllRadiosCommand { get; private set; }
        public DelegateCommand<List<UIModelBase>> SelectedSelectionChangedCommand { get; private set; }
        public DelegateCommand<Pritatro.CommonCPS.RadioManagement.UIModels.Group> SelectedGroupChangedCommad { get; private set; }
        #endregion
        #region Methods
        /// <summary>
        /// Same handler command as AddAllRadios, but with false as the second element instead of
        /// true. RemoveAll is raised here; the SelectedDevices collection handler also raises it
        /// when that collection actually changes.
        /// </summary>
        private void AddRadios()
        {
            this.CommandHandler.AddSelectedDevices.Execute(new object[] { RegistRadioLicenseContext, false });
            this.RemoveAllRadiosCommand.RaiseCanExecuteChanged();
        }

        private void AddAllRadios()
        {
            this.CommandHandler.AddSelectedDevices.Execute(new object[] { RegistRadioLicenseContext, true });
            this.RemoveAllRadiosCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Replaces the context's selection instead of appending, so the handler commands, which
        /// receive the context rather than this list, see only the current selection. Items that
        /// are not RadioBase are added as null, because `as` does not throw.
        /// </summary>
        private void AvailableSelectionChanged(List<UIModelBase> uiModelBases)
        {
            this.RegistRadioLicenseContext.AvailableListBoxSelectedItems.Clear();
            foreach (var uiModelBase in uiModelBases)
            {
                RadioBase radioBase = uiModelBase as RadioBase;
                this.RegistRadioLicenseContext.AvailableListBoxSelectedItems.Add(radioBase);
            }
            this.AddRadiosCommand.RaiseCanExecuteChanged();
        }
        /// <summary>
        /// SRO counterpart of AvailableSelectionChanged: it writes into
        /// SROAvailableRadioContext.SelectedDevices but refreshes the same AddRadiosCommand used in
        /// normal mode.
        /// </summary>
        private void SROAvailableRadioSelectionChanged(List<UIModelBase> sroDeviceItems)
        {
            this.RegistRadioLicenseContext.SROAvailableRadioContext.SelectedDevices.Clear();
            foreach (var uiModelBase in sroDeviceItems)
            {
                SRODeviceItem sroDeviceItem = uiModelBase as SRODeviceItem;
                this.RegistRadioLicenseContext.SROAvailableRadioContext.SelectedDevices.Add(sroDeviceItem);
            }
            this.AddRadiosCommand.RaiseCanExecuteChanged();
        }
        /// <summary>
        /// SRO counterpart of SelectedSelectionChanged: it writes into
        /// SROSeletedRadioContext.SelectedDevices and refreshes RemoveRadiosCommand.
        /// </summary>
        private void SROSelectedRadioSelectionChanged(List<UIModelBase> sroDeviceItems)
        {
            this.RegistRadioLicenseContext.SROSeletedRadioContext.SelectedDevices.Clear();
            foreach (var uiModelBase in sroDeviceItems)
            {
                SRODeviceItem sroDeviceItem = uiModelBase as SRODeviceItem;
                this.RegistRadioLicenseContext.SROSeletedRadioContext.SelectedDevices.Add(sroDeviceItem);
            }
            this.RemoveRadiosCommand.RaiseCanExecuteChanged();

        }
       
        /// <summary>
        /// The can-execute refresh runs only when the handler succeeds; on an exception, only the
        /// message is set.
        /// </summary>
        private void ClearAllEIDHistroy()
        {
            try
            {
                this.CommandHandler.ClearAllEIDHistory.Execute(new object[] { RegistRadioLicenseContext });
                this.ClearAllEIDHistroyCommand.RaiseCanExecuteChanged();
            }
            catch(Exception ex)
            {
                RegistRadioLicenseContext.ExceptionMessage = Pritatro.CommonCPS.RadioManagement.Infrastructure.ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Expects paras[0] to be an EIDDetail and paras[2] a boxed bool holding the new check
        /// state; paras[1] is not read. A wrong type at either index throws, and the error reaches
        /// ExceptionMessage.
        /// </summary>
        private void FieldCheckChanged(object[] paras)
        {
            try
            {
                // The WaitCursor is disposed when the block exits, even when filtering throws.
                using (new WaitCursor())
                {
                    EIDDetail eIDDetail = paras[0] as EIDDetail;
                    eIDDetail.IsSelected = (bool)paras[2];
                    // The changed detail is stored on the context before the filter runs, because
                    // the handler receives only the context and featureType.
                    this.RegistRadioLicenseContext.SelectChangeSource = eIDDetail;
                    this.CommandHandler.FilterAvailableDevicesCommand.Execute(new object[] { RegistRadioLicenseContext, featureType });
                    // Refiltering changes which devices can be added and which EIDs are chosen, so
                    // AddAll and Register are re-evaluated.
                    this.AddAllRadiosCommand.RaiseCanExecuteChanged();
                    this.RegisterRadioLicenseCommand.RaiseCanExecuteChanged();
                }
            }
            catch (Exception e)
            {
                RegistRadioLicenseContext.ExceptionMessage= Pritatro.CommonCPS.RadioManagement.Infrastructure.ExceptionHandler.Receive(e);
            }
        }

        private void QueryEID()
        {
            try
            {
                // Execute passes featureType, but CanQueryEID passes only the context.
                this.CommandHandler.QueryEIDCommand.Execute(new object[] { RegistRadioLicenseContext, featureType });
                this.ClearAllEIDHistroyCommand.RaiseCanExecuteChanged();
                this.RegisterRadioLicenseCommand.RaiseCanExecuteChanged();
            }
            catch (Exception e)
            {
                // ClearAllEIDHistory is refreshed on both paths; Register is refreshed only after
                // a successful query.
                this.ClearAllEIDHistroyCommand.RaiseCanExecuteChanged();
                RegistRadioLicenseContext.ExceptionMessage = Pritatro.CommonCPS.RadioManagement.Infrastructure.ExceptionHandler.Receive(e);
            }
        }

        private void RegisterRadioLicense()
        {
            try
            {
                // Set before either path runs, so the flag stays true even if registration returns
                // false or throws; OnWindowClosed then reports the dialog as not cancelled.
                this.RegistRadioLicenseContext.OKCommandExecuted = true;
                if (!this.RegistRadioLicenseContext.IsSingleRadioOperation)
                {
                    // The handler's result is unboxed to bool, and a null result throws here into
                    // the catch. The window closes only on true; on false it stays open for
                    // another attempt.
                    if ((bool)(this.CommandHandler.RegisterRadioLicenseCommand.Execute(new object[] { RegistRadioLicenseContext, featureType })))
                    {
                        this.CloseCommand.Execute();
                    }
                }
                else
                {
                    // In SRO mode the window closes first and the SRO license command runs
                    // afterwards, so any failure is recorded on the context after the popup is
                    // gone.
                    this.CloseCommand.Execute();
                    this.CommandHandler.SROLicenseRadioCommand.Execute(new object[] { RegistRadioLicenseContext });
                }
           
            }
            catch (Exception e)
            {
                RegistRadioLicenseContext.ExceptionMessage = Pritatro.CommonCPS.RadioManagement.Infrastructure.ExceptionHandler.Receive(e);
            }
        }

        private void RemoveRadios()
        {
            // Same handler command as RemoveAllRadios, with false in place of true.
            this.CommandHandler.RemoveSelectedDevices.Execute(new object[] { RegistRadioLicenseContext, false });
            // Removing devices can make both add commands possible again.
            this.AddAllRadiosCommand.RaiseCanExecuteChanged();
            this.AddRadiosCommand.RaiseCanExecuteChanged();
        }

        private void RemoveAllRadios()
        {
            this.CommandHandler.RemoveSelectedDevices.Execute(new object[] { RegistRadioLicenseContext, true });
            // Only AddAll is raised here; the AvailableDevices collection handler covers the other
            // commands if that list changes.
            this.AddAllRadiosCommand.RaiseCanExecuteChanged();
        }

        private void SelectedGroupChanged(Group group)
        {
            try
            {
                // The group must be on the context before the handler runs, because the handler
                // reads it from there.
                RegistRadioLicenseContext.SelectedGroup = group;
                this.CommandHandler.RegistRadioFeatureGroupChangeCommand.Execute(new object[] { RegistRadioLicenseContext, featureType });
            }
            catch (Exception e)
            {
                RegistRadioLicenseContext.ExceptionMessage = Pritatro.CommonCPS.RadioManagement.Infrastructure.ExceptionHandler.Receive(e);
            }
        }

        /// <summary>
        /// Mirrors AvailableSelectionChanged for the selected list; non-RadioBase items are stored
        /// as null.
        /// </summary>
        private void SelectedSelectionChanged(List<UIModelBase> uiModelBases)
        {
            this.RegistRadioLicenseContext.SelectedListBoxSelctedItems.Clear();
            foreach (var uiModelBase in uiModelBases)
            {
                RadioBase radioBase = uiModelBase as RadioBase;
                this.RegistRadioLicenseContext.SelectedListBoxSelctedItems.Add(radioBase);
            }
            this.RemoveRadiosCommand.RaiseCanExecuteChanged();
        }

        private void SetVisibility()
        {
            // Astro-only controls show only for ASTRO; PCR controls show for ASTRO and
            // PCR; TELTERA shows only for TELTERA.
            if (RuntimeInfo.PACIdentifier == PACIdentifier.ASTRO)
            {
                RegistRadioLicenseContext.AstroVisibility = Visibility.Visible;
            }
            else
            {
                RegistRadioLicenseContext.AstroVisibility = Visibility.Collapsed;
            }

            if (RuntimeInfo.PACIdentifier == PACIdentifier.ASTRO || RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
            {
                RegistRadioLicenseContext.AstroPCRVisibility = Visibility.Visible;
            }
            else
            {
                RegistRadioLicenseContext.AstroPCRVisibility = Visibility.Collapsed;
            }

            if (RuntimeInfo.PACIdentifier == PACIdentifier.TELTERA)
            {
                RegistRadioLicenseContext.TELTERAVisibility = Visibility.Visible;
            }
            else
            {
                RegistRadioLicenseContext.TELTERAVisibility = Visibility.Collapsed;
            }

            // This runs after the platform checks and overrides them: for example, on PCR with SRO
            // the Astro, Astro/PCR and TELTERA controls all end up collapsed.
            if (RegistRadioLicenseContext.IsSingleRadioOperation)
            {
                RegistRadioLicenseContext.AstroPCRVisibility = Visibility.Collapsed;
            }

        }


        private bool CanAddRadios()
        {
            return this.CommandHandler.AddSelectedDevices.CanExecute(new object[] { RegistRadioLicenseContext, false });
        }

        private bool CanAddAllRadios()
        {
            // Reads only AvailableDevices; in SRO mode the SRO available list is not counted.
            return RegistRadioLicenseContext.AvailableDevices.Any();
        }

        /// <summary>
        /// A throwing check sets the message and returns false, so the button is disabled instead
        /// of the exception escaping the command system's query.
        /// </summary>
        private bool CanClearAllEIDHistroy()
        {
            try
            {
                return this.CommandHandler.ClearAllEIDHistory.CanExecute(new object[] { RegistRadioLicenseContext });
            }
            catch (Exception e)
            {
                RegistRadioLicenseContext.ExceptionMessage = Pritatro.CommonCPS.RadioManagement.Infrastructure.ExceptionHandler.Receive(e);
                return false;
            }
        }

        private bool CanQueryEID()
        {
            try
            {
                return this.CommandHandler.QueryEIDCommand.CanExecute(new object[] { RegistRadioLicenseContext });
            }
            catch (Exception e)
            {
                RegistRadioLicenseContext.ExceptionMessage = Pritatro.CommonCPS.RadioManagement.Infrastructure.ExceptionHandler.Receive(e);
                return false;
            }
        }

        private bool CanRegisterRadioLicense()
        {
            try
            {
                // Passes only the context; featureType is used only when the command executes.
                return this.CommandHandler.RegisterRadioLicenseCommand.CanExecute(new object[] { RegistRadioLicenseContext });
            }
            catch (Exception e)
            {
                RegistRadioLicenseContext.ExceptionMessage = Pritatro.CommonCPS.RadioManagement.Infrastructure.ExceptionHandler.Receive(e);
                return false;
            }
        }

        private bool CanRemoveRadios()
        {
            return this.CommandHandler.RemoveSelectedDevices.CanExecute(new object[] { RegistRadioLicenseContext, false });
        }

        private bool CanRemoveAllRadios()
        {
            // Reads only SelectedDevices, not the SRO selected list.
            return RegistRadioLicenseContext.SelectedDevices.Any();
        }

        /// <summary>
        /// Evaluating this check assigns the candidate group to SelectedGroup, just as executing it
        /// does, because the handler's check receives only the context.
        /// </summary>
        private bool CanSelectedGroupChanged(Group group)
        {
            try
            {
                RegistRadioLicenseContext.SelectedGroup = group;
                return this.CommandHandler.RegistRadioFeatureGroupChangeCommand.CanExecute(new object[] { RegistRadioLicenseContext });
            }
            catch (Exception e)
            {
                RegistRadioLicenseContext.ExceptionMessage = Pritatro.CommonCPS.RadioManagement.Infrastructure.ExceptionHandler.Receive(e);
                return false;
            }
        }

    

        private void AvailableDevices_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.AddRadiosCommand.RaiseCanExecuteChanged();
            this.AddAllRadiosCommand.RaiseCanExecuteChanged();
            this.RegisterRadioLicenseCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Any context change other than ExceptionMessage clears the shown error and re-checks
        /// QueryEID. The early return keeps the clearing assignment from re-entering this handler
        /// if that change is itself notified.
        /// </summary>
        private void RegistRadioLicenseContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName=="ExceptionMessage")
            {
                return;
            }
            RegistRadioLicenseContext.ExceptionMessage = string.Empty;
            this.QueryEIDCommand.RaiseCanExecuteChanged();
        }

        private void SelectedDevices_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.RemoveRadiosCommand.RaiseCanExecuteChanged();
            this.RemoveAllRadiosCommand.RaiseCanExecuteChanged();
            this.RegisterRadioLicenseCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Cancel is reported exactly when OK never ran, so closing by any route other than
        /// RegisterRadioLicense counts as cancelled.
        /// </summary>
        protected override void OnWindowClosed()
        {
            base.OnWindowClosed();
            if (RegistRadioLicenseContext.OKCommandExecuted)
            {
                RegistRadioLicenseContext.CancelCommandExecuted = false;
            }
            else
            {
                RegistRadioLicenseContext.CancelCommandExecuted = true;
            }
        }

        #endregion Methods
    }
}
