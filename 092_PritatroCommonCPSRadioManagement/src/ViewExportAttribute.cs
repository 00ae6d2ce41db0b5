/*
 * MEF export attribute for view classes that exposes a view name and a settable region name as
 * export metadata.
 */
using System;
using System.ComponentModel.Composition;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
   [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
   [MetadataAttribute]
   public sealed class ViewExportAttribute : ExportAttribute, IViewRegionRegistration
   {
      public ViewExportAttribute()
         : base(typeof(object))
      {
      }

      public ViewExportAttribute(string viewName)
         : base(viewName, typeof(object))
      {
      }

      public string ViewName
      {
         // The view name is the contract name passed to the constructor.
         get { return this.ContractName; }
      }

      public string RegionName { get; set; }
   }
}
