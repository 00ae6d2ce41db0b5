/*
 * Collects the sets related to one selected set and opens the related-sets dialog with them. For a
 * non-shareable set, the command walks the refer fields of the set's record in the configuration
 * document. Each referring node's top record is mapped back to one of the configuration's
 * top-level sets. ForceLoadSetMap redirects force-loaded set types to their host record or host
 * set. For a shareable set, the service supplies the list, and a new set may also get its
 * top-level set added.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class PrepareShowRelatedSetsCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            try
            {
                if (paras == null || paras.Length != 1)
                {
                    return false;
                }
                var sets = paras[0] as IList<Set>;
                // A parameter that isn't an IList<Set> becomes null here and Count throws; the
                // catch logs a warning and returns false, so only a one-element list enables the
                // command.
                return sets.Count == 1;
            }
            catch (Exception ex)
            {
                Logger.WriteEventEntry(ex, LoggingLevel.Warning);
                return false;
            }
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var sets = paras[0] as IList<Set>;
            var context = new ShowRelatedSetsContext();
            var set = sets[0];

            var topSet = ConfigEditorUtility.GetTopLevelSet(set);

            ObservableCollection<Set> relatedSets;

            if (!ConfigEditorUtility.IsShareableSet(set.SetType))
            {
                // Flattens the sets of every top set category in the set's configuration into one
                // sequence, which is the search space for records that refer to this set.
                var allSets = ConfigEditorUtility.GetConfiguration(set).TopSetCategories
                    .Select(sg => sg.Sets).SelectMany(x => x);
                relatedSets = GetSetsReferingThisSetFromDoc(set, allSets);
            }
            else
            {
                relatedSets = ConfigEditorService.GetSetsReferingThisSet(set);
                if (set.IsNew)
                {
                    // For a new set, the top-level set is added when the set's record has refer
                    // fields in the top set's type.
                    var allRefFields = set.BLRecord.ListAllReferFieldsInSet(topSet.SetType);
                    if (allRefFields != null && allRefFields.Any() &&
                        (!relatedSets.Select(p => p.Name == topSet.Name).FirstOrDefault()))
                    {
                        relatedSets.Add(topSet);
                    }
                }
            }

            context.Set = set;
            context.RelatedSets = relatedSets;

            Interaction.ShowRelatedSetsDialog(context);

            return null;
        }

        private ObservableCollection<Set> GetSetsReferingThisSetFromDoc(Set set, IEnumerable<Set> allSets)
        {
            var results = new ObservableCollection<Set>();
            var forceMap = ForceLoadSetMap.GetInstance();

            var realRecord = GetRealBLRecord(set, forceMap);

            if (null != realRecord)
            {
                // The keys are the refer fields pointing at the record; each field's Parent is the
                // node that holds it.
                var document_RefFields = ConfigEditorUtility.ListAllReferFields(realRecord).Select(x => x.Key).ToList();
                foreach (var refField in document_RefFields)
                {
                    var refFromParentNode = refField.Parent;

                    var node = refFromParentNode as INodeInternal;
                    if (null != node && null != allSets)
                    {
                        // A set matches when its record UUID equals the top record UUID of the
                        // node holding the refer field; the first match is taken.
                        var relatedSet = allSets.Where(s => s.BLRecord.UUID == node.TopRecord.UUID).FirstOrDefault();
                        var realSet = GetRealSet(relatedSet, allSets, forceMap);

                        // The selected set itself is left out, and each related set is added once,
                        // so two refer fields in the same set give a single entry.
                        if (!set.Equals(realSet))
                        {
                            if (!results.Contains(realSet))
                            {
                                results.Add(realSet);
                            }
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// For a force-load target type, the first set of the host top set type whose named ref
        /// field compares equal to this set's name replaces it; otherwise, or with no match, the
        /// input set is returned.
        /// </summary>
        private Set GetRealSet(Set set, IEnumerable<Set> allSets, ForceLoadSetMap forceMap)
        {
            Set realSet = set;
            if (forceMap.IsTargetSetType(set.SetType))
            {
                var hostSetTypeInfo = forceMap.GetHostSetTypeInfo(set.SetType);
                var hostRefFieldName = hostSetTypeInfo.ReffieldName;
                var hostTopSetType = hostSetTypeInfo.HostTopSetType;
                foreach (var item in allSets)
                {
                    if (item.SetType == hostTopSetType)
                    {
                        var refField = item.Fields[hostRefFieldName] as RefFieldBase;
                        if (null != refField && set.Name.Equals(refField.ValueForCompare))
                        {
                            realSet = item;
                            break;
                        }
                    }
                }
            }

            return realSet;
        }

        /// <summary>
        /// For a force-load target type, the record is taken from the parent of the first refer
        /// field named by the host info; First throws when no such field exists.
        /// </summary>
        private IRecord GetRealBLRecord(Set set, ForceLoadSetMap forceMap)
        {
            var realRecord = set.BLRecord;
            if (forceMap.IsTargetSetType(set.SetType))
            {
                var hostSetTypeInfo = forceMap.GetHostSetTypeInfo(set.SetType);
                var hostRefFieldName = hostSetTypeInfo.ReffieldName;
                var refField = (set.BLRecord.ListAllReferFields().First(a => a.Name == hostRefFieldName));
                realRecord = refField.Parent as IRecord;
            }

            return realRecord;
        }
    }
}
