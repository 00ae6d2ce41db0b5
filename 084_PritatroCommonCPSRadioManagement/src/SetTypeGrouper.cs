/*
 * Arranges set categories into a tree of nodes following the grouping in SetGroup.xml, which the
 * static constructor loads once for the whole type. GroupSetCategory picks the XML section named
 * after the current product type and hands it to BuildGroup, which walks it recursively and moves
 * each matched category out of a working copy of the list. Categories still left afterwards are
 * appended as plain nodes. If a root category is among them, it becomes a single top node that
 * wraps all the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal static class SetTypeGrouper
    {
        private static readonly XDocument XDoc;

        static SetTypeGrouper()
        {
            using (var xmlStream = ConfigEditorUtility.GetRadioFeatureMetaData("SetGroup.xml"))
            {
                if (xmlStream != null)
                {
                    XDoc = XDocument.Load(xmlStream);
                }
            }
        }

        public static ObservableCollection<TreeViewNode> GroupSetCategory(IList<SetCategory> setCategoryList)
        {
            // Working copy, so BuildGroup can remove matched categories without changing the
            // caller's list.
            var undefinedList = new List<SetCategory>(setCategoryList);

            var workingXElement = GetGroupDefinition();

            // With no section for the current product, every category counts as ungrouped and goes
            // through the loop below.
            var nodeList = workingXElement != null
                ? BuildGroup(workingXElement, undefinedList)
                : new List<TreeViewNode>();

            SetCategory genericCategory = null;
            for (int i = 0; i < undefinedList.Count; i++)
            {
                if (undefinedList[i].IsRoot)
                {
                    // A root category is never added as an ordinary node; if several are marked
                    // root, the last one wins.
                    genericCategory = undefinedList[i];
                }
                else if (!RuntimeInfo.CPSLite)
                {
                    var node = TreeViewNode.MakeSetCategoryNode(undefinedList[i]);
                    // place SetCatory R1Compatibility , R2Compatibility , ServerBase node at the last but before Root Node
                    nodeList.Add(node);

                }
            }

            if (genericCategory == null)
            {
                return new ObservableCollection<TreeViewNode>(nodeList);
            }
            else
            {
                var genericRoot = TreeViewNode.MakeRootSetCategoryNode(genericCategory, nodeList);
                return new ObservableCollection<TreeViewNode> { genericRoot };
            }
        }

        private static List<TreeViewNode> BuildGroup(XElement pacRoot, List<SetCategory> undefinedList)
        {
            var resultList = new List<TreeViewNode>();

            foreach (var child in pacRoot.Elements())
            {
                if (child.Name == "Group")
                {
                    var resId = child.Attribute("ResId").Value;

                    var childNodeLis = BuildGroup(child, undefinedList);
                    // Groups left with no nodes are dropped from the tree, for example when none
                    // of their SetType names matched a category.
                    if (childNodeLis.Any())
                    {
                        var setGrp = TreeViewNode.MakeGroupNode(resId, childNodeLis);
                        resultList.Add(setGrp);
                    }
                }
                else if (child.Name == "SetType")
                {
                    var index = undefinedList.FindIndex(x => x.Name == child.Value);
                    if (index >= 0)
                    {
                        resultList.Add(TreeViewNode.MakeSetCategoryNode(undefinedList[index]));
                        // Removing the match places each category in the tree once and leaves only
                        // unplaced ones for GroupSetCategory.
                        undefinedList.RemoveAt(index);
                    }
                }
            }
            return resultList;
        }

        private static XElement GetGroupDefinition()
        {
            var curProduct = ConfigEditorUtility.CurPacType;
            return XDoc.Root.Element(curProduct.ToString());
        }
    }

}
