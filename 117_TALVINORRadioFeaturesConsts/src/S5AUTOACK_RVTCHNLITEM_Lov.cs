/*
 * Holds a single named constant, SELECTED, which pairs that text key with the nullable integer 0.
 */
namespace TALVINOR.RadioFeatures.Consts
{
  using System;
  using System.Collections.Generic;

  [Serializable]
  public static class S5AUTOACK_RVTCHNLITEM_Lov
  {
    public static readonly KeyValuePair<string,System.Int32?> SELECTED = new KeyValuePair<string,System.Int32?>("SELECTED",(System.Int32?)0);
  }
}
