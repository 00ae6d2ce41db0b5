/*
 * Creates a popup view model that shows the application feature list from the local service. At
 * construction it makes sure the database exists. It then exposes the list as the default
 * collection view in Items. Any exception during loading goes to ExceptionHandler.Receive instead
 * of escaping the constructor.
 */
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using System;
using System.ComponentModel;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.ApplicationLicense
{
    public class CpsAppLicenseViewModel : PopoupViewModelBase
    {
        private readonly ILocalService _localService;

        public ICollectionView Items { get; private set; }


        public CpsAppLicenseViewModel(IEventAggregator eventAggregator, ILocalService localService, ICommandHandler commandHandler)
            : base(eventAggregator, commandHandler)
        {
            _localService = localService;
            LoadLicenses();
        }

        private void LoadLicenses()
        {
            try
            {
                // InitalizeDB runs only when IsDatabaseExist reports false. If any step throws,
                // Items keeps its default null.
                if (!CpsDbAccessClient.IsDatabaseExist())
                {
                    CpsDbAccessClient.InitalizeDB();
                }
                Items = CollectionViewSource.GetDefaultView(_localService.ListAppFeatures());
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }
    }
}
