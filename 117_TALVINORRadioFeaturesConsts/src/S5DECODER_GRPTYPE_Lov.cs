/*
 * Defines two named options whose text keys repeat the field names and whose nullable integer
 * codes are 0 and 1.
 */
namespace TALVINOR.RadioFeatures.Consts
{
  using System;
  using System.Collections.Generic;

  [Serializable]
  public static class S5DECODER_GRPTYPE_Lov
  {
    public static readonly KeyValuePair<string,System.Int32?> STANDARD = new KeyValuePair<string,System.Int32?>("STANDARD",(System.Int32?)0);
    public static readonly KeyValuePair<string,System.Int32?> EXPANDED = new KeyValuePair<string,System.Int32?>("EXPANDED",(System.Int32?)1);
  }
}
