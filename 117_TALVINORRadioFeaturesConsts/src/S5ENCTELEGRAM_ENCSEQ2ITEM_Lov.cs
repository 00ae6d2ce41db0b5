/*
 * Holds one named constant, NONE, which pairs that text key with the nullable integer 0.
 */
namespace TALVINOR.RadioFeatures.Consts
{
  using System;
  using System.Collections.Generic;

  [Serializable]
  public static class S5ENCTELEGRAM_ENCSEQ2ITEM_Lov
  {
    public static readonly KeyValuePair<string,System.Int32?> NONE = new KeyValuePair<string,System.Int32?>("NONE",(System.Int32?)0);
  }
}
