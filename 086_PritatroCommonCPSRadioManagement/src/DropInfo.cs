using System;
using System.Windows;
using Infragistics.Controls.Menus.Primitives;
namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Details of the current drop target, shared through Instance and updated while dragging over
    /// a target.
    /// </summary>
    public class DropInfo
    {
        #region Accessor properties
       
        /// <summary>
        /// This is the DataPresenter on which the actual drop operation occured
        /// </summary>
        public UIElement VisualTarget { get; internal set; }      

        /// <summary>
        /// This is the actuall item onto which the drop operation occured
        /// </summary>
        public UIElement TargetItem { get; internal set; }      

        public RelativeInsertPosition InsertPosition { get; internal set; }
        /// <summary>
        /// The type of adorner to draw. Null means no adorner. Otherwise the value is passed to
        /// DropTargetAdorner.Create.
        /// </summary>
        public Type DropTargetAdornerType { get; internal set; }
        public Point CurrentMouseLocation { get; internal set; }
        public bool IsDataAccepted { get; internal set; }

        #endregion

        #region Singleton pattern

        public static DropInfo Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DropInfo();
                }

                return _instance;
            }
        }

        public void Clear()
        {
            // This swaps in a new shared instance. References to the old object keep their old
            // values.
            _instance = new DropInfo();
        }
        
        private DropInfo() { }
        private static DropInfo _instance = null;
        #endregion
    }
}
