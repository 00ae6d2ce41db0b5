/*
 * Lists sixteen named options as static read-only pairs, each pairing its field name as text with
 * a nullable integer code. ID0 to ID9 take codes 0 to 9, and STR_A to STR_F go on from 10 to 15.
 * The keys and codes match S5SS_GRPTONE_Lov one for one.
 */
namespace TALVINOR.RadioFeatures.Consts
{
  using System;
  using System.Collections.Generic;

  [Serializable]
  public static class S5SS_RPTTONE_Lov
  {
    /// <summary>
    /// The digit in each ID key equals its code, so ID8 holds 8.
    /// </summary>
    public static readonly KeyValuePair<string,System.Int32?> ID0 = new KeyValuePair<string,System.Int32?>("ID0",(System.Int32?)0);
    public static readonly KeyValuePair<string,System.Int32?> ID1 = new KeyValuePair<string,System.Int32?>("ID1",(System.Int32?)1);
    public static readonly KeyValuePair<string,System.Int32?> ID2 = new KeyValuePair<string,System.Int32?>("ID2",(System.Int32?)2);
    public static readonly KeyValuePair<string,System.Int32?> ID3 = new KeyValuePair<string,System.Int32?>("ID3",(System.Int32?)3);
    public static readonly KeyValuePair<string,System.Int32?> ID4 = new KeyValuePair<string,System.Int32?>("ID4",(System.Int32?)4);
    public static readonly KeyValuePair<string,System.Int32?> ID5 = new KeyValuePair<string,System.Int32?>("ID5",(System.Int32?)5);
    public static readonly KeyValuePair<string,System.Int32?> ID6 = new KeyValuePair<string,System.Int32?>("ID6",(System.Int32?)6);
    public static readonly KeyValuePair<string,System.Int32?> ID7 = new KeyValuePair<string,System.Int32?>("ID7",(System.Int32?)7);
    public static readonly KeyValuePair<string,System.Int32?> ID8 = new KeyValuePair<string,System.Int32?>("ID8",(System.Int32?)8);
    public static readonly KeyValuePair<string,System.Int32?> ID9 = new KeyValuePair<string,System.Int32?>("ID9",(System.Int32?)9);
    /// <summary>
    /// Letter entries start right after ID9. STR_A holds 10, and each following letter adds one, so
    /// STR_C is 10 + 2 = 12.
    /// </summary>
    public static readonly KeyValuePair<string,System.Int32?> STR_A = new KeyValuePair<string,System.Int32?>("STR_A",(System.Int32?)10);
    public static readonly KeyValuePair<string,System.Int32?> STR_B = new KeyValuePair<string,System.Int32?>("STR_B",(System.Int32?)11);
    public static readonly KeyValuePair<string,System.Int32?> STR_C = new KeyValuePair<string,System.Int32?>("STR_C",(System.Int32?)12);
    public static readonly KeyValuePair<string,System.Int32?> STR_D = new KeyValuePair<string,System.Int32?>("STR_D",(System.Int32?)13);
    public static readonly KeyValuePair<string,System.Int32?> STR_E = new KeyValuePair<string,System.Int32?>("STR_E",(System.Int32?)14);
    /// <summary>
    /// STR_F ends the list at 15. No two fields here share a code, so a reverse match on Value
    /// finds at most one field.
    /// </summary>
    public static readonly KeyValuePair<string,System.Int32?> STR_F = new KeyValuePair<string,System.Int32?>("STR_F",(System.Int32?)15);
  }
}
