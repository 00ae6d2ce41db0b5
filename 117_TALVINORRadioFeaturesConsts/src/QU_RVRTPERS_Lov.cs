/*
 * Holds a single pair, SELECTED with code 0, the same key and value as the list in
 * DU_RVRTPERS_Lov.
 */
using System;
using System.Collections.Generic;
using BL.RFHooksInterfaces;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class QU_RVRTPERS_Lov
	{
        public static readonly KeyValuePair<string, int?> SELECTED = new KeyValuePair<string, int?>("SELECTED", 0);
	}
}
