/*
 * Lists four named options as static read-only pairs, each made of a text key spelled like its
 * field and a nullable integer code from 0 to 3.
 */
namespace TALVINOR.RadioFeatures.Consts
{
  using System;
  using System.Collections.Generic;

  [Serializable]
  public static class AC_RXAUDTYP_Lov
  {
    public static readonly KeyValuePair<string,System.Int32?> FILTERSA = new KeyValuePair<string,System.Int32?>("FILTERSA",(System.Int32?)0);
    /// <summary>
    /// The key text matches this field name character for character, including its mixed letter
    /// case.
    /// </summary>
    public static readonly KeyValuePair<string,System.Int32?> FIlTERUA = new KeyValuePair<string,System.Int32?>("FIlTERUA",(System.Int32?)1);
    public static readonly KeyValuePair<string,System.Int32?> FLATUA = new KeyValuePair<string,System.Int32?>("FLATUA",(System.Int32?)2);
    public static readonly KeyValuePair<string,System.Int32?> FLATSA = new KeyValuePair<string,System.Int32?>("FLATSA",(System.Int32?)3);
  }
}
