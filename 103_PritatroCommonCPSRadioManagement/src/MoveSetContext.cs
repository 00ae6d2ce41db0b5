/*
 * Carries the set to move and its target position. The position is stored once, in the one-based
 * form the user types, and Position converts it to a zero-based grid index.
 */
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
   public class MoveSetContext : ContextBase
    {
       public Set Set
        {
            get;
            set;
        }

        private int? position;
        /// <summary>
        /// the value for display
        /// </summary>
        public int? UIPosition
        {
            get { return position; }
            set
            {
                if (value != position)
                {
                    position = value;
                    // While loading, the new value is kept but not announced.
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("UIPosition");
                    }
                }
            }
        }
        /// <summary>
        /// the value stand for index in datagrid.
        /// </summary>
        public int? Position
        {
            // Example: UIPosition 3 gives Position 2, null stays null, and UIPosition 0 gives -1
            // because there is no range check.
            get { return position.HasValue ? new int?(position.Value - 1) : null; }
        }
    }
}
