using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Details of the current drag. They are shared through Instance rather than passed as separate
    /// objects.
    /// </summary>
    public class DragInfo
    {
        #region Accessor properties

        public string Format
        {
            // Every drag reports the same format, taken from DragDropExtention.
            get {return DragDropExtention.Format;}
        }

        /// <summary>
        /// This is the sorce point of where drag started, 
        /// relative to the host control (the one that has the attaached properties)
        /// </summary>
        public Point DragStartPoint { get; internal set; }

        public DragDropEffects Effects { get; internal set; }

        /// <summary>
        /// This is the original visual element that was clicked 
        /// to initiate the drag/drop operation
        /// </summary>
        public UIElement VisualSource { get; internal set; }
      
        /// <summary>
        /// This is the actuall item iniated the Drag/Drop operation
        /// </summary>
        public UIElement DragItem { get; internal  set; }

        /// <summary>
        ///  This is the object being dragged around by the user...
        /// </summary>
        public object Data { get; set; }
        #endregion

        #region Singleton pattern implementation

        public static DragInfo Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DragInfo();
                }

                return _instance;
            }
        }

        public void Clear()
        {
            // This swaps in a new shared instance instead of resetting this one. Code still
            // holding the old object keeps its old values, so it should read Instance again after
            // clearing.
            _instance = new DragInfo();
        }

        private DragInfo() { }
        private static DragInfo _instance = null;
        #endregion
    }
}
