/*
 * Holds four named options, each pairing its field name as text with a nullable integer from 0 to
 * 3, in declaration order.
 */
namespace TALVINOR.RadioFeatures.Consts
{
  using System;
  using System.Collections.Generic;

  [Serializable]
  public static class AC_WL1TXAUDIOPRIORITY_Lov
  {
    /// <summary>
    /// Because every key ends in its own code, ID0 through ID3 map to 0 through 3 with no gaps.
    /// </summary>
    public static readonly KeyValuePair<string,System.Int32?> ID0 = new KeyValuePair<string,System.Int32?>("ID0",(System.Int32?)0);
    public static readonly KeyValuePair<string,System.Int32?> ID1 = new KeyValuePair<string,System.Int32?>("ID1",(System.Int32?)1);
    public static readonly KeyValuePair<string,System.Int32?> ID2 = new KeyValuePair<string,System.Int32?>("ID2",(System.Int32?)2);
    public static readonly KeyValuePair<string,System.Int32?> ID3 = new KeyValuePair<string,System.Int32?>("ID3",(System.Int32?)3);
  }
}
