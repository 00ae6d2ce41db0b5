using Pritatro.CommonCPS.ResourceRepository;
using System;
using System.Collections.ObjectModel;
using System.Globalization;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Queue priority option: a numeric id with a display alias.
    /// </summary>
    public class PCRQueuePriority
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="alias">alias</param>
        public PCRQueuePriority(int id, string alias)
        {
            ID = id;
            Alias = alias;
        }

        /// <summary>
        /// Gets and sets the id
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Gets and sets the alias
        /// </summary>
        public string Alias { get; set; }

        /// <summary>
        /// Get the PCR queue priorities with default value.
        /// </summary>
        /// <returns>
        /// A PCR queue priorities list.
        /// </returns>
        public static ObservableCollection<PCRQueuePriority> MakePriorityQueue()
        {
            // Ten fixed levels, 1 through 10. The two ends take their labels from resources and
            // the middle ones use the number formatted in the current culture.
            return new ObservableCollection<PCRQueuePriority>
            {
                new PCRQueuePriority(1, RFResourceRepository.RFResources.PCRQueuePriority1),
                new PCRQueuePriority(2, Convert.ToString(2, CultureInfo.CurrentCulture)),
                new PCRQueuePriority(3, Convert.ToString(3, CultureInfo.CurrentCulture)),
                new PCRQueuePriority(4, Convert.ToString(4, CultureInfo.CurrentCulture)),
                new PCRQueuePriority(5, Convert.ToString(5, CultureInfo.CurrentCulture)),
                new PCRQueuePriority(6, Convert.ToString(6, CultureInfo.CurrentCulture)),
                new PCRQueuePriority(7, Convert.ToString(7, CultureInfo.CurrentCulture)),
                new PCRQueuePriority(8, Convert.ToString(8, CultureInfo.CurrentCulture)),
                new PCRQueuePriority(9, Convert.ToString(9, CultureInfo.CurrentCulture)),
                new PCRQueuePriority(10, RFResourceRepository.RFResources.PCRQueuePriority10),
            };
        }
    }
}
