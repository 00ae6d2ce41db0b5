/*
 * Names three options as read-only key/value pairs, where the string key is the field name and the
 * nullable integer value is its position, from 0 for INTERNALONLY up to 2.
 */
namespace TALVINOR.RadioFeatures.Consts
{
  using System;
  using System.Collections.Generic;

  [Serializable]
  public static class ACBK_REFCLKTYPE_Lov
  {
    public static readonly KeyValuePair<string,System.Int32?> INTERNALONLY = new KeyValuePair<string,System.Int32?>("INTERNALONLY",(System.Int32?)0);
    public static readonly KeyValuePair<string,System.Int32?> EXTERNALONLY = new KeyValuePair<string,System.Int32?>("EXTERNALONLY",(System.Int32?)1);
    public static readonly KeyValuePair<string,System.Int32?> INTERNALFALLBACK = new KeyValuePair<string,System.Int32?>("INTERNALFALLBACK",(System.Int32?)2);
  }
}
