/*
 * Extends AddSetsContext with the state for cloning zones per type: a zone-clone flag, a
 * display-name-to-key map, and two arrays sized by ZONE_CLONE_CHANNEL_NUMBER. One array holds the
 * selected channel names and the other holds lists of created channel names.
 */
using System.Collections.Generic;
using BL.Core.Interface;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ZoneClonePerTypesContext : AddSetsContext
    {
        private IBoolField zoneClone;
        public IBoolField ZoneClone
        {
            get { return zoneClone; }
            set
            {
                if (value != zoneClone)
                {
                    zoneClone = value;
                    RaisePropertyChanged("ZoneClone");
                }
            }
        }

        /// <summary>
        /// To store DisplayName-Key mapping because after clone the key will change but the DisplayName will not
        /// </summary>
        public IDictionary<string, string> DisplayNameToKeyMapList { get; set; }

        #region CPS Clone Channel Per Software
        //Temporary store a list of name that selected by user in View
        private string[] selectedPerTypesChannels;
        public string[] SelectedPerTypesChannels
        {
            get
            {
                return selectedPerTypesChannels;
            }
            set
            {
                if (value != selectedPerTypesChannels)
                {
                    selectedPerTypesChannels = value;
                    RaisePropertyChanged("SelectedPerTypesChannels");
                }
            }
        }

        /// <summary>
        /// Fixes the length of both arrays at 16 when the constructor builds them. A setter can
        /// later replace either array with one of another length.
        /// </summary>
        private const int ZONE_CLONE_CHANNEL_NUMBER = 16;
        //Store names of new created channels by clone based on Per Software Type.
        private IList<string>[] perTypesChannells;
        public IList<string>[] PerTypesChannels
        {
            get
            {
                return perTypesChannells;
            }
            set
            {
                // Only replacing the array reference raises PerTypesChannels; adding names to one
                // of its lists raises nothing.
                if (value != perTypesChannells)
                {
                    perTypesChannells = value;
                    RaisePropertyChanged("PerTypesChannels");
                }
            }
        }
        #endregion

        public ZoneClonePerTypesContext():base()
        {
            // Every one of the 16 slots gets its own empty list, so callers can add to any index
            // without a null check.
            perTypesChannells = new IList<string>[ZONE_CLONE_CHANNEL_NUMBER];
            for (int i = 0; i < ZONE_CLONE_CHANNEL_NUMBER; ++i)
            {
                perTypesChannells[i] = new List<string>();
            }

            // Unlike the lists, these 16 string slots start as null until a selection is stored.
            selectedPerTypesChannels = new string[ZONE_CLONE_CHANNEL_NUMBER];
            
            DisplayNameToKeyMapList = new Dictionary<string, string>();
        }

    }
}
