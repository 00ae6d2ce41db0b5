/*
 * Holds three named options as static read-only pairs. Each text key is the field's own name, and
 * the values run 0 to 2 in declaration order, starting with DISABLED.
 */
namespace TALVINOR.RadioFeatures.Consts
{
  using System;
  using System.Collections.Generic;

  [Serializable]
  public static class S5DECODER_DECOUTPUTCTRL_Lov
  {
    public static readonly KeyValuePair<string,System.Int32?> DISABLED = new KeyValuePair<string,System.Int32?>("DISABLED",(System.Int32?)0);
    public static readonly KeyValuePair<string,System.Int32?> ASSERT = new KeyValuePair<string,System.Int32?>("ASSERT",(System.Int32?)1);
    public static readonly KeyValuePair<string,System.Int32?> DEASSERT = new KeyValuePair<string,System.Int32?>("DEASSERT",(System.Int32?)2);
  }
}
