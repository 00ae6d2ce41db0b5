/*
 * Defines five named options as pairs of text and a nullable integer. The first four count from 0
 * to 3, and the fifth reuses a number already taken.
 */
namespace TALVINOR.RadioFeatures.Consts
{
  using System;
  using System.Collections.Generic;

  [Serializable]
  public static class AC_IGNSNSETYPE_Lov
  {
    public static readonly KeyValuePair<string,System.Int32?> DSBLEIGNOFF = new KeyValuePair<string,System.Int32?>("DSBLEIGNOFF",(System.Int32?)0);
    public static readonly KeyValuePair<string,System.Int32?> PTTDISABLED = new KeyValuePair<string,System.Int32?>("PTTDISABLED",(System.Int32?)1);
    public static readonly KeyValuePair<string,System.Int32?> ONOFFIGNTN = new KeyValuePair<string,System.Int32?>("ONOFFIGNTN",(System.Int32?)2);
    public static readonly KeyValuePair<string,System.Int32?> FLLWIGNTNONLY = new KeyValuePair<string,System.Int32?>("FLLWIGNTNONLY",(System.Int32?)3);
    /// <summary>
    /// TXINHIBIT holds 1, the same value as PTTDISABLED, so matching a stored 1 against these
    /// Values finds both fields, and only the key text tells them apart.
    /// </summary>
    public static readonly KeyValuePair<string,System.Int32?> TXINHIBIT = new KeyValuePair<string,System.Int32?>("TXINHIBIT",(System.Int32?)1);
  }
}
