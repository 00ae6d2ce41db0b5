/*
 * Defines eleven named options as static read-only pairs: NONE at 0, then RINGER1 through RINGER10
 * at 1 through 10. The set matches S5DECODER_INDIVIDUALCALLALERT_Lov entry for entry but lacks
 * REPETITIVE, so a code of 11 has no field here.
 */
namespace TALVINOR.RadioFeatures.Consts
{
  using System;
  using System.Collections.Generic;

  [Serializable]
  public static class S5DECODER_GROUPCALLALERT_Lov
  {
    /// <summary>
    /// NONE takes 0, which keeps each ringer's value equal to the digit in its name; for example,
    /// RINGER7 holds 7.
    /// </summary>
    public static readonly KeyValuePair<string,System.Int32?> NONE = new KeyValuePair<string,System.Int32?>("NONE",(System.Int32?)0);
    public static readonly KeyValuePair<string,System.Int32?> RINGER1 = new KeyValuePair<string,System.Int32?>("RINGER1",(System.Int32?)1);
    public static readonly KeyValuePair<string,System.Int32?> RINGER2 = new KeyValuePair<string,System.Int32?>("RINGER2",(System.Int32?)2);
    public static readonly KeyValuePair<string,System.Int32?> RINGER3 = new KeyValuePair<string,System.Int32?>("RINGER3",(System.Int32?)3);
    public static readonly KeyValuePair<string,System.Int32?> RINGER4 = new KeyValuePair<string,System.Int32?>("RINGER4",(System.Int32?)4);
    public static readonly KeyValuePair<string,System.Int32?> RINGER5 = new KeyValuePair<string,System.Int32?>("RINGER5",(System.Int32?)5);
    public static readonly KeyValuePair<string,System.Int32?> RINGER6 = new KeyValuePair<string,System.Int32?>("RINGER6",(System.Int32?)6);
    public static readonly KeyValuePair<string,System.Int32?> RINGER7 = new KeyValuePair<string,System.Int32?>("RINGER7",(System.Int32?)7);
    public static readonly KeyValuePair<string,System.Int32?> RINGER8 = new KeyValuePair<string,System.Int32?>("RINGER8",(System.Int32?)8);
    public static readonly KeyValuePair<string,System.Int32?> RINGER9 = new KeyValuePair<string,System.Int32?>("RINGER9",(System.Int32?)9);
    /// <summary>
    /// RINGER10, at 10, is the last and highest code in this class.
    /// </summary>
    public static readonly KeyValuePair<string,System.Int32?> RINGER10 = new KeyValuePair<string,System.Int32?>("RINGER10",(System.Int32?)10);
  }
}
