/*
 * Names three options as static read-only pairs of a text key and a nullable integer code. NOACK
 * starts at 0, and each later field counts up by one.
 */
namespace TALVINOR.RadioFeatures.Consts
{
  using System;
  using System.Collections.Generic;

  [Serializable]
  public static class S5ENCTELEGRAM_ACK_Lov
  {
    public static readonly KeyValuePair<string,System.Int32?> NOACK = new KeyValuePair<string,System.Int32?>("NOACK",(System.Int32?)0);
    public static readonly KeyValuePair<string,System.Int32?> ACK = new KeyValuePair<string,System.Int32?>("ACK",(System.Int32?)1);
    public static readonly KeyValuePair<string,System.Int32?> ACKWITHVOICE = new KeyValuePair<string,System.Int32?>("ACKWITHVOICE",(System.Int32?)2);
  }
}
