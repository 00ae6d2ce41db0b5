/*
 * Holds a list of operation/show pairs and is marked for XML storage in application settings. The
 * constructor starts the list empty, so a new instance has non-null Dialogs until another value is
 * assigned.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Xml.Serialization;

namespace Pritatro.CommonCPS.RadioManagement.Global
{
    /// <summary>
    /// SerializableDialogVisibilities class for serializing the dialogs' visibilities settings.
    /// </summary>
    [SettingsSerializeAs(SettingsSerializeAs.Xml)]
    public class SerializableDialogVisibilities
    {
        public SerializableDialogVisibilities()
        {
            Dialogs = new List<SerializableDialog>();
        }

        public List<SerializableDialog> Dialogs { get; set; }

        public class SerializableDialog
        {
            public string Operation { get; set; }

            public bool Show { get; set; }
        }
    }
}
