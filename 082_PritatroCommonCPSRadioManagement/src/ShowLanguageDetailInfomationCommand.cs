/*
 * Opens the language-packs dialog for one radio, filling its context with the language detail that
 * LocalService returns for the radio's ID.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using System.Collections.ObjectModel;

    public class ShowLanguageDetailInfomationCommand : CommandBase
    {
        /// <summary>
        /// Enabled only for a RadioBase that has an ID and is not out of sync; a null sync flag
        /// counts as in sync.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            var radio = paras[0] as RadioBase;
            if (radio != null && radio.ID.HasValue)
            {
                return !radio.IsOutOfSync.GetValueOrDefault();
            }

            return false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            RadioBase radio = paras[0] as RadioBase;
            // The detail is fetched by the radio's ID, the value CanExecute requires to be
            // present.
            ObservableCollection<LanguageDetailInfo> languagesDetail = this.LocalService.GetRadioLanguagesDetailInfo(radio.ID.Value);
            ShowLanguagePacksContext context = new ShowLanguagePacksContext();
            context.LanguagePacksDetailInfo = languagesDetail;
            context.Radio = radio;
            Interaction.ShowLanguagePacksDialog(context);
            return null;
        }
    }
}
