/*
 * Prepares the language-pack selection dialog for one or more PCR templates. CanExecute requires a
 * non-empty collection of templates that share a single language product family and whose model
 * numbers all pass the radio feature factory's check. ExecuteCmd loads the latest language packs
 * for that family, drops packs incompatible with the first template's codeplug version, and
 * preselects packs that every template already contains. The remaining packs, the preselection and
 * the templates go into a context shown by the selection dialog.
 */
using System;
using System.Linq;
using System.Windows;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    internal class PcrPrepareChooseLanguageCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            // A null or non-collection argument yields null and so false; the Cast throws if any
            // element is not a PCRTemplate.
            List<PCRTemplate> templates = (paras[0] as ICollection)?.Cast<PCRTemplate>().ToList();
            if (templates == null || !templates.Any())
            {
                return false;
            }

            // Templates from families A and B give a distinct count of 2 and are rejected, so the
            // first template's family can stand for all of them.
            if (templates.Select(template => template.LanguageProductFamily).Distinct().Count() != 1)
            {
                return false;
            }

            return templates.All(template => RadioFeatureOperationFactory.GetInstance().AnslysisPCRModelNumber(template.ModelNumber));
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            ICollection templatesSource = paras[0] as ICollection;
            if (templatesSource == null)
            {
                return false;
            }
            List<PCRTemplate> templates = templatesSource.Cast<PCRTemplate>().ToList();

            if (templates == null || !templates.Any())
            {
                return false;
            }

            // Only the first template's family is used; ExecuteCmd does not recheck that all
            // templates share it and relies on CanExecute for that.
            ObservableCollection<LanguagePack> totalLanguages =
                this.LocalService.GetPCRLanguagePackLatestByFamily(templates[0].LanguageProductFamily); // Get all language packages.

            var lastLanguages = new ObservableCollection<LanguagePack>();

            var selectedLanguages = new ObservableCollection<LanguagePack>();

            foreach (var item in totalLanguages)
            {
                if (item == null)
                {
                    continue;
                }
                // Compatibility is judged against the first template's codeplug version only.
                if (!RmcExportInterface.GetInstance().CheckPcrLanguagePackCompatible(templates[0].LanguageProductFamily, item.Locale, templates[0].CodeplugVersion)) // remove incompatible language package
                {
                    // Incompatible packs are gathered here and removed after the loop, because
                    // removing from totalLanguages inside its own foreach would throw.
                    lastLanguages.Add(item);
                    continue;

                }

                if (CheckIntersectsOfTemplates(item, templates))//Determines whether a language package is included in all PCR templates
                {
                    selectedLanguages.Add(item);
                }
            }

            // Null entries were skipped above rather than collected, so they stay in the list
            // shown to the dialog.
            foreach (LanguagePack item in lastLanguages)
            {
                totalLanguages.Remove(item);
            }

            SelectPCRLanguagePackContext context = new SelectPCRLanguagePackContext
            {
                SelectedLanguagePacks = selectedLanguages,
                LanguagePacks = totalLanguages,
                Templates = new ObservableCollection<TemplateBase>(templates.OfType<TemplateBase>())
            };
            Interaction.ShowSelectPCRLanguagePackDialog(context);

            return true;
        }

        /// <summary>
        /// Returns true only when every template lists a pack whose PackageID equals the item's
        /// Locale and whose PackageVersion equals its Version. For example, pack L at version 2
        /// against templates holding L v2 and L v1 gives false. A template with null LanguagePacks
        /// counts as not containing the pack.
        /// </summary>
        private bool CheckIntersectsOfTemplates(LanguagePack item, IList<PCRTemplate> templates)
        {
            if (item == null)
            {
                return false;
            }

            foreach (PCRTemplate template in templates)
            {
                bool flag = false;
                if (template.LanguagePacks != null)
                {
                    foreach (LanguageDetailInfo languageDetailInfo in template.LanguagePacks)
                    {
                        if (item.Locale == languageDetailInfo.PackageID && item.Version == languageDetailInfo.PackageVersion)
                        {
                            flag = true; break;
                        }
                    }
                }

                if (!flag)
                {
                    return false;
                }

            }
            return true;
        }
    }
}
