/*
 * Models a selectable installer component for a list view. It carries package metadata and three
 * state enums. Each state setter stores the value and then calls OnPropertyChanged with the
 * property's name. Checking or unchecking the component also sets RequestState, so the selection
 * and the requested action stay in step.
 */
using System.Collections.Generic;
using WixToolset.BootstrapperApplicationApi;
using BaseModel = Bootstrapper.Shared.Models.BaseModel;

namespace BootstrapperApp.Model
{
    public class Component : BaseModel
    {
        private bool _checked;
        private RequestState _requestState;
        private ComponentState _componentState;
        private PackageState _detectedState;

        public Component()
        {
            // ComponentState is set through its property, so construction already makes one
            // OnPropertyChanged call. DetectedState is set on the field and raises nothing, and
            // RequestState keeps its enum default.
            this.ComponentState = ComponentState.NotInstalled;
            _detectedState = PackageState.Unknown;
        }

        public bool ShouldBeVisibleInComponentsList { get; set; } = true;
        public string PackageId { get; set; }
        public string Name { get; set; }
        public string Version { get; set; }
        public string Description { get; set; }
        public string EstimatedInstallationTime { get; set; }
        public bool IsPrerequisite { get; set; }
        public bool IsAlreadyInstalled { get; set; }
        public bool IsSuiteItem { get; set; }
        public bool IsSuiteComponentItem { get; set; }
        public double ComponentSizeInMb { get; set; }
        public string ProcessNameThatNeedsToBeStoppedBeforeInstallationBegin { get; set; }
        public List<string>? SuiteItemDependencies { get; set; }

        public PackageState DetectedState
        {
            get { return _detectedState; }
            set
            {
                _detectedState = value;
                OnPropertyChanged("DetectedState");
            }
        }

        public ComponentState ComponentState
        {
            get { return _componentState; }
            set
            {
                _componentState = value;
                OnPropertyChanged("ComponentState");
            }
        }

        public RequestState RequestState
        {
            get { return _requestState; }
            set
            {
                _requestState = value;
                OnPropertyChanged("RequestState");
            }
        }

        public bool Checked
        {
            get { return _checked; }
            set
            {
                _checked = value;
                // The RequestState setter runs first and makes its own OnPropertyChanged call, so
                // listeners see "RequestState" before "Checked". True gives Present and false
                // gives Absent.
                RequestState = value ? RequestState.Present : RequestState.Absent;

                OnPropertyChanged("Checked");
                OnPropertyChanged("ShowSqlServerInSystemInfoAndFeatures");
            }
        }
    }
}
