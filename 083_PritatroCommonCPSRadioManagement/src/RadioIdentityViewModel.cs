/*
 * Backs the clone-radio popup over a ProgramDeviceContext. The constructor rejects a null context
 * and builds RadioIdentityFields from the context's Config. That object supplies both the field
 * dictionary and the per-feature visibility flags exposed here. UpdateRadioCommand writes no
 * fields itself: it marks OkOperation true on the context and closes the popup, so the outcome is
 * read from the context.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.ResourceRepository;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.UIModels.CPS.RadioIdentity;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.CustomException;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public class RadioIdentityViewModel : PopoupViewModelBase
    {
        #region Fields
        private readonly IRadioIdentityFields _radioIdentityFields;
        #endregion

        /// <summary>
        /// Uses the base constructor without a command handler, so this popup issues no handler
        /// commands of its own.
        /// </summary>
        public RadioIdentityViewModel(IEventAggregator eventAggregator, ProgramDeviceContext addConfigurationContext)
            : base(eventAggregator)
        {
            if (addConfigurationContext == null)
            {
                throw CpsCommonErrorWrapFactory.Create(Pritatro.Common.LegacyCustomException.CommonErrorCode.NullArguments, "addConfigurationContext");
            }

            Title = Resources.CPS2_CloneRadio;
            Context = addConfigurationContext;

            // Built once from the context's Config; Fields and all three visibility flags read
            // from this single instance.
            _radioIdentityFields = new RadioIdentityFields(Context.Config);

            #region Commands

            UpdateRadioCommand = new DelegateCommand(UpdateRadioIdentity);

            #endregion
        }

        #region Properties
        public ProgramDeviceContext Context { get; }

        public Dictionary<string, FieldBase> Fields => _radioIdentityFields.Fields;

        /// <summary>
        /// The null test covers only the field, which the constructor always assigns, so each flag
        /// reduces to GetVisibilityByFeature for its own feature type.
        /// </summary>
        public bool FiveToneFieldsVisibility => _radioIdentityFields != null && _radioIdentityFields.GetVisibilityByFeature(RadioIdentityFeatureType.FiveToneIdenity);

        public bool WaveFieldsVisibility => _radioIdentityFields != null && _radioIdentityFields.GetVisibilityByFeature(RadioIdentityFeatureType.WaveIdentity);

        public bool WaveOnCloudFieldsVisibility => _radioIdentityFields != null && _radioIdentityFields.GetVisibilityByFeature(RadioIdentityFeatureType.WaveOnCloudIdentity);

        #endregion

        #region Commands

        public DelegateCommand UpdateRadioCommand { get; }

        #endregion

        #region Methods

        private void UpdateRadioIdentity()
        {
            try
            {
                // OkOperation is set before closing, so it is already true during the close. A
                // CommonException raised while closing stores its message in the context, and
                // OkOperation stays true.
                Context.OkOperation = true;
                this.CloseCommand.Execute();
            }
            catch (CommonException ex)
            {
                Context.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }
        #endregion
    }
}
