/*
 * Supplies pages of candidate MVO radios to SelectMvoViewCache. FetchRange passes the range to the
 * server accessor, converts each summary to a UI model, casts it to RadioBase and times the whole
 * step. GetTotalCount uses the matching count query.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    using System.Collections.Generic; 
    using System.Diagnostics; 
    using ViewCache;

    # region Solution Specific
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    # endregion

    internal class SelectMvoViewProvider : IItemsProvider<RadioBase>
    {
        public IList<RadioBase> FetchRange(int startIndex, int length, out int milliseconds)
        {
            var stopwatch = new Stopwatch(); 
            stopwatch.Start(); 

            var result = ServerAccessor.GetInstance(true, false).ListCandidateMVORadioSummary(startIndex, length);

            var radiosView = new List<RadioBase>();
            foreach (var row in result)
            {
                var radio = ModelConverter.ToUiModel(row, true, false);
                // The direct cast throws if the converted model is not a RadioBase.
                var radiobase = (RadioBase)radio;
                radiosView.Add(radiobase);
            }
            stopwatch.Stop();
            milliseconds = (int)stopwatch.ElapsedMilliseconds;

            return radiosView;
        }

        public int GetTotalCount()
        {
            return ServerAccessor.GetInstance(true, false).GetCandidateMVORadioSummaryCount();
        }

        /// <summary>
        /// Radios in this list get no validator.
        /// </summary>
        public void SetValidator(RadioBase item) { }
    }
}
