/*
 * Defines two named options. Their text keys repeat the field names, and their nullable integer
 * values are 0 and 1.
 */
namespace TALVINOR.RadioFeatures.Consts
{
  using System;
  using System.Collections.Generic;

  [Serializable]
  public static class ACBK_EXTCLKFREQ_Lov
  {
    public static readonly KeyValuePair<string,System.Int32?> STR_5MHZ = new KeyValuePair<string,System.Int32?>("STR_5MHZ",(System.Int32?)0);
    public static readonly KeyValuePair<string,System.Int32?> STR_10MHZ = new KeyValuePair<string,System.Int32?>("STR_10MHZ",(System.Int32?)1);
  }
}
