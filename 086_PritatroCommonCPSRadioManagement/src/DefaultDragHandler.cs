/*
 * Acts as the drag source for the drag/drop controls. A drag may start only from a visible,
 * enabled element. Starting a drag opens a floating DragWindow for the dragged item, and a cancel
 * or a drop closes it. The window is kept in a field of the shared singleton, and any open window
 * is closed before a new one is shown.
 */
using System;
using System.Windows;
using Infragistics.Controls.Menus;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class DefaultDragHandler : IDragSource
    {
        public bool CanStartDrag(DragInfo dragInfo)
        {
            // A null VisualSource refuses the drag instead of throwing.
            if (dragInfo.VisualSource != null 
                && dragInfo.VisualSource.IsVisible 
                && dragInfo.VisualSource.IsEnabled )
            {
                return true;
            }
            return false;
        }

        public void DragCancelled()
        {
            CloseDragWindow();
        }

        public void Dropped(DragInfo dropInfo)
        {
            CloseDragWindow();
        }

        public virtual void StartDrag(DragInfo dragInfo)
        {
            ShowDragDropWindow(dragInfo);          
        }
               
        public bool TryCatchOccurredException(Exception exception)
        {
            return false;
        }

        #region Implementation of default drag/drop window

        private void ShowDragDropWindow(DragInfo dragInfo)
        {
            // Closing first keeps a repeated StartDrag from leaving an earlier window open.
            CloseDragWindow();
            dragWindow = new DragWindow(dragInfo.DragItem);
            dragWindow.Show();
        }

        private void CloseDragWindow()
        {
            // Any exception from Close is swallowed, so cancel and drop still finish.
            try
            {
                if (dragWindow != null)
                {
                    dragWindow.Close();
                    // Clearing the field makes later close calls do nothing.
                    dragWindow = null;
                }
            }
            catch
            {
            }
        }

        private void UpdateDragWindowLoaction()
        {
            try
            {
                if (dragWindow != null)
                {
                    dragWindow.UpdateWindowLocation();
                }
            }
            catch
            {
            }
        }
              
        DragWindow dragWindow = null;
        #endregion

        #region Singleton pattern

        public static DefaultDragHandler Instance
        {
            get
            {
                // The instance is created on first access and reused afterwards, so every caller
                // shares one dragWindow field.
                if (_instance == null)
                {
                    _instance = new DefaultDragHandler();
                }

                return _instance;
            }
        }

        private DefaultDragHandler() { }
        private static DefaultDragHandler _instance = null;

        #endregion

    }  
}
