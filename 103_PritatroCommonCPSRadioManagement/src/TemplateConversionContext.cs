/*
 * Dialog context holding the templates offered for conversion and the selected subset; both start
 * as empty collections rather than null.
 */
using System;
using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    [Serializable]

    public class TemplateConversionContext : ContextBase
    {
        public ObservableCollection<TemplateBase> Templates { get; set; } = new ObservableCollection<TemplateBase>();
        public ObservableCollection<TemplateBase> SelectedTemplates { get; set; } = new ObservableCollection<TemplateBase>();
    }
}
