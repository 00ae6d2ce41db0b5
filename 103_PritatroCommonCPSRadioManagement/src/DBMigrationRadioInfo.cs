/*
 * Data holders for a database migration. One type describes a radio's identity and whether it has
 * a PBA. The other describes a template, whether it exists, and the radios that reference it. Only
 * the template's IsChecked raises change notification, and it does so whatever IsLoading holds.
 */
using System;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class DBMigrationRadioBasicInfo : UIModelBase
    {
        public Guid RadioUuid { get; set; }

        public string SerialNumber { get; set; }

        public string DeviceID { get; set; }

        public bool HasPBA { get; set; }
    }

    public class DBMigrationTemplateBasicInfo : UIModelBase
    {
        /// <summary>
        /// Templates start selected.
        /// </summary>
        private bool isChecked = true;

        public DBMigrationTemplateBasicInfo()
        {
            // The radio list starts empty rather than null, so callers can add to it straight
            // away. IsTemplateExist starts false.
            this.ReferencedRadioList = new List<DBMigrationRadioBasicInfo>();
            this.IsTemplateExist = false;
        }

        public Guid TemplateUuid { get; set; }

        public string TemplateName { get; set; }

        public Guid ArchiveFileUuid { get; set; }

        public bool IsChecked
        {
            get
            {
                return this.isChecked;
            }

            set
            {
                if (value != this.isChecked)
                {
                    this.isChecked = value;
                    this.RaisePropertyChanged("IsChecked");
                }
            }
        }

        public bool IsTemplateExist { get; set; }

        public List<DBMigrationRadioBasicInfo> ReferencedRadioList { get; set; }
    }
}
