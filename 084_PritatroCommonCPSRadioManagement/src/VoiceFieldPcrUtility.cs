/*
 * Links voice-announcement reference fields to entries in a configuration's voice announcement
 * list by comparing normalized names. Names are normalized by removing underscores, pipes and
 * non-word characters and then upper-casing; file names also lose their extension before the
 * comparison. MakeSureVaFilesAdded first adds any names missing from the list by pulling matching
 * packages from the server. The SetFieldValueToVaFile overloads can then resolve each name to a
 * list entry and store that entry's ID in the field at the same index. A name that matches no list
 * entry leaves its field unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.SharedServices;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    static class VoiceFieldPcrUtility
    {
        /// <summary>
        /// Matches one underscore, pipe or other non-word character; ConverToVaName removes every
        /// match, so "Zone_1 Alpha" becomes "ZONE1ALPHA".
        /// </summary>
        private static readonly Regex _symbolRegex = new Regex(@"[_|\W]");
        /// <summary>
        /// Fields and names are paired by index, so formatedNameList needs at least as many entries
        /// as vaFieldList. Fields that are neither editable nor visible are skipped, and so are
        /// empty names; the first list entry whose file name matches wins.
        /// </summary>
        public static void SetFieldValueToVaFile(List<RefFieldBase> vaFieldList, List<string> formatedNameList, Set voiceAnnouncementSet)
        {
            var curVaCategory = (voiceAnnouncementSet.Fields["VoiceAnnouncementListItems"] as CollectionField).SetCategory; ;
            for (int i = 0; i < vaFieldList.Count; i++)
            {
                var textField = vaFieldList[i];
                if (textField.IsEditable || textField.IsVisible)
                {
                    if (!string.IsNullOrEmpty(formatedNameList[i]))
                    {
                        var vaSet = curVaCategory.Sets.Where(rc => IsVaFileMatchFormattedLabel(GetVaFileName(rc), formatedNameList[i])).FirstOrDefault();
                        if (vaSet != null)
                        {
                            ((BL.Core.Interface.IRefField)textField.Node).Value = vaSet.ID.Value.ToString();
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Unlike the overload above, this one processes every field regardless of visibility or
        /// empty names, and writes only when the stored ID differs.
        /// </summary>
        public static void SetFieldValueToVaFile(List<BL.Core.Interface.IRefField> vaFieldList, List<string> formatedNameList, Set voiceAnnouncementSet)
        {
            var curVaCategory = (voiceAnnouncementSet.Fields["VoiceAnnouncementListItems"] as CollectionField).SetCategory; ;
            for (int i = 0; i < vaFieldList.Count; i++)
            {
                var textField = vaFieldList[i];
                {
                    var vaSet = curVaCategory.Sets.Where(rc => IsVaFileMatchFormattedLabel(GetVaFileName(rc), formatedNameList[i])).FirstOrDefault();
                    if (vaSet != null)
                    {
                        var strId = vaSet.ID.Value.ToString();
                        if (strId != textField.Value)
                        {
                            // The document is flagged as modified before the new value is written,
                            // and only when the ID changes, so unchanged documents are not marked
                            // modified.
                            textField.Document.SetModifyFlag();
                            textField.Value = strId;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Returns the list category so callers can resolve names against it once the missing
        /// entries are added.
        /// </summary>
        public static SetCategory MakeSureVaFilesAdded(Set voiceAnnouncementSet, List<string> formatedNameList)
        {
            var vaListSetCategory = (voiceAnnouncementSet.Fields["VoiceAnnouncementListItems"] as CollectionField).SetCategory;
            MakeSureVaFilesAddedToEmbeddedSet(vaListSetCategory, formatedNameList);
            return vaListSetCategory;
        }

        public static SetCategory GetVaSetCategory(Configuration config)
        {
            // Returns null when no top-level category has exactly this name.
            return config.TopSetCategories.FirstOrDefault(rc => rc.Name == "VoiceAnnouncement");           
        }

        public static string ConverToVaName(string label)
        {
            // A null label yields an empty name instead of reaching Regex.Replace, which rejects
            // null input.
            if (label == null)
            {
                return string.Empty;
            }
            return _symbolRegex.Replace(label, string.Empty).ToUpperInvariant();
        }

        private static void MakeSureVaFilesAddedToEmbeddedSet(SetCategory vaListSetCategory, List<string> formatedNameList)
        {
            var missFormatedNames = FindMissVaList(vaListSetCategory, formatedNameList);
            if (missFormatedNames.Any())
            {
                var addAction = new AddVAContext { SelectedVAs = new System.Collections.ObjectModel.ObservableCollection<VoiceAnnouncement>() };
                // Fetches all voice announcement package summaries in one call, from offset 0 with
                // no practical limit, and only when something is missing.
                var vaPackageList = ServerAccessor.GetInstance().GetPackageSummaries(0, int.MaxValue, Server.CommonDBConstants.PackageType.VoiceAnnouncement);
                // Deduplicates names, because FindMissVaList keeps repeats and one name must add
                // at most one package.
                HashSet<string> formatedNameHash = new HashSet<string>( missFormatedNames);
                foreach (var formatedName in formatedNameHash)
                {
                    foreach (var rc in vaPackageList)
                    {
                        // Only the first matching package is taken per name; a name with no
                        // matching package is left out without any error.
                        if (IsVaFileMatchFormattedLabel(rc.PackageName, formatedName))
                        {
                            addAction.SelectedVAs.Add((VoiceAnnouncement)LocalService.ModelConverter.ToUiModel(rc));
                            break;
                        }
                    }                    
                }
                // All found packages are added in a single AddOneSet call, and the call is skipped
                // when nothing matched.
                if (addAction.SelectedVAs.Any())
                {
                    var category = vaListSetCategory as SetCategoryVA;
                    category.AddOneSet(addAction);
                }
            }
        }

        /// <summary>
        /// Returns every label that has no matching existing entry, in input order and including
        /// duplicates.
        /// </summary>
        private static List<string> FindMissVaList(SetCategory vaFileCategory, List<string> formatedLableList)
        {
            var missList = new List<string>();
            var existList=new List<string>();
            foreach (var rc in vaFileCategory.Sets)
            {
                existList.Add(GetVaFileName(rc));
            }
            foreach (var formattedLabel in formatedLableList)
            {
                var isFind=false;
                foreach (var language in existList)
                {
                    if (IsVaFileMatchFormattedLabel(language, formattedLabel))
                    {
                        isFind = true;
                        break;
                    }
                }
                if (!isFind)
                {
                    missList.Add(formattedLabel);
                }
            }
       
            return missList;
        }

        private static string GetVaFileName(Set set)
        {
            return set.Fields["VAVFNLDLL_VAVFN"].ToString();
        }
        private static bool IsVaFileMatchFormattedLabel(string vaFileName, string vaName)
        {
            // Only the file-name side is normalized, so vaName must already be normalized; for
            // example "zone_1.wav" becomes "ZONE1" and matches only the exact string "ZONE1".
            return ConverToVaName(System.IO.Path.GetFileNameWithoutExtension(vaFileName).ToUpperInvariant()) == vaName;
        }
    }
}
