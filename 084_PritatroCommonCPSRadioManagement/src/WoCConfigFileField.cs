/*
 * Drop-down field for choosing a WoC configuration package. The list holds a none entry followed
 * by one entry per package summary fetched from the server, each labelled with the package name
 * and version. The constructor selects the entry that matches the package name and version sibling
 * fields, adding an invalid entry when the stored pair is not among them. Choosing an entry writes
 * both fields back inside DoModifyBlValue. Whenever Items is read, the validity of the none
 * entries is recomputed from the radio's activation code.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using RFResourceRepository;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Windows;
using Pritatro.Common.LegacyCustomException;
using Microsoft.Practices.Prism;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class WoCConfigFileField : ListField
    {
        /// <summary>
        /// Name and version pair for each package, in the same order as the list entries that
        /// follow the none entry.
        /// </summary>
        private class WoCConfigFile
        {
            public string PackageName { get; set; }
            public string Version { get; set; }
        }

        private readonly ObservableCollection<ListFieldItem> _items;
        private ListFieldItem _selectItem;
        private const string noneBLValue = "NONE";
        private readonly IEnumerable<WoCConfigFile> wocConfigFiles;

        public WoCConfigFileField(IField node, IServerAccessor serverAccessor) : base(node)
        {
            _items = new ObservableCollection<ListFieldItem>();

            // Every summary of the WoC package type is requested, from 0 up to int.MaxValue, and
            // only those that are WoCConfigFileSummary are kept.
            var summaries = serverAccessor.GetPackageSummaries(0, int.MaxValue, PackageType.WoCCFGBLK).OfType<WoCConfigFileSummary>();
            wocConfigFiles = summaries.Select(wocFile => new WoCConfigFile
                                                    {
                                                        PackageName = wocFile.PackageName,
                                                        Version = wocFile.Version
                                                    });

            var noneString = RFResources.ResourceManager.GetString(noneBLValue);
            // The none entry has an empty BL value, which SetSelectedItem reads as clearing both
            // fields.
            var noneItem = new ListFieldItem(noneString, string.Empty);
            _items.Add(noneItem);
            _items.AddRange(wocConfigFiles.Select(
                                                    (summary) =>
                                                    new ListFieldItem(
                                                                           summary.PackageName + " - " + summary.Version,
                                                        summary.PackageName)));

            var oldPkgName = Node as IField;
            var packageName = oldPkgName.StrValue();
            var version = Node.GetSiblingNotNull<IStrField>(FieldNames.WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILEVERSION).StrValue();
            // With a stored package name the entry is matched on its label, name plus version;
            // with none stored it is matched on its BL value, so an empty name selects the none
            // entry.
            var item = _items.Where(a => !string.IsNullOrEmpty(packageName) ? string.Equals(a.Name, packageName + " - " + version)
                                                                                                                                    : a.BLStrValue == packageName).FirstOrDefault();
            if (item == null)
            {
                // A stored pair that no server package matches still gets an entry, marked invalid
                // and appended at the end, so the current value can be shown as selected.
                item = new ListFieldItem(packageName + " - " + version, packageName, true, false) { IsValid = false };
                _items.Add(item);

            }
            _selectItem = item;
            CalculateValidityOfUnselectedItems();
        }

        public override ObservableCollection<ListFieldItem> Items
        {
            get
            {
                CalculateValidityOfUnselectedItems();
                return _items;
            }
        }

        public override bool IsReferField
        {
            get { return false; }
        }
        protected override ListFieldItem SelectedItem
		{
            get
            {
                return _selectItem;
            }
            set
            {
                // Reselecting the current entry is ignored, so DoModifyBlValue is not called.
                if (!NeedSetSelectedItem(value)) return;
                DoModifyBlValue(() =>SetSelectedItem(value));
            }
        }
        
        protected override bool NeedSetSelectedItem(ListFieldItem value)
        {
            return value != _selectItem;
        }
        
        protected override bool SetSelectedItem(ListFieldItem value)
        {
            if (!NeedSetSelectedItem(value))
                return false;

            _selectItem = value;

            if (value != null)
            {
                var pkgNameField = Node.Cast<IStrField>();
                // Both fields are cleared first, so the none entry, whose BL value is empty,
                // leaves them empty.
                pkgNameField.Value = string.Empty;
                var pkgVersionField = Node.GetSiblingNotNull<IStrField>(FieldNames.WOCCFGBLK_WAVEONCLOUDCONFIGURATIONFILEVERSION);
                pkgVersionField.Value = string.Empty;
                if (!string.IsNullOrEmpty(value.BLStrValue))
                {
                    int index = _items.IndexOf(_selectItem);
                    // Entry 0 is the none entry, so entry i maps to package i - 1; the invalid
                    // entry appended at the end lies past the last package and gets null.
                    var wocFile = wocConfigFiles.ElementAtOrDefault(index - 1);
                    if (wocFile != null)
                    {
                        pkgNameField.Value = wocFile.PackageName;
                        pkgVersionField.Value = wocFile.Version;
                    }
                    else
                    {
                        pkgNameField.Value = value.BLStrValue;
                        // The version is cut from the label after the name and separator: for
                        // label "Pkg - 1.2" with BL value "Pkg", the cut starts at 3 + 3 = 6,
                        // giving "1.2".
                        pkgVersionField.Value = value.Name.Substring(value.BLStrValue.Length + " - ".Length);
                    }
                }
            }
            if (!IsLoading)
            {
                RaisePropertyChanged("SelectedItem");
            }
            return true;
        }

        protected override void UpdateItemsProperty()
        {
            UpdateSelectedItem(SelectedItem);
        }

        private void CalculateValidityOfUnselectedItems()
        {
            var rootRecSet = Node.GetRecSetOfTopLevel(BlNames.Radios);
            IRecord rootRec = rootRecSet != null
                                  ? rootRecSet.FirstOrDefault()
                                  : null;
            if (rootRec != null)
            {
                var activationcode = rootRec.GetChildNotNull<IStrField>(FieldNames.WOCCFGBLK_ACTIVATIONCODE);

                if (activationcode != null)
                {
                    // Each entry labelled "None" other than the selected one is valid only while
                    // the first Radios record has an empty activation code.
                    _items.Where(item => item.Name == "None" && item != _selectItem).ForEach(item =>
                    {
                        item.IsValid = string.IsNullOrEmpty(activationcode.StrValue());
                    });
                }
            }
        }
    }
}
