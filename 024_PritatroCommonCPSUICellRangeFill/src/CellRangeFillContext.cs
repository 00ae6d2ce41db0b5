/*
 * Pairs a filler with the parameter it should run on. The constructor rejects a null filler or
 * parameter, and both are read-only afterwards.
 */
using System;

namespace Pritatro.CommonCPS.UI.CellRangeFill
{
    public class CellRangeFillContext
    {
        private readonly CellRangeFillParameter _fillParameter;

        public CellRangeFillContext(ICellRangeFiller filler, CellRangeFillParameter fillParameter)
        {
            if (filler == null)
            {
                throw new ArgumentNullException("filler");
            }
            if (fillParameter == null)
            {
                throw new ArgumentNullException("fillParameter");
            }
            Filler = filler;
            _fillParameter = fillParameter;
        }

        /// <summary>
        /// The private setter is used only by the constructor, so the filler never changes once
        /// set.
        /// </summary>
        public ICellRangeFiller Filler { get; private set; }

        public CellRangeFillParameter Parameter
        {
            get { return _fillParameter; }
        }
    }
}
