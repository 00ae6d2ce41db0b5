/*
 * Joins the Bandit, FD and Andros field handlers behind one interface, calling them in that fixed
 * order and merging their results.
 */
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.ModelTiering.Special
{
    internal class RadioSpecificFieldsComposite : IRadioSpecificFields
    {
        private readonly List<IRadioSpecificFields> radioSpecificFields = new List<IRadioSpecificFields>();

        private RadioSpecificFieldsComposite()
        {
            
        }

        /// <summary>
        /// The private constructor leaves this factory as the only way to build one. The collection
        /// initializer adds to the readonly list that the field initializer created.
        /// </summary>
        public static RadioSpecificFieldsComposite CreateOne(ModelTieringEngineBuildContext context)
        {
            return new RadioSpecificFieldsComposite
            {
                radioSpecificFields =
                {
                    new BanditBandSpecificFields(),
                    new FDSpecificFields(context),
                    new AndrosBandSpecificFields()
                }
            };
        }

        public List<string> GetFieldsName()
        {
            var res = new List<string>();
            foreach (var specificField in radioSpecificFields)
            {
                res.AddRange(specificField.GetFieldsName());
            }

            // Distinct removes names the two frequency handlers share, such as RS_BANDMAXFREQ.
            return res.Distinct().ToList();
        }

        public Dictionary<string, string> ConvertFieldsToGUIValue(Dictionary<string, string> fieldsValue)
        {
            var guiDictionary = new Dictionary<string, string>();
            foreach (var specificField in radioSpecificFields)
            {
                foreach (var pair in specificField.ConvertFieldsToGUIValue(fieldsValue))
                {
                    // A later handler overwrites an earlier one on a shared key, so Andros values
                    // win over Bandit values.
                    guiDictionary[pair.Key] = pair.Value;
                }
            }
            return guiDictionary;
        }

        public List<HOption> CalculateEnabledOptions(Dictionary<string, string> fieldsValue)
        {
            var enabledOptions = new List<HOption>();
            foreach (var specificField in radioSpecificFields)
            {
                // Options are not deduplicated, and an exception from FDSpecificFields stops the
                // loop before Andros adds anything.
                enabledOptions.AddRange(specificField.CalculateEnabledOptions(fieldsValue));
            }

            return enabledOptions;
        }
    }
}
