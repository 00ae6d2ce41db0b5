/*
 * Lists ten named options as static read-only pairs of a text key and a nullable integer code. The
 * codes follow declaration order with no gaps, from GENERAL at 0 to ACK1AUTHORISATION at 9. The
 * class has no lookup members, so finding a name from a stored code means comparing the code with
 * each field's Value.
 */
namespace TALVINOR.RadioFeatures.Consts
{
  using System;
  using System.Collections.Generic;

  [Serializable]
  public static class S5DECODER_DECTYPE_Lov
  {
    /// <summary>
    /// Value is typed Int32? even though none of these fields holds null, so comparing it with a
    /// plain int goes through nullable equality.
    /// </summary>
    public static readonly KeyValuePair<string,System.Int32?> GENERAL = new KeyValuePair<string,System.Int32?>("GENERAL",(System.Int32?)0);
    public static readonly KeyValuePair<string,System.Int32?> INCOMINGEMERGENCY = new KeyValuePair<string,System.Int32?>("INCOMINGEMERGENCY",(System.Int32?)1);
    public static readonly KeyValuePair<string,System.Int32?> PRIORITY = new KeyValuePair<string,System.Int32?>("PRIORITY",(System.Int32?)2);
    public static readonly KeyValuePair<string,System.Int32?> EMERGENCYEXIT = new KeyValuePair<string,System.Int32?>("EMERGENCYEXIT",(System.Int32?)3);
    public static readonly KeyValuePair<string,System.Int32?> STUN = new KeyValuePair<string,System.Int32?>("STUN",(System.Int32?)4);
    public static readonly KeyValuePair<string,System.Int32?> UNSTUN = new KeyValuePair<string,System.Int32?>("UNSTUN",(System.Int32?)5);
    public static readonly KeyValuePair<string,System.Int32?> CLEARDOWN = new KeyValuePair<string,System.Int32?>("CLEARDOWN",(System.Int32?)6);
    public static readonly KeyValuePair<string,System.Int32?> SILENTINTERROGATE = new KeyValuePair<string,System.Int32?>("SILENTINTERROGATE",(System.Int32?)7);
    public static readonly KeyValuePair<string,System.Int32?> ACK1RINGING = new KeyValuePair<string,System.Int32?>("ACK1RINGING",(System.Int32?)8);
    /// <summary>
    /// At 9 this is the highest code, so the codes in this class span 0 to 9, each naming exactly
    /// one field.
    /// </summary>
    public static readonly KeyValuePair<string,System.Int32?> ACK1AUTHORISATION = new KeyValuePair<string,System.Int32?>("ACK1AUTHORISATION",(System.Int32?)9);
  }
}
