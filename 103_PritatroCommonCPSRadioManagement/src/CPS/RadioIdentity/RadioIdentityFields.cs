/*
 * Maps radio identity fields between two id schemes, a PBA field id and a CPS field id, and
 * resolves each CPS id to a FieldBase in the configuration's top set categories. The static table
 * drives everything: the constructor builds the CPS-keyed field lookup, the PBA-to-CPS map and the
 * PBA id list, where the single IP address id is split into four per-octet ids.
 * CombineRadioIpField reverses that split on a value dictionary by joining the four octet values
 * into one dotted entry.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.CPS.RadioIdentity
{
    using Pritatro.Common.LegacyCustomException;

    public class RadioIdentityFields : IRadioIdentityFields, IDisposable
    {
        private const string GeneralSettings = @"GeneralSettings";
        private const string Network = @"Network";
        /// <summary>
        /// Combined IP id; the four ids below are this id with an octet index 0 to 3 appended, the
        /// same form the constructor generates.
        /// </summary>
        private const string IpFieldId = "NETSET_RDIPADDR";

        private const string IpFieldId0 = "NETSET_RDIPADDR0";
        private const string IpFieldId1 = "NETSET_RDIPADDR1";
        private const string IpFieldId2 = "NETSET_RDIPADDR2";
        private const string IpFieldId3 = "NETSET_RDIPADDR3";

        /// <summary>
        /// Each entry pairs a set name, a CPS field id, a PBA field id and a feature; ids must be
        /// unique on both sides, since ToDictionary throws on a duplicate key.
        /// </summary>
        private static readonly List<RadioIdentity> _fieldList = new List<RadioIdentity>
        {
            new RadioIdentity(GeneralSettings, "RC_RADIOALIAS_CPS", "RC_RADIOALIAS", RadioIdentityFeatureType.None),
            new RadioIdentity(GeneralSettings, "RC_SUBSCRIBERID_CPS", "RC_SUBSCRIBERID", RadioIdentityFeatureType.None),
            new RadioIdentity(GeneralSettings, "SURC_ALIASNAME_CPS", "SURC_ALIASNAME", RadioIdentityFeatureType.None),
            
            new RadioIdentity(Network, "NETSET_RDIPADDR_CPS", "NETSET_RDIPADDR", RadioIdentityFeatureType.None),
            new RadioIdentity(Network, "NETSET_CAINETID_CPS", "NETSET_CAINETID", RadioIdentityFeatureType.None),

            new RadioIdentity(GeneralSettings, "RC_SEL5RADIOID0_CPS", "RC_SEL5RADIOID0", RadioIdentityFeatureType.FiveTone),
            new RadioIdentity(GeneralSettings, "RC_SEL5RADIOID1_CPS", "RC_SEL5RADIOID1", RadioIdentityFeatureType.FiveTone),
            new RadioIdentity(GeneralSettings, "RC_SEL5RADIOID2_CPS", "RC_SEL5RADIOID2", RadioIdentityFeatureType.FiveTone),
            new RadioIdentity(GeneralSettings, "RC_SEL5RADIOID3_CPS", "RC_SEL5RADIOID3", RadioIdentityFeatureType.FiveTone),
            new RadioIdentity(GeneralSettings, "RC_SEL5RADIOID4_CPS", "RC_SEL5RADIOID4", RadioIdentityFeatureType.FiveTone),
            new RadioIdentity(GeneralSettings, "RC_SEL5RADIOID5_CPS", "RC_SEL5RADIOID5", RadioIdentityFeatureType.FiveTone),
            new RadioIdentity(GeneralSettings, "RC_SEL5RADIOID6_CPS", "RC_SEL5RADIOID6", RadioIdentityFeatureType.FiveTone),
            new RadioIdentity(GeneralSettings, "RC_SEL5RADIOID7_CPS", "RC_SEL5RADIOID7", RadioIdentityFeatureType.FiveTone),
            
            new RadioIdentity(Network, "WAVECFGBLK_WAVEUSERID_CPS", "WAVECFGBLK_WAVEUSERID", RadioIdentityFeatureType.Wave),
            new RadioIdentity(Network, "WAVECFGBLK_WAVEUSERPASSWORD_CPS", "WAVECFGBLK_WAVEUSERPASSWORD", RadioIdentityFeatureType.Wave),

            new RadioIdentity(Network, "WOCCFGBLK_ACTIVATIONCODE_CPS", "WOCCFGBLK_ACTIVATIONCODE", RadioIdentityFeatureType.WaveOnCloud)
        };

        private readonly ObservableCollection<SetCategory> _topSets;
        private readonly Dictionary<string, string> _pbaCpsFields;            //Key is PBA field id , value is CPS field id 

        public Dictionary<string, FieldBase> Fields { get; }

        public List<string> PbaFields { get; }

        public RadioIdentityFields(Configuration configuration)
        {
            // A null configuration leaves this null, so GetField yields null for every value in
            // Fields.
            _topSets = configuration?.TopSetCategories;

            Fields = _fieldList.ToDictionary(field => field.FieldId, field => GetField(field.Set, field.FieldId));

            _pbaCpsFields = _fieldList
                .Select(item => new { item.PbaFieldId, item.FieldId })
                .ToDictionary(item => item.PbaFieldId, item => item.FieldId);

            PbaFields = _fieldList
                .Select(item => item.PbaFieldId)
                .ToList();

            // The IP id is swapped for four octet ids appended at the end, e.g. NETSET_RDIPADDR
            // becomes NETSET_RDIPADDR0 through NETSET_RDIPADDR3.
            if (PbaFields.Contains(IpFieldId))
            {
                for (int index = 0; index < 4; index++)
                {
                    PbaFields.Add($"{IpFieldId}{index}");
                }

                PbaFields.Remove(IpFieldId);
            }
        }

        public FieldBase GetFieldBase(string pbaFieldId)
        {
            // Two lookups: PBA id to CPS id, then CPS id to the field resolved at construction; a
            // miss at either step raises a DataError.
            if (_pbaCpsFields.TryGetValue(pbaFieldId, out var field) && Fields.TryGetValue(field, out var fieldBase))
            {
                return fieldBase;
            }

            throw CpsCommonErrorWrapFactory.Create(CommonErrorCode.DataError, "Unable to find CPS field of " + pbaFieldId, null);
        }

        public bool GetVisibilityByFeature(RadioIdentityFeatureType feature)
        {
            // True only when every field of the feature resolves in the current top sets and is
            // visible; fields are looked up afresh, not read from Fields.
            return GetFieldByFeature(feature)
                .Select(field => GetField(field.Set, field.FieldId))
                .All(field => field != null && field.IsVisible);
        }

        public void CombineRadioIpField(IDictionary<string, string> fieldValues)
        {
            if (fieldValues == null) { return; }

            // All four octet keys must be present; otherwise the dictionary is left untouched.
            if (!(fieldValues.ContainsKey(IpFieldId0)
                  && fieldValues.ContainsKey(IpFieldId1)
                  && fieldValues.ContainsKey(IpFieldId2)
                  && fieldValues.ContainsKey(IpFieldId3)))
            {
                return;
            }

            var ipValue = string.Join(".",
                fieldValues[IpFieldId0],
                fieldValues[IpFieldId1],
                fieldValues[IpFieldId2],
                fieldValues[IpFieldId3]
            );

            fieldValues.Remove(IpFieldId0);
            fieldValues.Remove(IpFieldId1);
            fieldValues.Remove(IpFieldId2);
            fieldValues.Remove(IpFieldId3);

            fieldValues.Add(IpFieldId, ipValue);
        }

        private FieldBase GetField(string setName, string fieldName)
        {
            // Takes the first top set with a matching name and reads the field from its first
            // child set; null when there are no top sets or no name matches.
            return _topSets?.Any(s => s.Name == setName) == true
                ? _topSets.First(s => s.Name == setName).Sets[0].Fields[fieldName]
                : null;
        }

        private static List<RadioIdentity> GetFieldByFeature(RadioIdentityFeatureType feature)
        {
            // Returns null, not an empty list, when no entry has the feature.
            return _fieldList.Any(item => item.Feature == feature)
                ? _fieldList.Where(item => item.Feature == feature).ToList()
                : null;
        }

        #region IDisposable Support

        private bool disposedValue = false; // 偵測多餘的呼叫

        /// <summary>
        /// Only an explicit Dispose clears the PBA-to-CPS map, after which GetFieldBase fails for
        /// every id; the finalizer path only marks the object disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _pbaCpsFields?.Clear();
                }

                disposedValue = true;
            }
        }

        ~RadioIdentityFields()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
