/*
 * Lets the user pick templates to convert in a popup and hands that choice to the command handler.
 * Row and select-all check boxes add to or remove from the context's SelectedTemplates. Every
 * change to that collection re-queries whether conversion is allowed. Converting and the
 * detail-info actions delegate to the matching handler commands, passing arrays that wrap the
 * context or the template. Exceptions go to ExceptionHandler instead of escaping the commands.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public class TemplateConversionViewMode : PopoupViewModelBase
    {
        public TemplateConversionContext TemplateConversionContext { get; set; }
        public TemplateConversionViewMode( IEventAggregator eventAggregator, ICommandHandler commandHandler, TemplateConversionContext context) : base(eventAggregator, commandHandler)
        {
            TemplateConversionContext = context;
            TemplateConversionContext.SelectedTemplates.CollectionChanged += SelectedTemplates_CollectionChanged;
            ConvertTemplateCommand = new DelegateCommand(ConvertTemplate, CanConvertTemplate);
            FieldCheckChangedCommand = new DelegateCommand<object[]>(FieldCheckChanged);
            SelectedAllCheckChangedCommand = new DelegateCommand<object>(SelectedAllCheckChanged);
            PrepareShowTemplateLanguagePacksDetailInfoCommand = new DelegateCommand<TemplateBase>(PrepareShowTemplateLanguagePacksDetailInfo);
            PrepareShowTemplateVADetailInfoCommand = new DelegateCommand<TemplateBase>(PrepareShowTemplateVAPacksDetailInfo);
        }



        private void SelectedTemplates_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // CanConvertTemplate asks the handler about the whole context, so the button's enabled
            // state is re-queried after each add, remove or clear.
            this.ConvertTemplateCommand.RaiseCanExecuteChanged();
        }

        private void ConvertTemplate()
        {
            try
            {
                // The popup closes only when the handler's command returns normally. If it throws,
                // the popup stays open and the error goes to ExceptionHandler.
                this.CommandHandler.ConvertTemplateCommand.Execute(new object[] { TemplateConversionContext });
                this.CloseCommand.Execute();
            }
            catch (Exception exception)
            {
                ExceptionHandler.Receive(exception);
            }
        }

        private void FieldCheckChanged(object[] paras)
        {
            // paras holds the row's template at index 0 and its new checked state as a boxed bool
            // at index 2; index 1 is not read here. A checked row adds the template and an
            // unchecked row removes it.
            TemplateBase tmpl = paras[0] as TemplateBase;
            if ((bool)paras[2])
            {
                TemplateConversionContext.SelectedTemplates.Add(tmpl);
            }
            else
            {
                TemplateConversionContext.SelectedTemplates.Remove(tmpl);
            }
        }

        private void SelectedAllCheckChanged(object parameters)
        {
            // The parameter arrives either as a bare nullable bool or as an array holding the
            // checked state and an item list. In the bare form null counts as unchecked and clears
            // the selection. Checked adds every entry of Templates that is not yet selected.
            object[] paras = parameters as object[];
            if (paras == null)
            {
                if (((bool?)parameters).GetValueOrDefault())
                {
                    foreach (var item in TemplateConversionContext.Templates)
                    {
                        // Templates that are already selected are not added again.
                        if (!TemplateConversionContext.SelectedTemplates.Contains(item))
                        {
                            TemplateConversionContext.SelectedTemplates.Add(item);
                        }
                    }
                }
                else
                {
                    TemplateConversionContext.SelectedTemplates.Clear();
                }
            }
            else
            {
                // In the array form, index 0 is the checked state and index 1 is a List of
                // UIModelBase whose TemplateBase items are added when checked. For example, a list
                // of two templates and one other model adds at most the two templates.
                bool? isChecked = (bool?)paras[0];
                List<UIModelBase> AllItems = paras[1] as List<UIModelBase>;
                if ((bool?)isChecked == true)
                {
                    foreach (var item in AllItems)
                    {
                        TemplateBase tmpl = item as TemplateBase;
                        // Items that are not TemplateBase, or are already selected, are skipped.
                        if (tmpl != null && !TemplateConversionContext.SelectedTemplates.Contains(tmpl))
                        {
                            TemplateConversionContext.SelectedTemplates.Add(tmpl);
                        }
                    }
                }
                else
                {
                    // An unchecked or null state clears the whole selection, not only the items in
                    // the passed list.
                    TemplateConversionContext.SelectedTemplates.Clear();
                }
            }
        }

        private void PrepareShowTemplateLanguagePacksDetailInfo(UIModels.TemplateBase template)
        {
            try
            {
                // Detail display is delegated to the handler, with the template wrapped in a
                // one-element array.
                this.CommandHandler.ShowTemplateLanguageDetailInfoCommand.Execute(new object[] { template });
            }
            catch (Exception exception)
            {
                ExceptionHandler.Receive(exception, true);
            }
        }

        private void PrepareShowTemplateVAPacksDetailInfo(UIModels.TemplateBase template)
        {
            try
            {
                this.CommandHandler.ShowTemplateVADetailInfoCommand.Execute(new object[] { template });
            }
            catch (Exception exception)
            {
                ExceptionHandler.Receive(exception, true);
            }
        }

        private bool CanConvertTemplate()
        {
            try
            {
                // The handler's command decides enablement for the same context. If that check
                // throws, the error is reported and conversion stays disabled.
                return this.CommandHandler.ConvertTemplateCommand.CanExecute(new object[] { TemplateConversionContext });
            }
            catch (Exception exception)
            {
                ExceptionHandler.Receive(exception);
                return false;
            }
        }

        public DelegateCommand<object[]> FieldCheckChangedCommand { get; private set; }

        public DelegateCommand ConvertTemplateCommand { get; private set; }

        public DelegateCommand<object> SelectedAllCheckChangedCommand { get; private set; }

        public DelegateCommand<TemplateBase> PrepareShowTemplateLanguagePacksDetailInfoCommand { get; private set; }

        public DelegateCommand<TemplateBase> PrepareShowTemplateVADetailInfoCommand { get; private set; }
    }
}
