/*
 * Provides a command on one set that fills every reference field of that set with a
 * voice-announcement name built from that field's GUI label. CanExecute adds an editability check
 * through the special operation, keyed by the command's name. Execute first makes sure a file
 * exists for each name, then assigns the names to the fields.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    class SetVoiceFileCommand : CommandField
    {
        public override bool CanExecute(object parameter)
        {
            bool ret = base.CanExecute(parameter); 
            if (ret)
            {
                Set set = this.Parent as Set;
                IRecord record = set.BLRecord;
                ret = RadioFeatureOperationFactory.GetSpecialOperationInstance().IsEditable(record, this.Name);
            }
            
            return ret;
        }

        public override void Execute(object parameter)
        {
            Set set = this.Parent as Set;
            // Every reference field of the set is treated as a voice-announcement field, in the
            // set's field order.
            List<RefFieldBase> vaRefFieldList = set.Fields.Where(rc => (rc is RefFieldBase)).Select(rc => (RefFieldBase)rc).ToList();
            List<string> formattedFieldNameList = GenerateFormattedFieldNameList(set, vaRefFieldList);
            VoiceFieldPcrUtility.MakeSureVaFilesAdded(set, formattedFieldNameList);
            StringField commentsField = (StringField)set.Fields[ConfigEditorConst.SetComment];
            string tempComments = commentsField.Text;
            // The comment text is swapped for a new GUID while the values are assigned, then the
            // original text is written back.
            commentsField.Text = Guid.NewGuid().ToString();
            VoiceFieldPcrUtility.SetFieldValueToVaFile(vaRefFieldList, formattedFieldNameList, set);
            commentsField.Text = tempComments;
        }

        private static List<string> GenerateFormattedFieldNameList(Set voiceAnnouncementSet, List<RefFieldBase> vaFieldList)
        {
            var guiInfors = RfGuiPathHandler.GetFieldList(voiceAnnouncementSet.SetType);
            // Each field takes the first GUI entry with the same field name. A field without an
            // entry yields null in its position, which keeps this list aligned with vaFieldList.
            List<string> formattedMenuNameList = vaFieldList.Select(field => guiInfors.Where(rc => rc.FieldName == field.Name).Select(rc => VoiceFieldPcrUtility.ConverToVaName(rc.UiLable)).FirstOrDefault()).ToList();
            return formattedMenuNameList;
        }
    }
}
