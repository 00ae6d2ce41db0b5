/*
 * Builds a view cache of template–radio pairs for the given templates, loaded through
 * TemplateRelatedRadiosProvider. The template list is passed to the provider as is.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class TemplateRelatedRadiosViewCache : ViewCache<TemplateRadioPair>
    {
        public TemplateRelatedRadiosViewCache(List<TemplateBase> templateList)
            : base(new TemplateRelatedRadiosProvider(templateList), null, 500)
        {

        }
    }
}
