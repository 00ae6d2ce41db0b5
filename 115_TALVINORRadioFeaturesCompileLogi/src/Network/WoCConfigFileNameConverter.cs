/*
 * Three TETRABROADBAND converters from 25.22.00 tie a configuration file name and its version to a
 * combined CPS display field holding "name - version". On pack in CPS mode, the name and version
 * are cut from that display field: the text before the first " - " and after the last one; an
 * empty display field packs both as empty strings. Outside CPS mode, each field packs its own
 * value. On unpack, name and version copy their CP values, and the display field is rebuilt by
 * joining the two siblings' CP values, so it depends on their CP data already being present.
 */
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Linq;
using BL.Core.Interface;
using BL.Compile.Interface.Converters;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE", ProductFamily.TETRABROADBAND, "25.22.00")]
    public class WoCConfigFileNameConverter : AbstractBLValueConverter
    {
        public override void Pack(BL.Core.Interface.IField dlField)
        {
            // Outside CPS mode, this field's own value is packed unchanged.
            string wocConfigFileFullName = dlField.Cast<IStrField>().Value;
            if (BllContext.DefaultContext.IsCpsMode())//CPS mode
            {
                var wocConfigFileCps = dlField.GetFirstRecordOfTopLevel("Network").GetFieldNotNull<IStrField>("WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE_CPS");
                if (!string.IsNullOrEmpty(wocConfigFileCps.Value))
                {
                    // Takes the text before the first " - ". Empty entries are kept, so a
                    // value that starts with " - " yields an empty name.
                    wocConfigFileFullName = wocConfigFileCps.Value.Split(new string[] { " - " }, System.StringSplitOptions.None).FirstOrDefault();
                }
                else
                {
                    wocConfigFileFullName = string.Empty;
                }
            }
            // In CPS mode, the derived name is written back to the field's own Value as well as to
            // the CP value, so the two agree.
            dlField.Cast<IStrField>().Value = wocConfigFileFullName;
            dlField.CPValue = wocConfigFileFullName;
        }

        public override void UnPack(BL.Core.Interface.IField dlField)
        {
            // The as-cast yields null when the CP value is not a string.
            dlField.Cast<IStrField>().Value = dlField.CPValue as string;
        }
    }

    [BLValueConverter("Network", "WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE_CPS", ProductFamily.TETRABROADBAND, "25.22.00")]
    public class WoCConfigFileNameConverterCps : UnpackOnlyConverter
    {
        public override void UnPack(BL.Core.Interface.IField dlField)
        {
            var sibling = dlField.GetSiblingNotNull<IStrField>("WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE");
            var siblingVersion = dlField.GetSiblingNotNull<IStrField>("WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILEVERSION");
            // Reads the siblings' CP values, not their Values, so this works from packed data
            // rather than what is being edited.
            var field = sibling.CPValue as string;
            var fieldVersion = siblingVersion.CPValue as string;
            // The result is empty only when both parts are null or empty. If just one is missing,
            // the separator remains; for example, name "a" with no version gives "a - ".
            if (string.IsNullOrEmpty(field) && string.IsNullOrEmpty(fieldVersion))
            {
                dlField.Cast<IStrField>().Value = string.Empty;
                return;
            }
            // Pack splits this back apart. "a - b - c" packs as name "a" and version "c", so the
            // middle text is lost.
            dlField.Cast<IStrField>().Value = field + " - " + fieldVersion;
        }
    }

    [BLValueConverter("Network", "WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILEVERSION", ProductFamily.TETRABROADBAND, "25.22.00")]
    public class WoCConfigFileVersionConverter : AbstractBLValueConverter
    {
        public override void Pack(BL.Core.Interface.IField dlField)
        {
            string wocConfigFileFullName = dlField.Cast<IStrField>().Value;
            if (BllContext.DefaultContext.IsCpsMode())//CPS mode
            {
                var wocConfigFileCps = dlField.GetFirstRecordOfTopLevel("Network").GetFieldNotNull<IStrField>("WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILE_CPS");
                if (!string.IsNullOrEmpty(wocConfigFileCps.Value))
                {
                    // With no " - " in the value, Split returns one element, so the name and
                    // version converters both pack the whole string.
                    wocConfigFileFullName = wocConfigFileCps.Value.Split(new string[] { " - " }, System.StringSplitOptions.None).LastOrDefault();
                }
                else
                {
                    wocConfigFileFullName = string.Empty;
                }
            }
            // Unlike the name converter, this sets only the CP value and leaves the field's own
            // Value as it was.
            dlField.CPValue = wocConfigFileFullName;
        }

        public override void UnPack(BL.Core.Interface.IField dlField)
        {
            dlField.Cast<IStrField>().Value = dlField.CPValue as string;
        }
    }
}
