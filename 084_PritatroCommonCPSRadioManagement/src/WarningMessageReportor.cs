/*
 * Brings a node's warning list in line with the messages its business-layer document currently
 * reports. Refresh takes the document and UI collection from a Configuration, or from a Set only
 * when it is in teleport mode and has a BL record. It then removes stale UI warnings, adds UI
 * items for the messages left over, and posts the new count to the matching output pane. Any
 * exception is logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.LogUtility;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    public static class WarningMessageReportor
    {
        public static void Refresh(ITreeNode rootNode, bool needCheckGUIPath)
        {
            try
            {
                ObservableCollection<WarningResultItem> uiWarnings = null;
                IBLDocument blDocument = null;
                if (rootNode is Configuration)
                {
                    var iConfiguration = rootNode as Configuration;
                    blDocument = iConfiguration.BLDocument;
                    uiWarnings = iConfiguration.Warnings.SourceCollection as ObservableCollection<WarningResultItem>;
                }
                else if (rootNode is Set)
                {
                    var site = rootNode as Set;
                    // Sets outside teleport mode or without a BL record are left untouched. Any
                    // other node type falls through with no collection and does nothing.
                    if (null == site.BLRecord || !site.TelePortMode)
                    {
                        return;
                    }

                    blDocument = site.BLRecord.Document;
                    uiWarnings = site.Warnings.SourceCollection as ObservableCollection<WarningResultItem>;
                }

                if (null != uiWarnings && null != blDocument)
                {
                    List<CPSMessage> blWarnings = blDocument.RetrieveMessage();
                    // Removal must run first: it drops every matched message from blWarnings, so
                    // AddNewWarnings only sees messages that have no current UI warning.
                    ReomveUnWarnings(blWarnings, uiWarnings, needCheckGUIPath);
                    AddNewWarnings(blWarnings, uiWarnings);

                    // A failed notification is ignored here and does not reach the outer log.
                    try
                    {
                        if (rootNode is Configuration)
                        {
                            var item = new KeyValuePair<Pritatro.CommonCPS.RadioManagement.UIModels.DockPanelNames, int>(Pritatro.CommonCPS.RadioManagement.UIModels.DockPanelNames.OutputPane, uiWarnings.Count);
                            InteractionFactory.GetInstance().NotifyOutputPaneItemChanged(item);
                        }
                        else
                        {
                            var item = new KeyValuePair<Pritatro.CommonCPS.RadioManagement.UIModels.DockPanelNames, int>(Pritatro.CommonCPS.RadioManagement.UIModels.DockPanelNames.TeleportOutputPane, uiWarnings.Count);
                            InteractionFactory.GetInstance().NotifyOutputPaneItemChanged(item);
                        }
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(ex, LoggingLevel.ERROR);
            }

            return;
        }

        #region Inter helper methods
        /// <summary>
        /// A UI warning stays only when a message with the same BL path exists, its error code
        /// matches and, when needCheckGUIPath is set, its GUI path matches too. Items are gathered
        /// first and removed after the loop because the collection cannot change while it is being
        /// enumerated.
        /// </summary>
        private static void ReomveUnWarnings(List<CPSMessage> blWarnings, IList<WarningResultItem> uiWarnings, bool needCheckGUIPath)
        {
            List<WarningResultItem> removed = new List<WarningResultItem>();
            foreach (WarningResultItem uiWarning in uiWarnings)
            {
                CPSMessage blWarning = blWarnings.Find(x => x.ItemPath == uiWarning.OriginalBLFullPath);
                if (null == blWarning)
                {
                    removed.Add(uiWarning);
                    continue;
                }
                else if ((needCheckGUIPath && (uiWarning.Path != RfGuiPathHandler.GetGuiPath(blWarning.Item).Path))
                    || (uiWarning.ErrorCode != ((int)blWarning.MsgCode).ToString(CultureInfo.CurrentCulture)))
                {
                    removed.Add(uiWarning);
                    continue;
                }

                // Removing the matched message keeps it from being added again. A mismatched
                // message stays in blWarnings, and since its UI item was removed, AddNewWarnings
                // adds a fresh item for it. For example, a path whose code changed from 12 to 15
                // is replaced by a code-15 item.
                blWarnings.Remove(blWarning);
            }
            foreach (WarningResultItem uiWarning in removed)
            {
                uiWarnings.Remove(uiWarning);
            }
        }

        private static bool AddNewWarnings(IList<CPSMessage> blWarnings, IList<WarningResultItem> uiWarnings)
        {
            bool findedNewWarning = false;
            foreach (CPSMessage blWarning in blWarnings)
            {
                // Matches by BL path only, so a second message on a path that already has a UI
                // warning is not added.
                WarningResultItem reomved = uiWarnings.FirstOrDefault(x => x.OriginalBLFullPath == blWarning.ItemPath);
                if (null == reomved)
                {
                    WarningResultItem uiWarning = ToUiModel(blWarning);
                    if (null != uiWarning)
                    {
                        uiWarnings.Add(uiWarning);

                        findedNewWarning = true;
                    }
                }
            }

            return findedNewWarning;
        }

        private static WarningResultItem ToUiModel(CPSMessage blMessage)
        {
            WarningResultItem rlt = null;
            if (null != blMessage)
            {
                RfGuiPath guiPath = RfGuiPathHandler.GetGuiPath(blMessage.Item);
                // Levels other than Error, Info and Warning fall back to Info.
                MessageType errorMsgType = MessageType.Info;
                switch(blMessage.MessageLevel)
                {
                    case MessageLevel.Error:
                        errorMsgType = MessageType.Error;
                        break;
                    case MessageLevel.Info:
                        errorMsgType = MessageType.Info;
                        break;
                    case MessageLevel.Warning:
                        errorMsgType = MessageType.Warning;
                        break;
                    default:
                        break;
                }
                string msgCode = ((int)blMessage.MsgCode).ToString(CultureInfo.InvariantCulture);


                // The text is looked up by the message code's enum name, while the code column
                // shows its integer value. Parameters follow after a space, joined by commas, e.g.
                // text T with parameters a and b gives "T a, b".
                string notificationMsg = PacResourceFactory.Instance().GetStringByErrorAndResourceID(blMessage.MsgCode.ToString());
                if (blMessage.parameters != null && blMessage.parameters.Length > 0)
                    notificationMsg = notificationMsg + " " + string.Join(", ", blMessage.parameters);
                
                rlt = new WarningResultItem(guiPath, errorMsgType, msgCode, notificationMsg);
            }

            return rlt;
        }
        #endregion
    }
}
