/*
 * A ref field whose available sets include the currently selected record, unlike NormalRefField.
 * Otherwise it builds and preloads each set in the same way.
 */
using System;
using System.Collections.ObjectModel;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    public class TrkPerTalkgroupRefField : NormalRefField
    {
        public TrkPerTalkgroupRefField(IRefField refField)
            : base(refField)
        {
        }

        #region IRefField

        public override ObservableCollection<Set> GetAvailableSets(Guid? parentSetGuid = null)
        {
            var refField = RefField;
            var availableSets = new ObservableCollection<Set>();

            // No record is skipped here, so the current selection is offered again alongside the
            // others.
            foreach (var avRecord in refField.AllUISelectableRecords)
            {
                Set set = null;
                Set parentSet = null;
                set = BuildAvailableSetInfor(avRecord, out parentSet);

                IRecord ownedRecord = null;
                if (set.BLRecord == null)
                {
                    if (parentSet.ID == set.ID)
                    {
                        ConfigModelBuilder.InitConfigPreloadFieldsBuilder(set, avRecord, TelePortMode, true);
                    }
                    else
                    {
                        ConfigModelBuilder.InitTelePortPreloadFieldsBuilder(set, parentSet.ID.Value, parentSet.SetType);
                    }
                }
                else
                {
                    ownedRecord = set.BLRecord;
                    set.BLRecord = null;
                    ConfigModelBuilder.InitConfigPreloadFieldsBuilder(set, ownedRecord, TelePortMode, true);
                }


                availableSets.Add(set);
            }

            return availableSets;
        }

        #endregion
    }
}
